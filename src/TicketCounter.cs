/*
 * Keeps the play-ticket count and its countdown label in step with wall-clock time. Init reads the
 * interval and last save time from DataManager. Update then repeats the same cycle every half
 * second: refresh the countdown, credit the whole intervals elapsed since the save time, and
 * redraw the count. Each credit moves the save time to now minus the leftover seconds, so partial
 * progress carries over. When TicketMaxCheck reports true, the countdown is cleared and the
 * component disables itself.
 */
using UnityEngine;

public class TicketCounter : MonoBehaviour {

	[SerializeField]
	private GameObject	myDatamanagerGO_;	 //データマネージャーゲームオブジェクト

	private System.DateTime myLastSaveTime_; 	 //前回保存した時間

	//プレイチケットの残高表示オブジェクト
	[SerializeField]
	private UILabel ticketValUILabeel;
	//プレイチケットの回復までの時間表示オブジェクト
	[SerializeField]
	private UILabel ticketTimeTxt;

	private float	deltaTime_;			//deltatime入れ物

	private DataManager myDatamanageComp_;

	//プレイチケットのテキスト親  トレーニングモードで非表示にする場合に使用
	[SerializeField]
	private GameObject 	ticketTxtGO_;

//*****************************************
	private int ticketInterval = 10;
	/// <summary>
	/// Update runs its cycle once the accumulated deltaTime exceeds this. The ticketInterval above
	/// is in seconds per ticket, and Init replaces its 10 with DataManager.ticketInterval.
	/// </summary>
	private float 	checkTicketWaitTime_	= 0.5f;  		//チケット時間確認頻度
//*****************************************


#region //初期化
	void Start () {
		Init(); 
	}	


	//GameControllerのAwake()前に実行する想定(TicketCouterを触るスクリプトの準備が出来た後にスクリプトを起動する場合に使用)
	public void Init() {

		//----読み込み処理
		//データマネージャーから、サーバー間隔を取ってくる
		ticketInterval = (int)DataManager.ticketInterval;

		Debug.Log("--- myDatamanagerGO_ : " + myDatamanagerGO_);
		myDatamanageComp_    = myDatamanagerGO_.GetComponent<DataManager>();
		//データマネージャーのlastSaveTimeから、前回時刻を取ってくる
		myLastSaveTime_ = myDatamanageComp_.GetLastSaveTime();

		Debug.Log("--- myLastSaveTime_ : " + myLastSaveTime_);

		//回復時間ゲージを設置
		ticketTimeTxt.text = TicketTxtMinutes();

		//前回時刻からの経過分、プレイチケットを回復させる
		UpadateTicketInterval();

		//プレイチケット残高表示を更新
		UpdateTicketSprite();
		
		// The label parent is shown first and then hidden again right away if the ticket count is
		// at its limit.
		ticketTxtGO_.SetActive(true);

		//チケット上限の場合、回復時間表示を消す
		if (myDatamanageComp_.TicketMaxCheck()) {
			DisableTicketCounter();
		}

	}	
#endregion


#region //Update処理
	void Update () {
		
		//時刻にあるスパンをかけて、ある時間ごとごとに処理実行
		deltaTime_ += Time.deltaTime;
		
		// The accumulator is reset only after a cycle runs, so the cycle fires about every 0.5 s.
		if (deltaTime_ > checkTicketWaitTime_) {			
			
			//時刻はテキストに反映する用に動かす
			ticketTimeTxt.text = TicketTxtMinutes(); //timer走らせる
			
			//現在時刻と、前回時刻に差があったら、プレイチケットを増やす
			UpadateTicketInterval(); //チケット増やす　
			
			//プレイチケットのスプライトに出す数値を、プレイチケット値を更新
			UpdateTicketSprite();//チケット表示を更新	
			
			if (!ticketTxtGO_.activeSelf) {
				ticketTxtGO_.SetActive(true);
			}

			//チケット上限の場合、回復時間表示を消す
			if (myDatamanageComp_.TicketMaxCheck()) {
				DisableTicketCounter();
			}
			
			deltaTime_ = 0f;
		}
	}

#endregion


#region//プレイチケットの回復関係処理
	
	//現在時刻と、前回時刻と、インターバルを比較し、ようはプレイチケットを回復させる処理。  //Updateで回す
	//プレイチケットが増えてなかったらスルー。
	private void UpadateTicketInterval() {
		
		if ((System.DateTime.Now - myLastSaveTime_).TotalSeconds > ticketInterval) {
			
			int dayTicket = 0;
			// Example: with an interval of 600 and 1500 s elapsed, 2 tickets are due and 300 s are
			// left over. SetTicketFunc then gets (2, -300) and moves the save time to now minus
			// 300 s, so the next ticket comes 300 s later.
			dayTicket = (int)(System.DateTime.Now - myLastSaveTime_).TotalSeconds / ticketInterval;
			//前回加算した時点ののあまりの秒数をマイナス表示したものを渡す
			int rmdDayTicket = (int)(System.DateTime.Now - myLastSaveTime_).TotalSeconds % ticketInterval;
			//チケット数更新し、　プレイチケット残高表示UIを更新
			SetTicketFunc(dayTicket, -rmdDayTicket);
		}
	}
	
	//プレイチケット回復数　と　回復してから経過した時間を渡して、内部で処理
	private void SetTicketFunc(int num, int num2) {
		
		int bufTicketNum = num;
		
		//IAPを購入しているかチェックする
		if (!myDatamanageComp_.TicketMaxCheck()) {
			
			//現在所持しているチケット数 + 増加させるチケット数 > 現在のチケット所持数上限値
			if (myDatamanageComp_.GetPlayTicketVal() + bufTicketNum > myDatamanageComp_.GetPlayTicketMaxVal()) {
				// The credit is capped at max minus held: holding 8 with a max of 10 and 3 earned
				// passes 2.
				bufTicketNum = myDatamanageComp_.GetPlayTicketMaxVal() - myDatamanageComp_.GetPlayTicketVal();

				//数量を更新
				myDatamanageComp_.UpdatePlayTicketVal(bufTicketNum);
				//アプリ終了時間を更新
				myDatamanageComp_.SetLastSaveTime(System.DateTime.Now.AddSeconds(num2));
				//myLastSaveTime_も更新
				myLastSaveTime_ = myDatamanageComp_.GetLastSaveTime();
			} else {

				//数量を更新
				myDatamanageComp_.UpdatePlayTicketVal(bufTicketNum);
				//アプリ終了時間を更新
				myDatamanageComp_.SetLastSaveTime(System.DateTime.Now.AddSeconds(num2));
				//myLastSaveTime_も更新
				myLastSaveTime_ = myDatamanageComp_.GetLastSaveTime();
			}
			
		} else {
			// When TicketMaxCheck is true, no tickets are credited, but the save time still moves
			// forward.
			myDatamanageComp_.SetLastSaveTime(System.DateTime.Now.AddSeconds(num2));

			myLastSaveTime_ = myDatamanageComp_.GetLastSaveTime();
		}
		
		//プレイチケット残高　を更新
		UpdateTicketSprite();
	}


	//プレイチケットのスプライトに出す数値を、プレイチケット値を更新
	private void UpdateTicketSprite() {
		//プレイチケットのチケット残高を表示のUIにわたす
		ticketValUILabeel.text = myDatamanageComp_.GetPlayTicketVal().ToString();
	}
#endregion


	//プレイチケット回復時間を消す処理
	public void DisableTicketCounter() {

		UpdateTicketSprite();
		ticketTimeTxt.text  = string.Empty;
		// Disabling this component stops Update, so nothing here restarts the cycle until the
		// component is enabled again.
		GetComponent<TicketCounter>().enabled = false;
		ticketTxtGO_.SetActive(false);
	
	}


	//回復時間計算
	private string TicketTxtMinutes() {
		
		//表示文字用
		string txtTime;
		
		string txtHour = string.Empty;
		string txtMin = string.Empty;
		string txtSec = string.Empty;

		int outMin;
		int outSec;
		
		//前回終了時間が、現在時間を超えていた場合は、整合性を取る処理
		if ((System.DateTime.Now - myLastSaveTime_).TotalSeconds < 0) {
			
			// A save time in the future counts down to that time instead: 3725 s ahead gives 1 h,
			// 2 min, 5 s, shown as "01:02:05".
			int ticketTime = (int)(System.DateTime.Now - myLastSaveTime_).TotalSeconds;
			ticketTime = Mathf.Abs(ticketTime);
			
			int outHour = (int)Mathf.Floor(ticketTime / 60 / 60);
			outMin = (int)(Mathf.Floor(ticketTime / 60) % 60);
			outSec = (int)Mathf.Floor(ticketTime % 60);
			
			txtHour = ConvertTimeInt2Str(outHour) + ":";
			if (txtHour == "00:") {
				txtHour = string.Empty;
			}
			
		} else {
			//格納用
			int remTicket = ticketInterval - (int)(System.DateTime.Now - myLastSaveTime_).TotalSeconds % ticketInterval;
			
			// Otherwise the label shows the time to the next ticket: an interval of 600 with 1500
			// s elapsed leaves 300 s, shown as "05:00".
			outMin = (int)Mathf.Floor(remTicket / 60);
			outSec = (int)Mathf.Floor(remTicket % 60);
			txtHour = string.Empty;
		}
		
		//時間をそれぞれ時間用文字型にコンバート
		txtMin = ConvertTimeInt2Str(outMin);
		txtSec = ConvertTimeInt2Str(outSec);
		
		//文字の結合
		txtTime = txtHour + txtMin + ":" + txtSec;
		
		//返却
		return txtTime;

	}
	
	private string ConvertTimeInt2Str(int tmpInt) {
		
		string txt_;
		
		// Pads to two digits: 0 or less gives "00", 7 gives "07", and 100 gives "100".
		if (tmpInt <= 0) {
			txt_ = "00";
		} else if (tmpInt < 10) {
			txt_ = "0" + tmpInt.ToString();
		} else {
			txt_ = tmpInt.ToString();
		}
		
		return txt_;
	}

}
