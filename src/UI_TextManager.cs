/*
 * Keeps the in-game HUD labels for life, kills, distance and score in step with GameController's
 * static counters, rewriting each only when its value changes against a cached copy. The kill
 * count is also drawn as up to three digit sprites, each named after its digit, sized from its
 * atlas and laid out by how many digits the number has. Start resets the labels, parents and
 * places the digit sprites, then draws a zero.
 */
using UnityEngine;

public class UI_TextManager : MonoBehaviour {
	
	[ SerializeField ] private Transform	iconZombieTns;
	[ SerializeField ] private Transform	iconPlayerTns;
	[ SerializeField ] private Transform	iconPlayerRoot;
	
	[ SerializeField ] private Transform	iconPauseTns;

	[ SerializeField ] private UILabel		txtZombi;
	[ SerializeField ] private UILabel		txtDistance;
	
	[ SerializeField ] private UILabel		txtInGameScoreVal_;
	[ SerializeField ] private GameObject	txtInGameScoreValRoot_;

	[ SerializeField ] private GameObject	txtDistanceValRoot_;

	[ SerializeField ] private UILabel		txtLife;
	
	//表示更新用
	int 									oldCapCoinCnt 									  = 0;
	int 									oldKillEnemyCnt 								  = 0;
	int 									oldLifeVal 							  			  = 0;
	/// <summary>
	/// Starts at -1, as oldInGameScoreVal does, so the first Update always writes the distance and
	/// score; oldLifeVal starts at 0, so a life of 0 is never rewritten there.
	/// </summary>
	int 									oldEscapeDistanceDsp 							  = -1;
	int 									oldInGameScoreVal								  = -1; 
	
	[ SerializeField ] private UISprite[]	txtEnemyKillSpriteArr_;
	
	private float 							posY; 
	
	// Use this for initialization
	void	Start()
	{
		oldKillEnemyCnt				  = 0;
		txtZombi.text				  = "0";
		txtLife.text				  = "0";
		txtInGameScoreVal_.text		  = "0"; 
		posY						  = -56;

		for(int i = 0; i < txtEnemyKillSpriteArr_.Length; i++)
		{
			txtEnemyKillSpriteArr_[i].gameObject.transform.parent		  = transform; 
			txtEnemyKillSpriteArr_[i].gameObject.transform.localScale	  = new Vector3(34, 50, 0);
			// Places digit i at x = 117 + 34i: 117, 151 and 185 for three sprites.
			txtEnemyKillSpriteArr_[i].gameObject.transform.localPosition  = new Vector3(120 - (3 - i * 34), posY, 0); 
		}
		
		UpdateKillEnemyNumImg(0); 

	}
	
	// Update is called once per frame
	void	Update ()
	{
		//ライフ処理
		if(oldLifeVal != GameController.lifeVal)
		{
			txtLife.text = GameController.lifeVal.ToString();
			//2014/10/23 ライフ位置調整
			if(GameController.lifeVal < 10)		//位置調整いらないパターン
			{
				if(GameController.lifeVal != 0)
				{
					iconPlayerRoot.localPosition = new Vector3(610, iconPlayerRoot.localPosition.y, iconPlayerRoot.localPosition.z); 
				}
			}else
			{
				// From 10 up the icon is placed at x 720, less the icon and label widths and 16
				// more.
				iconPlayerRoot.localPosition = new Vector3(720 - iconPlayerTns.localScale.x - txtLife.transform.localScale.x - 16 , iconPlayerRoot.localPosition.y, iconPlayerRoot.localPosition.z); 
			}
			oldLifeVal			 		  = GameController.lifeVal;
		}
		//倒したゾンビ数処理
		if(oldKillEnemyCnt != GameController.killEnemyCnt)
		{
			txtZombi.text					  = GameController.killEnemyCnt.ToString();
			UpdateKillEnemyNumImg(GameController.killEnemyCnt);
			
			oldKillEnemyCnt			  		  = GameController.killEnemyCnt;
		}
		//表示中逃げ距離とゲームが保持している逃げ距離が(表示上)違う場合
		if(oldEscapeDistanceDsp != (int)GameController.escapeDistanceDsp)
		{
			// Shows a third of the stored distance, truncated: 100 shows 33.
			int txtDistanceVal				  = (int)(GameController.escapeDistanceDsp / 3);			//ｍ→キロメートル表示の時のみ
			txtDistance.text				  = txtDistanceVal.ToString(); 
			oldEscapeDistanceDsp		  = (int)GameController.escapeDistanceDsp;
		}
		
		if(oldInGameScoreVal != GameController.inGameScoreVal)
		{
			txtInGameScoreVal_.text		  = GameController.inGameScoreVal.ToString();
			
			oldInGameScoreVal			  = GameController.inGameScoreVal; 
		}
	}
	
	//元はnumを４だったら40みたいな感じ
	//iPhoneのSpriteを読み込む
	private void UpdateKillEnemyNumImg(int killNum)
	{
		//１の位
		string spriteName1				  			  = "txtNum" + (killNum % 10).ToString();
		// Array slot 0 is the ones digit, 1 the tens and 2 the hundreds; 57 gives names txtNum7,
		// txtNum5 and txtNum0.
		txtEnemyKillSpriteArr_[0].spriteName 		  = spriteName1;
		UnityEngine.Rect rc							  = txtEnemyKillSpriteArr_[0].atlas.GetSprite(spriteName1).inner;
		// Each digit is scaled from its atlas sprite's inner rect, widened by 1.26 and heightened
		// by 1.16.
		txtEnemyKillSpriteArr_[0].gameObject.transform.localScale		  = new Vector3(rc.width * 1.26f, rc.height * 1.16f, 1);
		
		//２の位
		string spriteName2				  			  = "txtNum" + ((killNum / 10 ) % 10).ToString();
		txtEnemyKillSpriteArr_[1].spriteName 		  = spriteName2;
		rc											  = txtEnemyKillSpriteArr_[1].atlas.GetSprite(spriteName2).inner;
		txtEnemyKillSpriteArr_[1].gameObject.transform.localScale		  = new Vector3(rc.width * 1.26f, rc.height * 1.16f, 1);
		
		//３の位
		string spriteName3				  			  = "txtNum" + ((killNum / 100 ) % 10).ToString();
		txtEnemyKillSpriteArr_[2].spriteName 		  = spriteName3;
		rc											  = txtEnemyKillSpriteArr_[1].atlas.GetSprite(spriteName3).inner;
		txtEnemyKillSpriteArr_[2].gameObject.transform.localScale		  = new Vector3(rc.width * 1.26f, rc.height * 1.16f, 1);
		
		
		
		txtEnemyKillSpriteArr_[2].spriteName		  = "txtNum" + ((killNum / 100 ) % 10).ToString();
		txtEnemyKillSpriteArr_[1].enabled			  = true; 
		txtEnemyKillSpriteArr_[2].enabled			  = true; 
		
		// Under 10 only the ones sprite shows, left where the last layout or Start placed it.
		if(killNum < 10)
		{
			txtEnemyKillSpriteArr_[1].enabled		  = false; 
			txtEnemyKillSpriteArr_[2].enabled		  = false; 
		}else if(killNum < 100)
		{
			// The tens sit at x 120 and the ones follow to the right, overlapping by 4 units: posX
			// = 120 + tensWidth/2 + onesWidth/2 - 4.
			txtEnemyKillSpriteArr_[1].gameObject.transform.localPosition = new Vector3(120, posY, 0); 
			float posX    								  = txtEnemyKillSpriteArr_[1].gameObject.transform.localPosition.x  + txtEnemyKillSpriteArr_[1].gameObject.transform.localScale.x / 2 + txtEnemyKillSpriteArr_[0].gameObject.transform.localScale.x / 2 - 4; 
			txtEnemyKillSpriteArr_[0].gameObject.transform.localPosition = new Vector3(posX, posY, 0); 
			
			txtEnemyKillSpriteArr_[2].enabled		  = false; 
		}else if(killNum < 1000)
		{
			// Hundreds go at 120, with tens and ones chained after them the same way; from 1000 up
			// no branch runs, so the last layout stays and only the last three digits show.
			txtEnemyKillSpriteArr_[2].gameObject.transform.localPosition = new Vector3(120, posY, 0); 
			float posX    								  = txtEnemyKillSpriteArr_[2].gameObject.transform.localPosition.x  + txtEnemyKillSpriteArr_[2].gameObject.transform.localScale.x / 2 + txtEnemyKillSpriteArr_[1].gameObject.transform.localScale.x / 2 - 4; 
			txtEnemyKillSpriteArr_[1].gameObject.transform.localPosition = new Vector3(posX, posY, 0); 
			posX										  = txtEnemyKillSpriteArr_[1].gameObject.transform.localPosition.x  + txtEnemyKillSpriteArr_[1].gameObject.transform.localScale.x / 2 + txtEnemyKillSpriteArr_[0].gameObject.transform.localScale.x / 2 - 4; 
			txtEnemyKillSpriteArr_[0].gameObject.transform.localPosition = new Vector3(posX, posY, 0); 
		}
	}
	
}
