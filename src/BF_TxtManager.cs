/*
 * Drives the briefing status panel from DataManager's static values. It shows coin count, level
 * and next level-up cost, and swaps the level-up button for the max button once the level reaches
 * MAX_LEVEL. It also hides the ticket purchase objects while tickets exceed 900. Start and
 * OnEnable refresh through UpdateStatus, which restyles the level label and then calls UpdateTxt
 * and CheckNowLevel. TicketMinusDsp shows the ticket-minus label that Start hides.
 */
using UnityEngine;

public class BF_TxtManager : MonoBehaviour {
	
	[SerializeField] private GameObject iconCoin_;
	[SerializeField] private GameObject btnLvUp_;
	[SerializeField] private GameObject btnLvMax_;
	
	[SerializeField] private UILabel myCoinValLabel_; //コイン数
	[SerializeField] private UILabel myNextLvUpCoinLabel_; //要請コイン
	[SerializeField] private UILabel myLvValLabel_;		//レベル
	[SerializeField] private UILabel myTicketLabel_;  	//チケット数
	[SerializeField] private UILabel myTicketMinusLabel_;
	
	[SerializeField] private GameObject btnTicketPurchase;
	[SerializeField] private GameObject txtImgTicketPurchase; //btnイメージ
	
	GameObject myDatamanagerGO_;
	DataManager myDatamanagerComp_;
	
	
	/// <summary>
	/// The DataManager object is found by name, so a scene without an object called DataManager
	/// throws a null reference here.
	/// </summary>
	void Start(){
		
		GameObject tmpDatamanagerGO = GameObject.Find("DataManager");
		myDatamanagerComp_ = tmpDatamanagerGO.GetComponent<DataManager>();
		UpdateStatus(DataManager.lvVal);
		
		CheckNowLevel();
		// The ticket-minus label starts hidden with both tweens stopped; TicketMinusDsp shows it.
		myTicketMinusLabel_.enabled = false;
		myTicketMinusLabel_.GetComponent<TweenAlpha>().enabled = false;
		myTicketMinusLabel_.GetComponent<TweenPosition>().enabled = false;
	}
	
	
	void OnEnable(){
		 UpdateStatus( DataManager.lvVal );
		CheckNowLevel();
	}
	
	void Update(){
		// This is checked every frame. Above 900 tickets both purchase objects are hidden.
		// Otherwise they are re-shown only when the button is inactive, so exactly 900 still shows
		// them.
		if( DataManager.playTicketVal > 900 ){
			btnTicketPurchase.SetActive(false);
			txtImgTicketPurchase.SetActive(false);
		}else{
			if( !btnTicketPurchase.activeSelf ){
				btnTicketPurchase.SetActive(true);
				txtImgTicketPurchase.SetActive(true);
			}
		}
	}
	
	public void UpdateStatus(int lvVal){
		string lvImageStr;
		Vector3 imgRota;
		Vector3 imgPos;
		float baseRotaVal = 1.2f;
		
		// The level bands are: exactly 20, then 15 and up, 10 and up, 5 and up, and below 5. A
		// level above 20 lands in the 15-and-up band. The top three bands give the label a 2-pixel
		// black outline and white text. The lower two turn the outline off and keep the current
		// colour.
		if(lvVal == 20 ){
			lvImageStr = "imgBriefing_pandaLvE";
			imgRota = new Vector3(131f * baseRotaVal, 141f * baseRotaVal, 1f);
			imgPos = new Vector3(115f, -329f, 1f);
			myLvValLabel_.effectStyle = UILabel.Effect.Outline;
			myLvValLabel_.effectDistance = new Vector2(2f, 2f);
			myLvValLabel_.effectColor = new Color(0f, 0f, 0f, 1f);
			myLvValLabel_.color = new Color(1f, 1f, 1f, 1f);
		}else if(lvVal >= 15 ){
			lvImageStr = "imgBriefing_pandaLvD";
			imgRota = new Vector3(103f * baseRotaVal, 145f * baseRotaVal, 1f);
			imgPos = new Vector3(135f, -329f, 1f);
			myLvValLabel_.effectStyle = UILabel.Effect.Outline;
			myLvValLabel_.effectDistance = new Vector2(2f, 2f);
			myLvValLabel_.effectColor = new Color(0f, 0f, 0f, 1f);
			myLvValLabel_.color = new Color(1f, 1f, 1f, 1f);
		}else if(lvVal >= 10 ){
			lvImageStr = "imgBriefing_pandaLvC";
			imgRota = new Vector3(115f * baseRotaVal, 140f * baseRotaVal, 1f);
			imgPos = new Vector3(135f, -329f, 1f);
			myLvValLabel_.effectStyle = UILabel.Effect.Outline;
			myLvValLabel_.effectDistance = new Vector2(2f, 2f);
			myLvValLabel_.effectColor = new Color(0f, 0f, 0f, 1f);
			myLvValLabel_.color = new Color(1f, 1f, 1f, 1f);
		}else if(lvVal >= 5 ){
			lvImageStr = "imgBriefing_pandaLvB";
			imgRota = new Vector3(115f * baseRotaVal, 141f * baseRotaVal, 1f);
			imgPos = new Vector3(130f, -329f, 1f);
			myLvValLabel_.effectStyle = UILabel.Effect.None;
		}else{
			lvImageStr = "imgBriefing_panda";
			imgRota = new Vector3(103f * baseRotaVal, 140f * baseRotaVal, 1f);
			imgPos = new Vector3(140f, -329f, 1f);
			myLvValLabel_.effectStyle = UILabel.Effect.None;
		}
		
		UpdateTxt();
		CheckNowLevel();
	}
	
	/// <summary>
	/// The static DataManager.lvVal is read, not a parameter. At or above MAX_LEVEL, only the max
	/// button is active.
	/// </summary>
	private void CheckNowLevel(){
		if( DataManager.lvVal >= DataManager.MAX_LEVEL ){
			DisableBtnLvUp();
		}else{
			EnableBtnLvUp();
		}
	}
	
	//テキストのアップデート
	public void UpdateTxt(){
			
		//コイン数
		myCoinValLabel_.text = DataManager.coinVal.ToString();
		
		//レベル
		myLvValLabel_.text = DataManager.lvVal.ToString();
		
		// At max level the cost label is emptied and turned blue, and the level-up button is
		// swapped out. Below max level the cost shows in black.
		if(DataManager.lvVal >= DataManager.MAX_LEVEL){
			myLvValLabel_.text = "MAX";
			myLvValLabel_.text = DataManager.lvVal.ToString();
			
			//要請コイン数
			myNextLvUpCoinLabel_.text = string.Empty;
			myNextLvUpCoinLabel_.color = new Color(0f, 0f, 1f, 1f);
			
			//レベルアップのボタンを押せなくする
			DisableBtnLvUp();

		}else{
			
			//要請コイン数
			myNextLvUpCoinLabel_.text = DataManager.nextLvUpCoin.ToString();
			
			myNextLvUpCoinLabel_.color = new Color(0f, 0f, 0f, 1f);
		}
		
		
		// 求めたい子オブジェクトのラベルのローカル座標 - 求めたい子オブジェクトのラベルのWidth
		float tpWidth =  myNextLvUpCoinLabel_.transform.localScale.x * myNextLvUpCoinLabel_.relativeSize.x;
		// The icon's x becomes the label's x minus its scaled width minus 4, keeping y and z. With
		// label x 100, scale x 20 and relativeSize.x 3, the width is 60 and the icon goes to x 36.
		iconCoin_.transform.localPosition = 
			new Vector3( myNextLvUpCoinLabel_.transform.localPosition.x - tpWidth - 4f, 
						iconCoin_.transform.localPosition.y,
						iconCoin_.transform.localPosition.z );


	}
	
	private void EnableBtnLvUp(){
		btnLvUp_.SetActive(true);
		btnLvMax_.SetActive(false);
	}
	
	private void DisableBtnLvUp(){
		btnLvUp_.SetActive(false);
		btnLvMax_.SetActive(true);
	}
	
	/// <summary>
	/// Enables the label plus its TweenAlpha and TweenPosition, undoing the hidden state set in
	/// Start.
	/// </summary>
	public void TicketMinusDsp(){
		myTicketMinusLabel_.enabled = true;
		myTicketMinusLabel_.GetComponent<TweenAlpha>().enabled = true;
		myTicketMinusLabel_.GetComponent<TweenPosition>().enabled = true;
	}
	
	
}
