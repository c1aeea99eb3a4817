/*
 * Keeps the player's coins, level, play tickets, ad-off flag, sound settings, high score and last
 * save time in fields mirrored to encrypted ZDatabase storage. Start runs InitData, which seeds
 * defaults on first play, reloads values, clamps the level to 1..20 and derives the next level-up
 * cost and score bonus. Most writers read the stored value, change it, write it and read it back,
 * so the static field always matches storage. Level-ups and the ad-off purchase reach the scene
 * through the SceneManager object found during InitData.
 */
using UnityEngine;
using System;

public class DataManager : MonoBehaviour {

	//--------------------------------

	public int maxPlayTicketVal = 6;

	//最大レベルはLvGuideのとこすら増やす必要あったりするから

	public static int MAX_LEVEL = 20;

	public static int maxMateVal = 1;

	/// <summary>
	/// Coins needed for the next level; this is only recomputed below MAX_LEVEL, so at the top
	/// level it keeps its last value.
	/// </summary>
	public static int nextLvUpCoin;

	//初回プレイチェック
	private static int firstPlayCheckVal;


	public static int coinVal;
	public static int lvVal;
	public static int lifeVal;
	public static int playTicketVal;
	//プレイチケット追加間隔
	[SerializeField]
	public static double ticketInterval = 600;

	public static int scoreBonus = 0;
	public static int coinPopVal = 0;



	private int _HighScore = 0;
	

	System.DateTime lastSaveTime;

	/// <summary>
	/// This is found in InitData, so levelUp and PurchaseNoAD need InitData to have run first.
	/// </summary>
	GameObject sceneManagerGO_;

	bool isBGM = true;
	bool isSE = true;

	//デバッグモードかどうか
	public static bool isDesbugMode = false;

	//広告消去ボタンをONにした状態で開始したか
	public static bool isAdOff = false;




	/// <summary>
	/// Toggles by the label's red channel: a non-zero red turns the label black and debug off,
	/// while zero turns it white and debug on. If the object is missing, nothing changes except the
	/// log line.
	/// </summary>
	public void SetIsDebug(){

		//DebugBtnMode
		GameObject tmpObj = GameObject.Find("DebugBtnMode");
		if(tmpObj != null){

			UILabel tmpLabel = tmpObj.GetComponent<UILabel>();
			
			if(tmpLabel.color.r != 0){
				tmpLabel.color = new Color(0,0,0,1.0f);
				isDesbugMode = false;
				
			}else{
				tmpLabel.color = new Color(1,1,1,1.0f);
				isDesbugMode = true;
	
			}
		}
		
		Debug.Log("isDesbugMode : "+isDesbugMode);
	}


	void Start(){
		InitData();

		GameObject tmpObj = GameObject.Find("btnDebugMode");
		
		
		if(tmpObj != null){
			UILabel tmpLabel = tmpObj.GetComponent<UILabel>();
			tmpLabel.color = new Color(0,0,0,255);


		}
	}

	public void InitData(){

		// A stored 1 marks that FirstDataInit has completed; any other value, including a missing
		// key read as 0, triggers it.
		firstPlayCheckVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("firstPlayCheckVal", 0);

		//広告消去を購入されたか

		isAdOff = MonoSingleton<ZDatabase>.instance.ReadEncBool("noAD", false);

		//初回プレイよう

		if(firstPlayCheckVal != 1){
			FirstDataInit();
		}

		//最終ログイン日用
		
		if(MonoSingleton<ZDatabase>.instance.ReadEncString("lastSaveTime") == string.Empty || firstPlayCheckVal == 0){
			Debug.Log("----noData DataManager lastSaveTime : "+lastSaveTime);
			// Seeds a timestamp when none is stored, so that the Parse below has a value written
			// by SetLastSaveTime.
			SetLastSaveTime(System.DateTime.Now);
		}
		lastSaveTime = System.DateTime.Parse(MonoSingleton<ZDatabase>.instance.ReadEncString("lastSaveTime"));

		Debug.Log("----DataManager lastSaveTime : "+lastSaveTime);


		coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);
		

		//プレイライフ関係
		lifeVal = 0;


		lvVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("lvVal", 0);
		// Clamps the stored level into 1..20, so 0 or a missing key becomes 1.
		if(lvVal <= 0){
			lvVal = 1;
		}

		//外部改造チェック
		if(lvVal > 20){
			lvVal = 20;
		}
		
		// CheckLvCoin's table covers levels 1..19 only; for example, level 19 maps to index 18 and
		// a cost of 20000.
		if(lvVal < MAX_LEVEL){
			nextLvUpCoin = CheckLvCoin(lvVal);
		}

		statusUpdate(lvVal);


		sceneManagerGO_ = GameObject.Find("SceneManager");

		

	}

	//デバッグ用
	public void ResetData(){
		// Writes defaults and reloads them through InitData. firstPlayCheckVal is left as it is,
		// so FirstDataInit does not rerun, and tickets reset to 0 rather than the first-play 5.
		Debug.Log("--------------------ResetData---------");
		PlayerPrefs.SetInt("totalPlayCnt",0);

		MonoSingleton<ZDatabase>.instance.WriteEnc("coinVal",0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("lvVal",1);
		MonoSingleton<ZDatabase>.instance.WriteEnc("playTicketVal",0);
		MonoSingleton<ZDatabase>.instance.WriteEnc("noAD",false);
		isAdOff = MonoSingleton<ZDatabase>.instance.ReadEncBool("noAD", false);

		playTicketVal = 0;
		SetLastSaveTime(System.DateTime.Now);
		HighScore = 0;

		coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);
		Debug.Log("----------coinVal : " + coinVal);
		Debug.Log("----------playTicketVal : " + playTicketVal);

		//デバッグのためPlayerPrefsでやっといたチュートリアルフラグのリセット
		PlayerPrefs.SetInt("tutorial1", 0);
		PlayerPrefs.SetInt("tutorial2", 0);


		InitData();
	}


	/// <summary>
	/// At MAX_LEVEL this returns without a dialog. Otherwise it compares the cached coinVal with
	/// the cost: on success it raises and saves the level, pays the old cost, shows dialog 1 and
	/// refreshes the bonus, next cost and briefing text; if coins are short it shows dialog 2.
	/// </summary>
	public void levelUp(){

		Debug.Log("------- DataManager : levelUp --------------");
		Debug.Log("UNITY_ANDROID");

		if(lvVal >= MAX_LEVEL){
			//現時点レベル最大で未実装の場合は放置
			return;
		}

		if(coinVal >= nextLvUpCoin){

			//レベルアップ実行

			Debug.Log("------- level up --------");
			
			lvVal++;
			MonoSingleton<ZDatabase>.instance.WriteEnc("lvVal", lvVal);
			
			coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);
			
			// The cost is paid before nextLvUpCoin is recomputed, so the old level's price is
			// charged. For example, at level 3 with 400 coins, 300 is paid, leaving 100, and the
			// next cost becomes 550.
			SaveAndAddCoinVal(-nextLvUpCoin);
			


			sceneManagerGO_.GetComponent<SetDialogGO>().SendMessage("DspLvUpDialog", 1);
			
			
			
			//コイン表示等更新
			statusUpdate(lvVal);
			
			if(lvVal < MAX_LEVEL){
				nextLvUpCoin = CheckLvCoin(lvVal);
			}

			GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene").GetComponent<BF_TxtManager>().UpdateStatus(lvVal);

		}else{
			sceneManagerGO_.GetComponent<SetDialogGO>().SendMessage("DspLvUpDialog", 2);
		}

	}

	/// <summary>
	/// Adds to the stored balance, not the cached one, and caps the result at 9999999; for example,
	/// 9999990 + 20 stores 9999999. Negative amounts are added as they are.
	/// </summary>
	public void SaveAndAddCoinVal(int tmpCoin){

		//まずローカルコインを問い合わせる
		coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);

		//現在のコイン値がマックスに達するならマックスにして終わる
		if(coinVal + tmpCoin > 9999999){
			coinVal = 9999999;
			tmpCoin = 0;
		}

		//加算してローカルデータに保存
		MonoSingleton<ZDatabase>.instance.WriteEnc("coinVal", coinVal + tmpCoin);
		
		//再度その値を採っておきます。
		coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);
	}

	//次のレベルに必要なコイン
	private int CheckLvCoin(int _lvVal){
		
		//現在のレベルを参照させて、配列の添字で指し示しています
		_lvVal--;
		// Converts the level to an index, so level 1 reads tmpCoinVal[0] = 50.
		if(_lvVal < 0){
			_lvVal = 0;
		}
		//外部改造チェック
		if(_lvVal > 25){
			_lvVal = 25;
		}
		
		int[] tmpCoinVal = new int[19];
		
		tmpCoinVal[0] = 50;
		
		tmpCoinVal[1] = 150;
		tmpCoinVal[2] = 300;
		tmpCoinVal[3] = 550;
		tmpCoinVal[4] = 900;
		tmpCoinVal[5] = 1300;
		tmpCoinVal[6] = 1800;
		tmpCoinVal[7] = 2400;
		tmpCoinVal[8] = 3100;
		tmpCoinVal[9] = 3900;
		tmpCoinVal[10] = 4800;
		tmpCoinVal[11] = 5900;
		tmpCoinVal[12] = 7200;
		tmpCoinVal[13] = 8700;
		tmpCoinVal[14] = 10400;
		tmpCoinVal[15] = 12300;
		tmpCoinVal[16] = 14500;
		tmpCoinVal[17] = 17000;
		tmpCoinVal[18] = 20000;
		
		
		return tmpCoinVal[_lvVal];
	}

	/// <summary>
	/// maxMateVal equals the level, and scoreBonus comes from the table below. A level outside
	/// 1..20 leaves scoreBonus unchanged. The parameter hides the static lvVal.
	/// </summary>
	private void statusUpdate(int lvVal){


		maxMateVal = lvVal;


		//スコアボーナス
		//Lv1は0
		switch(lvVal){
		case 1:
			scoreBonus = 0;
			break;
		case 2:
			scoreBonus = 2;
			break;
		case 3:
			scoreBonus = 5;
			break;
		case 4:
			scoreBonus = 7;
			break;
		case 5:
			scoreBonus = 10;
			break;
		case 6:
			scoreBonus = 13;
			break;
		case 7:
			scoreBonus = 15;
			break;
		case 8:
			scoreBonus = 18;
			break;
		case 9:
			scoreBonus = 21;
			break;
		case 10:
			scoreBonus = 23;
			break;
		case 11:
			scoreBonus = 26;
			break;
		case 12:
			scoreBonus = 28;
			break;
		case 13:
			scoreBonus = 31;
			break;
		case 14:
			scoreBonus = 34;
			break;
		case 15:
			scoreBonus = 36;
			break;
		case 16:
			scoreBonus = 39;
			break;
		case 17:
			scoreBonus = 42;
			break;
		case 18:
			scoreBonus = 44;
			break;
		case 19:
			scoreBonus = 47;
			break;
		case 20:
			scoreBonus = 50;
			break;
		}

	}

	//初回プレイ時専用の初期化。1回でも利用したらここは通りません
	private void FirstDataInit(){
		// Seeds 0 coins, level 1, 5 tickets, ads on, sound on, a high score of 0 and unseen
		// tutorials. It then writes firstPlayCheckVal = 1 so that later InitData calls skip it.
		PlayerPrefs.SetInt("totalPlayCnt",0);


		//最終ログイン日用
		SetLastSaveTime(System.DateTime.Now);
		
		//コイン
		MonoSingleton<ZDatabase>.instance.WriteEnc("coinVal",0);
		coinVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("coinVal", 0);
		
		//レベル
		MonoSingleton<ZDatabase>.instance.WriteEnc("lvVal",1);
		lvVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("lvVal", 0);
		
		//プレイチケット
		MonoSingleton<ZDatabase>.instance.WriteEnc("playTicketVal",5);
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);


		//広告OFFをしているか
		MonoSingleton<ZDatabase>.instance.WriteEnc("noAD",false);
		isAdOff = MonoSingleton<ZDatabase>.instance.ReadEncBool("noAD", false);
		
		//初プレイ確認フィルタ
		MonoSingleton<ZDatabase>.instance.WriteEnc("firstPlayCheckVal",1);
		firstPlayCheckVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("firstPlayCheckVal", 0);
		
		
		//BGM関係
		MonoSingleton<ZDatabase>.instance.WriteEnc("isBGM",1);
		
		MonoSingleton<ZDatabase>.instance.WriteEnc("isSE",1);
		
		//isSE、isBGMに値を代入
		isBGM = GetIsBGM();
		isSE = GetIsSE();
		
		//ハイスコア
		HighScore = 0;


		PlayerPrefs.SetInt("tutorial1", 0);
		PlayerPrefs.SetInt("tutorial2", 0);

	}

	//最終起動時間系
	//------------------------------
	public void SetLastSaveTime(System.DateTime tmpTime){

		// Stored in the round-trip form, which DateTime.Parse reads back in any culture.
		MonoSingleton<ZDatabase>.instance.WriteEnc("lastSaveTime",tmpTime.ToString("o"));
		
		// Reading the value back keeps the field equal to what storage returns.
		lastSaveTime = System.DateTime.Parse(MonoSingleton<ZDatabase>.instance.ReadEncString("lastSaveTime"));
		
	}

	public System.DateTime GetLastSaveTime(){


		// The stored value is re-read on every call, so changes written elsewhere are picked up.
		lastSaveTime = System.DateTime.Parse(MonoSingleton<ZDatabase>.instance.ReadEncString("lastSaveTime"));

		return lastSaveTime;

	}


	//プレイチケット関係
	//--------------------------------------

	public void UpdatePlayTicketVal(int tmpInt){

		// Adds tmpInt only while the result stays at or below maxPlayTicketVal: with a maximum of
		// 6, 5 + 1 is saved, but 6 + 1 changes nothing. On success, the TicketCounter is
		// re-enabled.
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);

		GameObject uiCamera = GameObject.Find("SceneManager").GetComponent<SceneManager>().BriefingGO;

		//ただし最大値になったら増えません。
		
		if(TicketMaxCheck(playTicketVal + tmpInt)){
			//超えちゃうと探知する。ココ
		}else{
			playTicketVal = playTicketVal + tmpInt;
			MonoSingleton<ZDatabase>.instance.WriteEnc("playTicketVal", playTicketVal);
			playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);


			//無効していたら反映させておく
			if(!uiCamera.GetComponent<TicketCounter>().enabled){
				uiCamera.GetComponent<TicketCounter>().enabled = true;
			}

		}
		
	}

	/// <summary>
	/// Decrements the stored count by one, then checks whether it has just dropped from full.
	/// </summary>
	public void TicketConsume(){
		//チケット減らす
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);
		playTicketVal--;
		MonoSingleton<ZDatabase>.instance.WriteEnc("playTicketVal", playTicketVal);
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);
		
		ConsumeInMaxTicketValChek();
	}

	private void ConsumeInMaxTicketValChek(){

		//現在の所持数がチケット最大所持数－１なら最終保存時間をリセットかける
		if(playTicketVal == maxPlayTicketVal - 1){
			System.DateTime tmpNow = System.DateTime.Now;
			SetLastSaveTime(System.DateTime.Now);
			
			//画面のチケット表示を更新する
			GameObject uiCamera = GameObject.Find("SceneManager").GetComponent<SceneManager>().BriefingGO;
			uiCamera.GetComponent<TicketCounter>().Init();
			
		}
		
	}

	//デバッグ用
	public void DummyTicketAdd(){

		PurchaseTicket(1);


		System.DateTime tmpNow = System.DateTime.Now;
		// Only when the stored time is not in the future is it reset to now.
		if(tmpNow < GetLastSaveTime()){
			tmpNow = GetLastSaveTime().AddMinutes(DataManager.ticketInterval);
		}else{
			SetLastSaveTime(System.DateTime.Now);
		}




		//画面のチケット表示を更新する
		GameObject uiCamera = GameObject.Find("SceneManager").GetComponent<SceneManager>().BriefingGO;
		uiCamera.GetComponent<TicketCounter>().Init();
		
	}

	//デバッグ用
	public void DummyTicketAdd100(){

		//チケット数
		PurchaseTicket(100);
		

		SetLastSaveTime(System.DateTime.Now);

		//画面のチケット表示を更新する
		GameObject uiCamera = GameObject.Find("SceneManager").GetComponent<SceneManager>().BriefingGO;
		uiCamera.GetComponent<TicketCounter>().Init();
	}



	/// <summary>
	/// Uses the cached field without re-reading it and treats reaching the maximum as full. The int
	/// overload below uses &gt;, so landing exactly on the maximum still counts as allowed.
	/// </summary>
	public bool TicketMaxCheck(){
		int currentVal = playTicketVal;

		//最大値に達していたら，trueを返す
		return currentVal >= maxPlayTicketVal;
	}
	
	//指定した値になった時の返答用
	public bool TicketMaxCheck(int nowTicketNum){

		//最大値を超えてたら，trueを返す
		return nowTicketNum > maxPlayTicketVal;
	}

	
	public int GetPlayTicketVal(){
		
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);

		return playTicketVal;
	}

	public int GetPlayTicketMaxVal(){
		
		return maxPlayTicketVal;
	}

	/// <summary>
	/// Each pack goes through PurchaseTicket, so the 999 cap applies rather than maxPlayTicketVal;
	/// the pack is then reported through artPlugin.
	/// </summary>
	public void PurchaseTicket5(){
		PurchaseTicket(5);

		SceneManager.artPlugin.sendLtv(19, 99);
	}
	public void PurchaseTicket12(){
		PurchaseTicket(12);

		SceneManager.artPlugin.sendLtv(20, 200);
	}
	public void PurchaseTicket20(){
		PurchaseTicket(20);

		SceneManager.artPlugin.sendLtv(21, 300);
	}
	public void PurchaseTicket30(){
		PurchaseTicket(30);

		SceneManager.artPlugin.sendLtv(22, 400);
	}

	/// <summary>
	/// Persists the flag, removes ads in the scene through SceneManager.AllAdOff and reports the
	/// purchase.
	/// </summary>
	public void PurchaseNoAD(){
		MonoSingleton<ZDatabase>.instance.WriteEnc("noAD",true);
		isAdOff = MonoSingleton<ZDatabase>.instance.ReadEncBool("noAD", false);
		
		//広告コードの削除、シーン内にある広告パネルの存在を消去します
		sceneManagerGO_.GetComponent<SceneManager>().AllAdOff();

		SceneManager.artPlugin.sendLtv(23, 99);
	}

	//デバッグ用、広告ONにできる
	public void DummyADOFF(){
		// Only the stored flag and isAdOff change; ads already removed from the scene are not
		// restored.
		MonoSingleton<ZDatabase>.instance.WriteEnc("noAD",false);
		isAdOff = MonoSingleton<ZDatabase>.instance.ReadEncBool("noAD", false);
	}



	/// <summary>
	/// Ignores maxPlayTicketVal and caps at 999 instead; for example, 990 + 20 stores 999.
	/// </summary>
	public void PurchaseTicket(int addTicketNum){
		Debug.Log("PurchaseTicket　addTicketNum : "+addTicketNum);
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);
		playTicketVal += addTicketNum;
		
		//外部改造チェック
		if(playTicketVal > 999){
			playTicketVal = 999;
		}
		
		MonoSingleton<ZDatabase>.instance.WriteEnc("playTicketVal", playTicketVal);
		playTicketVal = MonoSingleton<ZDatabase>.instance.ReadEncInt("playTicketVal", 0);
	}

	public void SaveTutorialState(int tutorialNum, int isOnInt){
		// Tutorial flags live in plain PlayerPrefs under "tutorial" plus the number, not in
		// encrypted storage.
		PlayerPrefs.SetInt("tutorial"+tutorialNum.ToString(), isOnInt);
	}

	
	public int GetTutorialState(int tutorialNum){
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved tutorial reads as 0.
		return PlayerPrefs.GetInt("tutorial"+tutorialNum.ToString());
	}


	public bool SetIsBGM(bool isBool){
		
		if(isBool){
			MonoSingleton<ZDatabase>.instance.WriteEnc("isBGM",1);
		}else{

			MonoSingleton<ZDatabase>.instance.WriteEnc("isBGM",0);
		}
		
		isBGM = GetIsBGM();
		return isBGM;
	}

	public bool GetIsBGM(){
		bool retBool = false;
		// Any stored value other than 1, including a missing key read as 0, counts as off.
		int tmpInt = MonoSingleton<ZDatabase>.instance.ReadEncInt("isBGM", 0);
		if(tmpInt == 1){
			retBool = true;
		}
		return retBool;
	}


	public bool SetIsSE(bool isBool){
		
		if(isBool){
			MonoSingleton<ZDatabase>.instance.WriteEnc("isSE",1);

		}else{
			MonoSingleton<ZDatabase>.instance.WriteEnc("isSE",0);

		}
		isSE = GetIsSE();
		return isSE;
	}
	
	public bool GetIsSE(){
		bool retBool = false;
		int tmpInt = MonoSingleton<ZDatabase>.instance.ReadEncInt("isSE", 0);
		if(tmpInt == 1){
			retBool = true;
		}
		return retBool;
	}



	//ハイスコアは暗号化して保存します

	public int HighScore {
		// The getter re-reads storage on each access. The setter stores any value without
		// comparing it to the current best, so callers must do that check.
		get {
			_HighScore =  MonoSingleton<ZDatabase>.instance.ReadEncInt("highScore", 0);

			return _HighScore;
		}
		set {
			_HighScore = value;
			MonoSingleton<ZDatabase>.instance.WriteEnc("highScore",_HighScore);
		}
	}
	

}
