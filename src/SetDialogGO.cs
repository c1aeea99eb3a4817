/*
 * Creates the game's dialogs from prefabs and places each one under an on-screen parent: a
 * serialized field, an object found by its full hierarchy path, or the anchor SetDialogParent
 * picks from GameData.currentStatus. Each Dsp method instantiates a clone, parents it, then resets
 * its local position and scale. Some methods also add UIButtonMessage components to the clone's
 * buttons at runtime. Each of these names a target object and a method, so pressing one button can
 * both destroy the dialog and send a message such as GamePause or QuitApp. The rest return prefabs
 * or pick a sprite for the purchase dialog.
 */
using UnityEngine;

public class SetDialogGO : MonoBehaviour {

	/// <summary>
	/// Parent for the level-up dialogs; DspLvUpDialog is the only method here that reads it.
	/// </summary>
	[SerializeField]
	private GameObject	paretGO_titleScene_;
	
	/// <summary>
	/// Although serialized, several methods overwrite this with the parent they look up, so it
	/// holds whichever parent was found last.
	/// </summary>
	[SerializeField]
	private GameObject	paretGO_gameScene_;


	[SerializeField]
	private GameObject	dialogFirstInfo;

	//レベルアップダイアログ
	[SerializeField]
	private GameObject	dialogLvUpGO;

	//コイン不足でレベルアップダイアログ
	[SerializeField]
	private GameObject  dialogNotCoinLvUpGO;

	//コイン不足でのチケット購入へのダイアログ
	[SerializeField]
	private GameObject  dialogNotCoinGO;

	//チケット不足でのチケット購入へのダイアログ
	[SerializeField]
	private GameObject  dialogNotTicketGO;
	
	//ポーズダイアログ
	[SerializeField]
	private GameObject  dialogPauseGO;

	//リストア成功ダイアログ
	[SerializeField]
	private GameObject  dialogRestoreOK;

	//リストア失敗ダイアログ
	[SerializeField]
	private GameObject  dialogRestoreNG;

	//チュートリアルダイアログ1
	[SerializeField]
	private GameObject dialogTutorial1;

	//チュートリアルダイアログ2
	[SerializeField]
	private GameObject dialogTutorial2;

	//ネットワーク接続ダイアログ
	[SerializeField]
	private GameObject dialogNotNetConnect;

	//Appクロスプロモーション用ボタン
	[SerializeField]
	private GameObject BtnAppCWallGO;

	//ブラック壁
	[SerializeField]
	private GameObject blcakScreenGO;


	//チケット不足でのチケット購入or広告リワードへのダイアログ
	[SerializeField]
	private GameObject  dialogPurchaseTicketGO;

	//アプリ終了ダイアログ。
	[SerializeField]
	private GameObject dialogExitAppGO;

	// ---------------------------------------------------------------
	// レベルアップ時の警告ダイアログをインスタンスする
	// ---------------------------------------------------------------
    public void DspLvUpDialog(int modeNumber) {

		GameObject dialogClone = null;
		
		switch(modeNumber){
			case 1:
				//通常のレベルアップダイアログ表示
				dialogClone = (GameObject)Instantiate(dialogLvUpGO);
				break;
			case 2:
				//コイン不足でのインスタンス
				dialogClone = (GameObject)Instantiate(dialogNotCoinLvUpGO);

				break;
		}
		// Only modes 1 and 2 instantiate a prefab; the callers pass no other.
		dialogClone.name = "dialogClone";

		// Activating the clone makes it visible even when the prefab asset is saved inactive.
		dialogClone.SetActive(true);

		// Assigning transform.parent keeps the world transform, so the local position and scale
		// below are set after parenting.
		dialogClone.transform.parent = paretGO_titleScene_.transform;		
		
		// Each dialog gets its own z: pause -100, level-up and ticket -200, purchase -300,
		// restore, network and tutorial -1000, exit -1500.
		dialogClone.transform.localPosition = new Vector3(0, 0 ,-200);

		dialogClone.transform.localScale = new Vector3(1,1,1);;
	}

	// ---------------------------------------------------------------
	//  チケット不足で、チケット購入画面へのダイアログ
	// ---------------------------------------------------------------
	public void DspNotTicketPurchase() {
		
		GameObject dialogClone = (GameObject)Instantiate(dialogNotTicketGO);

		dialogClone.name = "dialogNotTicketPurchase";

		dialogClone.SetActive(true);
		// GameObject.Find returns null when this path is absent, so this dialog can only open
		// while the briefing scene hierarchy exists.
		dialogClone.transform.parent = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title").transform;

		dialogClone.transform.localPosition = new Vector3(0,0,-200);		

		dialogClone.transform.localScale = new Vector3(1,1,1);;

		//btnOKにDestoryをつける
		GameObject btnOK = dialogClone.transform.FindChild("dialogRoot/btnOK").gameObject;
		// Two UIButtonMessage components go on the same OK button. One sends DestroyGO to the
		// clone, and the other sends TicketPurchaseScene to this component's gameObject.
		UIButtonMessage useBtnMesNG = btnOK.gameObject.AddComponent<UIButtonMessage>();
		useBtnMesNG.target		  = dialogClone;
		useBtnMesNG.functionName  = "DestroyGO";		
		//btnOKにTicketスキップをつける
		UIButtonMessage useBtnMesOK = btnOK.gameObject.AddComponent<UIButtonMessage>();
		useBtnMesOK.target		  = this.gameObject;
		useBtnMesOK.functionName  = "TicketPurchaseScene";		
	}



	// ---------------------------------------------------------------
	// ポーズがらのメニューを呼び出します
	// ---------------------------------------------------------------
    public void DspPauseDialog() {
		// The pause menu does not open once the status is GAME_OVER.
		if(GameData.currentStatus == GameData.gameStatus.GAME_OVER){
			return;
		}
		
		//タッチイベントがゲームの外まで出ていた場合、攻撃判定が表示されたままになるので消す処理を追加
		GameObject attackTouchGO    = GameObject.Find("GameRoot/AttackTouch");//必殺技の判定
		// Only the first child of AttackTouch is destroyed, and only when that object exists and
		// has children.
		if (attackTouchGO != null && attackTouchGO.transform.childCount > 0 && attackTouchGO.transform.GetChild(0).gameObject != null) {
			Destroy(attackTouchGO.transform.GetChild(0).gameObject);
		}
		
		GameObject dialogClone = (GameObject)Instantiate(dialogPauseGO);

		// The game panel is looked up again on every call rather than kept from the inspector.
		paretGO_gameScene_ = GameObject.Find("GameRoot/UI Root/Camera/GameSceneClone/Anchor_TopLeft/PanelUI");
		dialogClone.transform.parent = paretGO_gameScene_.transform;
		
		dialogClone.transform.localPosition = new Vector3(0, 0 ,-100);
		dialogClone.transform.localScale = Vector3.one;
		
		GameObject gameController = GameObject.Find("GameController");
		
		//GameRESUMEボタンによる動作の設定
		GameObject btnGR = dialogClone.transform.FindChild("DialogRoot/btnRESUME").gameObject;
		
		//ダイアログ破棄用のスクリプトを、GR用ボタンにアタッチする
		UIButtonMessage btnMesGR = btnGR.AddComponent<UIButtonMessage>();
		// RESUME carries two messages: DestroyGO removes the dialog, and GamePause is sent to the
		// object named GameController.
		btnMesGR.target= dialogClone;
		btnMesGR.functionName = "DestroyGO";
		
		//ゲームコントローラースクリプトにアタッチする
		UIButtonMessage btnMesGR2 = btnGR.AddComponent<UIButtonMessage>();
		btnMesGR2.target = gameController;
		btnMesGR2.functionName = "GamePause";
		
		//GameRESUME時のsceneマネージャーを取得
		GameObject gameSceneManager = GameObject.Find("SceneManager");
		// When no SceneManager object exists, the MENU button targets the object named
		// dummySceneManager instead.
		if(gameSceneManager == null){
			gameSceneManager = GameObject.Find("dummySceneManager");
		} 		
		
		
		//MENUボタンによる動作の設定　及び　判定はMENU時にダミーという名前であるためfindで取る
		GameObject btnMN = dialogClone.transform.FindChild("DialogRoot/btnMENU").gameObject;
		
		//ダイアログ破棄用のスクリプトを、MN用ボタンにアタッチする
		UIButtonMessage btnMesMN1 = btnMN.AddComponent<UIButtonMessage>();
		// MENU likewise removes the dialog and sends BriefingStartFromGame to the scene manager
		// chosen above.
		btnMesMN1.target    = dialogClone;
		btnMesMN1.functionName  = "DestroyGO";
		
		
		//ゲームシーン破棄のスクリプトを、MN用ボタンにアタッチする
		UIButtonMessage btnMesMN2  = btnMN.AddComponent<UIButtonMessage>();
		btnMesMN2.target    = gameSceneManager;
		btnMesMN2.functionName  = "BriefingStartFromGame";
		
	}

	// ---------------------------------------------------------------
	// リストア成功のダイアログを表示
	// ---------------------------------------------------------------
	public void DspRestoreOK  () {
		
		GameObject dialogClone = (GameObject)Instantiate(dialogRestoreOK);

		// Restore dialogs always hang under the briefing anchor, whatever the current status;
		// DspRestoreNG does the same with the failure prefab.
		paretGO_gameScene_ = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title");
		dialogClone.transform.parent = paretGO_gameScene_.transform;
		
		dialogClone.transform.localPosition = new Vector3(0, 0 ,-1000);
		dialogClone.transform.localScale = Vector3.one;
	}

	// ---------------------------------------------------------------
	// リストア失敗のダイアログを表示
	// ---------------------------------------------------------------
	public void DspRestoreNG  () {
		
		GameObject dialogClone = (GameObject)Instantiate(dialogRestoreNG);

		paretGO_gameScene_ = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title");		
		dialogClone.transform.parent = paretGO_gameScene_.transform;
		
		dialogClone.transform.localPosition = new Vector3(0, 0 ,-1000);
		dialogClone.transform.localScale = Vector3.one;		
	}

	// ---------------------------------------------------------------
	// 終了ダイアログを表示
	// ---------------------------------------------------------------
	public void ExitAppDialog () {
		
		GameObject dialogClone = (GameObject)Instantiate(dialogExitAppGO);
		// This name is shared with the black-screen clone made in ExitAppDialogAppc.
		dialogClone.name = "ExitDialogGO";
		
		// SetDialogParent returns null for statuses outside its five branches, and the next line
		// needs a parent.
		paretGO_gameScene_ = SetDialogParent();
		dialogClone.transform.parent = paretGO_gameScene_.transform;
		
		dialogClone.transform.localPosition = new Vector3(0, 0 ,-1500);
		dialogClone.transform.localScale = Vector3.one;

		//btnOKにアプリ終了をつける
		GameObject btnOK = dialogClone.transform.FindChild("dialogRoot/btnOK").gameObject;
		UIButtonMessage useBtnMesOK = btnOK.AddComponent<UIButtonMessage>();
		// QuitApp is sent to this component's gameObject.
		useBtnMesOK.target		  = this.gameObject; //許可ダイアログ表示用ゲームオブジェクトを格納
		useBtnMesOK.functionName  = "QuitApp"; //オブジェクトにアタッチされたスクリプト内で、処理させる関数名
	}

	// ---------------------------------------------------------------
	// 壁紙の上に、終了ダイアログを表示
	// ---------------------------------------------------------------
	public void ExitAppDialogAppc () {
		//壁紙
		GameObject dialogClone = (GameObject)Instantiate(blcakScreenGO);
		// The black screen uses the same parent lookup as the exit dialog.
		dialogClone.transform.parent = SetDialogParent().transform;
		// The offset position and the 1100×1600 scale stretch the black screen into a backdrop.
		dialogClone.transform.localPosition = new Vector3( -200, 100, -1000);
		dialogClone.transform.localScale = new Vector3(1100, 1600, 0);
		dialogClone.name = "ExitDialogGO";
		// The backdrop clone itself takes the button role: DialogDestroyBtn plus two messages
		// added directly to it.
		dialogClone.AddComponent<DialogDestroyBtn>();
		//ダイアログを消す
		UIButtonMessage useBtnMes = dialogClone.AddComponent<UIButtonMessage>();
		// Pressing the backdrop destroys it and also sends ExitAppDialogAppcClose to this object.
		useBtnMes.target		  = dialogClone;/* 削除するオブジェクトのコライダを含んでいるオブジェクトを格納 */
		useBtnMes.functionName    = "DestroyGO";
		//壁紙を消す(AppCのみでの処理)
		UIButtonMessage useBtnMes2 = dialogClone.AddComponent<UIButtonMessage>();
		useBtnMes2.target		  = this.gameObject; //許可ダイアログ表示用ゲームオブジェクトを格納
		useBtnMes2.functionName    = "ExitAppDialogAppcClose";
		
		// AppC views are hidden as soon as the backdrop appears, and again by
		// ExitAppDialogAppcClose when it is pressed.
		AppC.HideAllViews();
	}

	// ---------------------------------------------------------------
	// AppCの表示を閉じる
	// ---------------------------------------------------------------
	public void ExitAppDialogAppcClose () {
		
		AppC.HideAllViews();
	}

	// ---------------------------------------------------------------
	// ネットワークが通信できない場合、ダイアログをだす
	// ---------------------------------------------------------------
	public void NotNetworkConnect  () {

		GameObject dialogClone = (GameObject)Instantiate(dialogNotNetConnect);

		paretGO_gameScene_ = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title");
		dialogClone.transform.parent = paretGO_gameScene_.transform;

		dialogClone.transform.localPosition = new Vector3(0, 0 ,-1000);
		dialogClone.transform.localScale = Vector3.one;
	}

	// ---------------------------------------------------------------
	// チュートリアルのヘルプダイアログ
	// ---------------------------------------------------------------
	public void TutorialDialog(int tutorialNum) {

		//タイトル画面での動作はスキップ
		if(!GameObject.Find("SceneManager")){return;}

		//ゲーム停止
		Time.timeScale = 0f;

		// The callers pass 1 or 2.
		GameObject dialogClone = null;

		// Time.timeScale was set to 0 above, which stops time-scaled play; this method never sets
		// it back.
		if(tutorialNum == 1){
			dialogClone = (GameObject)Instantiate(dialogTutorial1);			
		}else if(tutorialNum == 2){
			dialogClone = (GameObject)Instantiate(dialogTutorial2);
		}

		// Tutorial dialogs hang under the in-game panel, so the game hierarchy must be loaded.
		paretGO_gameScene_ = GameObject.Find("GameRoot/UI Root/Camera/GameSceneClone/Anchor_TopLeft/PanelUI");
		dialogClone.transform.parent = paretGO_gameScene_.transform;

		dialogClone.transform.localPosition = new Vector3(0, 0 ,-1000);
		dialogClone.transform.localScale = Vector3.one;

		GameObject gameCon = GameObject.Find("GameController");
		GameController gameControllerCom = gameCon.GetComponent<GameController>();
	}


	// ---------------------------------------------------------------
	// 通常時に表示するダイアログへの親を返します
	// ---------------------------------------------------------------
	private GameObject SetDialogParent(){
		// The exit dialogs open only in the listed statuses.
		GameObject paretGO_dialog = null;
		
		// GAME and GAME_OVER share the in-game panel. Briefing uses the Anchor_TopLeft_title
		// anchor, and the title, setting and ticket scenes use Anchor_Top_Left.
		if(GameData.currentStatus == GameData.gameStatus.GAME || GameData.currentStatus == GameData.gameStatus.GAME_OVER  ){
			paretGO_dialog = GameObject.Find("GameRoot/UI Root/Camera/GameSceneClone/Anchor_TopLeft/PanelUI");			
		}else if(GameData.currentStatus == GameData.gameStatus.TITLE){			
			paretGO_dialog = GameObject.Find("TitleRoot/UI Root/Camera/TitleScene/Anchor_Top_Left");
		}else if(GameData.currentStatus == GameData.gameStatus.BRIEFING){
			paretGO_dialog = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title");
		}else if(GameData.currentStatus == GameData.gameStatus.SETTING){
			paretGO_dialog = GameObject.Find("TitleRoot/UI Root/Camera/SettingScene/Anchor_Top_Left");
		}else if(GameData.currentStatus == GameData.gameStatus.TICKET_PURCHASE){
			paretGO_dialog = GameObject.Find("TitleRoot/UI Root/Camera/TicketScene/Anchor_Top_Left");
		}

		return paretGO_dialog;
	}


	// ---------------------------------------------------------------
	// ボタンプレファブを返します
	// ---------------------------------------------------------------
	public GameObject GetBtnAppCWall(){
		// Returns the prefab reference without instantiating it.
		return BtnAppCWallGO;
	}


	// ---------------------------------------------------------------
	// ブラック壁のプレファブを返します
	// ---------------------------------------------------------------
	public GameObject GetBlcakScreenGO(){
		return blcakScreenGO;
	}


	// ---------------------------------------------------------------
	// チケット購入可能に関してのダイアログを表示
	// ---------------------------------------------------------------
	public void DspPurTicketDialogAD(){
		// These take no arguments, so each can be named as a message function on its own. They map
		// to num 0 for the ad dialog and 1 to 4 for the 5, 12, 20 and 30 ticket dialogs.
		DspPurchaseDialog(0);
	}
	public void DspPurTicketDialog5(){
		DspPurchaseDialog(1);
	}
	public void DspPurTicketDialog12(){
		DspPurchaseDialog(2);
	}
	public void DspPurTicketDialog20(){
		DspPurchaseDialog(3);
	}
	public void DspPurTicketDialog30(){
		DspPurchaseDialog(4);
	}

	// ---------------------------------------------------------------
	// チケット購入可能に関しての前ふりのダイアログを表示
	// ---------------------------------------------------------------
	private void DspPurchaseDialog(int num) {

		GameObject dialogClone = (GameObject)Instantiate(dialogPurchaseTicketGO);
		
		// The ad version (num 0) opens in the briefing scene; the ticket versions open in the
		// ticket scene.
		if(num == 0){
			dialogClone.transform.parent = GameObject.Find("TitleRoot/UI Root/Camera/BriefingScene/Anchor_TopLeft_title").transform;
		}else{
			dialogClone.transform.parent = GameObject.Find("TitleRoot/UI Root/Camera/TicketScene/Anchor_Top_Left").transform;
			
		}
		
		dialogClone.transform.localPosition = new Vector3(0,0,-300);		
		
		dialogClone.transform.localScale = Vector3.one;

		Debug.Log(dialogClone.transform.FindChild("dialogRoot/txtImgNotTicketRoot/txtImgPurTicket"));
		// Only the text sprite changes between variants; the rest of the prefab is shared.
		UISprite changeSpr = dialogClone.transform.FindChild("dialogRoot/txtImgNotTicketRoot/txtImgPurTicket").GetComponent<UISprite>();

		// A num outside 0 to 4 falls to default and keeps this ad sprite.
		string setSprName = "txtJaPurchaseAD";

		switch(num){
		case 0:
			setSprName = "txtJaPurchaseAD";
			break;
		case 1:
			setSprName = "txtJaPurchaseTicket5";
			break;
		case 2:
			setSprName = "txtJaPurchaseTicket12";
			break;
		case 3:
			setSprName = "txtJaPurchaseTicket20";
			break;
		case 4:
			setSprName = "txtJaPurchaseTicket30";
			break;
		default:
			break;
		}

		changeSpr.spriteName = setSprName;

	}

}
