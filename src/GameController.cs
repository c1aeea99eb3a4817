/*
 * Runs one play session in a Unity scene. Start finds either the real managers or the dummy ones,
 * records the party's base positions and calls GameStartInit. GameStartInit clears what an earlier
 * run left, resets the shared static counters, spawns the players and mates, starts the music and
 * goal meter, clones the stage and picks a background. Each frame Update advances a scroll
 * distance that moves the background and the dead-enemy layer. Damage, pause, tutorial steps,
 * feever (a tween down, a feever stage and faster scroll, then a tween back that asks for the next
 * wave) and game over come from outside calls, and public statics carry state that other objects
 * read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameController : Singleton<GameController> {


	/// <summary>
	/// Shown distance: the absolute floor of distance times 0.06, capped at 9999999. For example,
	/// distance 5000 shows as 300.
	/// </summary>
	public static float escapeDistanceDsp;
	/// <summary>
	/// Grows each unscrolled frame by smoothDeltaTime times BG_SCROLL_SPEED times
	/// feeverBGScrollSpeed, and is reset to 0 by Start and GameStartInit.
	/// </summary>
	public static float distance;
	/// <summary>
	/// Grows by the same amount as distance, but Update sets it back to 0 once the dead-enemy layer
	/// is above y 2000 and empty.
	/// </summary>
	public static float deadBGdistance;
	public static int rescueCnt;
	public static int killEnemyCnt;
	/// <summary>
	/// Copied from DataManager.lifeVal at the start of each run; each PlayerDamageFunc call takes
	/// one off, and at zero or below the game ends.
	/// </summary>
	public static int lifeVal;
	public int _comboVal;
	/// <summary>
	/// Coins caught this run; GameOverFun copies them to inGameCoinVal and saves them through
	/// DataManager.
	/// </summary>
	public static int capCoinCnt;
	/// <summary>
	/// Raised by UpdateScore and capped at 9999999.
	/// </summary>
	public static int inGameScoreVal;
	public static int inGameCoinVal;
	/// <summary>
	/// Cycles 0 to 3: GameOverFun adds one and wraps 4 back to 0. Start clears it, GameStartInit
	/// does not.
	/// </summary>
	public static int gOverCnt;
	/// <summary>
	/// Set by InitSetSacale; FinishFeever divides the party's default y by it.
	/// </summary>
	public static float nowStageScale;
	public static float nowStagePosition;
	/// <summary>
	/// Multiplier GameStartInit applies to Time.timeScale.
	/// </summary>
	public static float myTimeScaleSpeed = 1f;
		
	public static ScalingObject myScalingObject;
	public static GameObject playerArrGO;
	public static GameObject PanelCharacters;
	
	/// <summary>
	/// Captured once in Start. GameStartInit restores it, and FinishFeever's return tween aims at
	/// its y.
	/// </summary>
	private Vector2 defaultPlayerArrGOPos;
	private Vector2 brforeFeeverPlayerArrGOPos;

	[SerializeField]public Transform BG_panel;
	[SerializeField]public Transform bgTreeParent_;
	public static Transform  DeadEnemyGO;
	[SerializeField]private Transform UI_panel;

	public static UIRoot uiRoot;

	/// <summary>
	/// Only index 0 is read, as the scale for every run.
	/// </summary>
	[SerializeField]private float[] stageScales;//ステージスケール

	/// <summary>
	/// Indexed by soundManagerComp_.roundNum in GenGameStageClone.
	/// </summary>
	public GameObject[] stages;
	[SerializeField]private GameObject gameSceneGO;
	/// <summary>
	/// True from StartFeever until FinishTwnFeever or the next GameStartInit; while it is true,
	/// StartFeever returns at once.
	/// </summary>
	public static bool isFeever;
	public static float feeverRemainTime;
	public GameObject[] feeverStages;
	/// <summary>
	/// Created by StartTwnFeever and destroyed by the next GameStartInit.
	/// </summary>
	private GameObject feeverStage_;
	public static float feeverPt;
	public int feeverMaxPt;


	[SerializeField]private GameObject feeverMater_;
	/// <summary>
	/// 1 normally and 5 during feever; it multiplies the scroll in Update.
	/// </summary>
	[SerializeField]private float feeverBGScrollSpeed = 1f;

	private GameStage stage_;
	private bool isGameOver = false;
	public static bool isPause = false;
	/// <summary>
	/// Time scale saved when GamePause pauses and restored when it resumes.
	/// </summary>
	private float oldTimeScale_;
	private float goWaitDeltaTime_;

	private GameObject dataManagerGO_;
	private GameObject sceneManagerGO_;
	private GameObject soundManagerGO_;
	/// <summary>
	/// Start overwrites it by checking whether a "SceneManager" object exists, so the Inspector
	/// value does not last past Start.
	/// </summary>
	public bool isAutoDebugMode;//EDITOR中DEBUG動作（Editorのみのフラグ）

	/// <summary>
	/// Outside debug mode, each GameStartInit replaces it with DataManager.isDesbugMode.
	/// </summary>
	[SerializeField]private bool isOptionDebug = false;//Androidのオプションに　デバッグ（Androidのみフラグ）

	[SerializeField]private int BG_SCROLL_SPEED;
	/// <summary>
	/// If true when GameStartInit runs, SetEffectMagnetPlayer attaches the magnet effect to
	/// nowPlayer.
	/// </summary>
	public bool isMagnet;//名前惹きつけあり、なしON、OFF
	public float debugMagnetTime;//磁石の効果時間
	private float magnetDeltaTime_ = 0f;



	private float fpsDeltaTime_ = 0f;
	/// <summary>
	/// Frames counted in the current second; Update resets it to 0 once a second has passed, so it
	/// holds a partial count.
	/// </summary>
	public static int fpsCount = 0;


	public List<GameObject> playerList;
	/// <summary>
	/// The first Player child of playerArrGO in hierarchy order, chosen by CheckNowYoungPlayer.
	/// </summary>
	public static GameObject nowPlayer;//一番先頭のプレイヤー

	public float waveTimeScaleMax ;

	public int debugMaxMateVal;//デバッグ中、撃退人数

	private GameObject effectMagnetPlayer_;//磁石マグネット

	public bool isWaveTimeMode;
	private SoundManager soundManagerComp_;
	/// <summary>
	/// Local positions of the MatePosArr children, recorded in Start. GameStartInit indexes it by
	/// the current child count, so that count must not grow past the one recorded here.
	/// </summary>
	private Vector3[] mateBasePosV3;
	private string bgNameStr_;
	private GameObject bgTreeGO_;
	/// <summary>
	/// Background images whose local y values BgRandomChange records in bgImgBasePosYArr_.
	/// </summary>
	[SerializeField]private Transform[] bgImgTnsArr_;
	private float[] bgImgBasePosYArr_;



	void Awake(){
		// Runs the Singleton base Awake before setting the status.
		base.Awake();
		GameData.currentStatus = GameData.gameStatus.GAME;//初期化
	}	




	// Use this for initialization
	void Start () {

		GameData.currentStatus = GameData.gameStatus.GAME;//初期化


		// With no "SceneManager" object, as when the game scene is opened on its own, the
		// controller runs in auto debug mode.
		if(GameObject.Find("SceneManager") == null){
			isAutoDebugMode = true;
		}else{
			isAutoDebugMode = false;
		}

		if(isAutoDebugMode){//EDITOR中の動作
			dataManagerGO_ = GameObject.Find("dummyDataManager");
			sceneManagerGO_ = GameObject.Find("dummySceneManager");
			soundManagerGO_ = GameObject.Find("dummySoundManager");
			GameData.currentStatus = GameData.gameStatus.GAME;//初期化
		}else{//ビルドされた後の動作
			
			// In a build the dummy managers are removed and the real managers are used instead.
			Destroy(GameObject.Find("dummyDataManager"));
			Destroy(GameObject.Find("dummySoundManager"));
			Destroy(GameObject.Find("dummySceneManager"));
			Destroy(GameObject.Find("dummySoundManager"));
			
			dataManagerGO_ = GameObject.Find("DataManager");
			sceneManagerGO_ = GameObject.Find("SceneManager");
			soundManagerGO_ = GameObject.Find("SoundManager");
		}



		// Cached for GenGameStageClone and PlayerDamageFunc.
		soundManagerComp_ = soundManagerGO_.GetComponent<SoundManager>();
		isTutorial_ = false;

		GameObject myUIRootGO = GameObject.Find("UI Root");
		uiRoot = myUIRootGO.GetComponent<UIRoot>();
		Debug.Log("uiRoot.manualHeight : "+uiRoot.manualHeight);


		// Renamed to GameSceneClone before the lookups below, because every later path lookup
		// starts with that name.
		gameSceneGO = GameObject.Find("GameScene");
		gameSceneGO.name = "GameSceneClone";
		distance = 0;
		deadBGdistance = 0;
		isPause = false;
		lifeVal = DataManager.lifeVal;
		killEnemyCnt = 0;
		feeverPt = 0;
		gOverCnt = 0;
		
		playerArrGO = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO");
		PanelCharacters = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters");
		
		
		defaultPlayerArrGOPos = new Vector2(playerArrGO.transform.localPosition.x,playerArrGO.transform.localPosition.y);
		Transform matePosArrTf = playerArrGO.transform.FindChild("MatePosArr").transform;	
		int childCnt = matePosArrTf.childCount;//子要素数を取得
		mateBasePosV3 = new Vector3[childCnt];
		// Saves each mate slot's start position so GameStartInit can put it back on later runs.
		for (int idx = 0; idx < childCnt; idx++) {
			mateBasePosV3[idx] = matePosArrTf.GetChild(idx).localPosition;
		}
		
		
		// Needs playerArrGO, mateBasePosV3 and the manager objects set above.
		GameStartInit();
		
	}//start

	public SoundManager GetSouneManagerComp(){
		return this.soundManagerComp_;
	}



	
	//背景ランダムチェンジ
	private void BgRandomChange(){
		// Range with int bounds excludes the top value, so this gives 0 to 299: 201–299 gives
		// graveyard, 101–200 märchen and 0–100 street.
		int randomNum = UnityEngine.Random.Range(0,300);

		int playNum = PlayerPrefs.GetInt("totalPlayCnt",0);
		EasyAnalytics.Instance.sendEventWith("game", "play", "play", playNum);
		// The count is read before it is incremented, so stored counts 0 to 3 (the first four
		// runs) force the graveyard background.
		if(playNum <=3){
			randomNum = 300;
		}
		 PlayerPrefs.SetInt("totalPlayCnt", playNum+1);

		// Removes the previous tree so that only one exists; the rename below lets the next call
		// find it.
		Transform oldbg = bgTreeParent_.FindChild("bgTreeGO");
		if(oldbg != null){
			Destroy(oldbg.gameObject);
		}
		if(randomNum>200){
			bgNameStr_ = "bg_graveyard";
			bgTreeGO_ = Instantiate(PrefabHolder.GetBGTree1()) as GameObject;
		}else if (randomNum>100){
			bgNameStr_ = "bg_maerchen";
			bgTreeGO_ = Instantiate(PrefabHolder.GetBGTree2()) as GameObject;
		}else{
			bgNameStr_ = "bg_Street";
			bgTreeGO_ = Instantiate(PrefabHolder.GetBGTree3()) as GameObject;
		}
		bgTreeGO_.name = "bgTreeGO";
		
		int bgChildCnt = BG_panel.childCount;//子要素数を取得
		// Every child of BG_panel must have a UISprite, because each one gets the chosen sprite
		// name.
		for (int idx = 0; idx < bgChildCnt; idx++) {
			BG_panel.GetChild(idx).GetComponent<UISprite>().spriteName = bgNameStr_;
		}

		bgImgBasePosYArr_ = new float[bgImgTnsArr_.Length];
		for (int fldx = 0; fldx < bgImgBasePosYArr_.Length; fldx++) {//背景画像YPOSITIONバックアップ
			bgImgBasePosYArr_[fldx] = bgImgTnsArr_[fldx].localPosition.y;
		}

		bgTreeGO_.SetActive(true);
		// Parented first, then reset to local origin and unit scale, so the tree sits at
		// bgTreeParent_'s origin.
		bgTreeGO_.transform.parent = bgTreeParent_;
		bgTreeGO_.transform.localPosition = Vector3.zero;
		bgTreeGO_.transform.localScale = Vector3.one;

	}//BgRandomChange	


	// Update is called once per frame
	void Update () {

		// During the tutorial nothing is done, so neither the FPS count nor the scroll advances.
		if(isTutorial_){
			return;
		}

		//☆☆☆☆FPS表示ロジック
		fpsDeltaTime_ += Time.deltaTime;//最後のフレーム以降の時間を秒単位で取得
		fpsCount ++;
		if(fpsDeltaTime_ >= 1.0 ){
			fpsDeltaTime_ = 0;
			fpsCount = 0;
		}


		// After game over the FPS count still runs, but scrolling stops.
		if(GameData.currentStatus == GameData.gameStatus.GAME_OVER){
			return;
		}

		escapeDistanceDsp = Mathf.Abs(Mathf.Floor((distance * 0.060f )));
		if(escapeDistanceDsp > 9999999f){
			escapeDistanceDsp = 9999999f;
		}

		distance += Time.smoothDeltaTime * BG_SCROLL_SPEED * feeverBGScrollSpeed; 
		deadBGdistance += Time.smoothDeltaTime * BG_SCROLL_SPEED * feeverBGScrollSpeed; 
		
		if(BG_panel == null){
			return;
		}

		// The y position wraps every 1060 units: for example, distance 2500 puts the background at
		// 380. Z stays fixed at 1000.
		BG_panel.transform.localPosition = new Vector3(BG_panel.transform.localPosition.x, distance % 1060, 1000);
		
		if(DeadEnemyGO == null){
			return;
		}
		DeadEnemyGO.transform.localPosition = new Vector3(DeadEnemyGO.transform.localPosition.x, deadBGdistance,DeadEnemyGO.transform.localPosition.z);
		
		
		// While dead enemies remain, the layer keeps moving; once it is empty and above 2000, the
		// layer and its counter return to 0 together.
		if(DeadEnemyGO.transform.localPosition.y >2000 && DeadEnemyGO.childCount == 0){
			CSTransform.SetY(DeadEnemyGO, 0);
			deadBGdistance = 0;
		}

	}//update


	//初を設定
	private void InitSetSacale(float scaleFlaot){
		Transform mypanel = myScalingObject.transform.parent;
		// The offset is px*(s−1) for parent x px and scale s. For example, px 360 at scale 0.8
		// gives −72, which nowStagePosition also stores.
		CSTransform.SetX(myScalingObject.transform, -mypanel.localPosition.x + (mypanel.localPosition.x * scaleFlaot));
		myScalingObject.transform.localScale = new Vector3(scaleFlaot,scaleFlaot,scaleFlaot);
		myScalingObject.SendMessage("SetNowScale",scaleFlaot);
		myScalingObject.SendMessage("SetNowPosition",scaleFlaot);

		nowStageScale = scaleFlaot;
		nowStagePosition = -mypanel.localPosition.x + (mypanel.localPosition.x * nowStageScale);


		// The party gets the same scale through its InitScaling message.
		playerArrGO.SendMessage("InitScaling", scaleFlaot);
		
	}//InitSetSacale

	
	//ゲーム再起動する為の敵や、兵士ヲ削除
	public void GameRefreshDestroy(){
		GameObject tmpGO = GameObject.Find("GameSceneClone/Anchor_TopLeft");
		// DestroyGOCheck removes only tagged effects, enemies and player objects, and leaves the
		// scene frame in place.
		DestroyGOCheck(tmpGO);
	}//GameRefreshDestroy
		
	//ゲーム　考課初期化
	public void GameStartInit(){

		// Clears the input blocker that PlayerDamageFunc turns on at death.
		uiBlockCollider_.SetActive(false);

		Time.timeScale = 1;

		isTutorial_ = false;
		// In the built game the tutorial runs if either tutorial 1 or tutorial 2 is not yet done;
		// auto debug mode never runs it.
		if(!isAutoDebugMode){
			DataManager dataManagerComp_ = dataManagerGO_.GetComponent<DataManager>();
			if(dataManagerComp_.GetTutorialState(1) == 0
			|| dataManagerComp_.GetTutorialState(2) == 0){
				isTutorial_ = true;
				tutorialNum_ = 0;
			}
		}

		inGameScoreVal = 0;

		GameObject tmpGo = GameObject.Find("GameSceneClone/Anchor_TopLeft");

		DestroyGOCheck(tmpGo);


		GameObject sceneManagerGO = GameObject.Find("SceneManager");
		if(sceneManagerGO != null){
			// Gives the SceneManager, if there is one, the current GameRoot.
			sceneManagerGO.GetComponent<SceneManager>().gameRootGO = GameObject.Find("GameRoot");
		}

		
		ComboManager comboGo = GetComponent<ComboManager>();
		comboGo.ResetCombo();
		
		
		playerArrGO.transform.localPosition = new Vector3(defaultPlayerArrGOPos.x,defaultPlayerArrGOPos.y, 0);
		
		
		GameObject waveCloneGO = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/WaveClone");
		if(waveCloneGO != null){
			Destroy(waveCloneGO);
		}

		// A feever left by pause and MENU goes with the old run: its stage, the coins its magnet
		// drew out (their links end with them) and the party's slide.
		if(feeverStage_ != null){
			Destroy(feeverStage_);
		}
		foreach (PositionCopy feeverCoin in PanelCharacters.GetComponentsInChildren<PositionCopy>()) {
			Destroy(feeverCoin.gameObject);
		}
		// Removing the tween stops a leftover feever tween from calling StartTwnFeever or
		// FinishTwnFeever during the new run.
		TweenPosition feeverTw = playerArrGO.GetComponent<TweenPosition>();
		if(feeverTw != null){
			feeverTw.enabled = false;
			Destroy(feeverTw);
		}
		
		GameObject deadEnemyGO = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/DeadEnemyGO");
		// DeadEnemyGO must exist here, since it is used without a null check.
		if(deadEnemyGO.transform.childCount != 0){
			foreach (Transform t in deadEnemyGO.transform) {
				Destroy(t.gameObject);
			}		
		}

		
		GameObject stageTitleGO = GameObject.Find("StageTitle");
		if(stageTitleGO !=null){
			Destroy(stageTitleGO);
		}

		distance = 0;
		deadBGdistance = 0;
		isPause = false;
		lifeVal = DataManager.lifeVal;
		killEnemyCnt = 0;
		capCoinCnt = 0;
		// The run starts out of feever, as FinishTwnFeever leaves it.
		isFeever = false;
		feeverPt = 0;
		feeverBGScrollSpeed = 1;
	
		
		// Applies myTimeScaleSpeed on top of the 1 set earlier.
		Time.timeScale = 1 * myTimeScaleSpeed;
		// Cached references are looked up again on every run.
		UI_panel = GameObject.Find("GameSceneClone/Anchor_TopLeft/PanelUI").transform;
		BG_panel = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelBG").transform;
		DeadEnemyGO = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/DeadEnemyGO").transform;
		
		myScalingObject = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject").GetComponent<ScalingObject>();
		myScalingObject.transform.localScale = new Vector3(stageScales[0],stageScales[0],stageScales[0]);
		
		//プレイヤーと敵の削除処理
		for (int tfIdx = 0; tfIdx < playerArrGO.transform.childCount; tfIdx++) {
			Transform playerTf = playerArrGO.transform.GetChild(tfIdx);
			if (playerTf.name == "PlayerArea") {
				continue;
			}
			if (playerTf.tag == "Player" || playerTf.tag == "Enemy") {
				Destroy(playerTf.gameObject);
				// Destroy waits for the end of the frame; untagged, CheckNowYoungPlayer skips it.
				playerTf.tag = "Untagged";
			}
		}//for
		
		
		Transform matePosArrTf = playerArrGO.transform.FindChild("MatePosArr").transform;
		Debug.Log(matePosArrTf.childCount);
		
		int childCnt = matePosArrTf.childCount;//子要素数を取得
		Debug.Log("mateBasePosV3.Length : "+mateBasePosV3.Length);
		// Puts each mate slot back at its recorded position and removes any Sphere child left in
		// it.
		for (int lastidx = 0; lastidx < childCnt; lastidx++) {
			matePosArrTf.GetChild(lastidx).localPosition = mateBasePosV3[lastidx];//NULLエラー対策
			if (matePosArrTf.GetChild(lastidx).FindChild("Sphere") != null) {
				GameObject.Destroy(matePosArrTf.GetChild(lastidx).FindChild("Sphere").gameObject);
			}
		}
		

		//オープニングでPlayerオブジェクトを生成
		gameObject.GetComponent<OpeningSetPlayers>().opSetPlayer();

		//仲間の取得数を取得バランス（最大限）の数だけ作成 最後に子物を再設定
		int maxMateVal = DataManager.maxMateVal;
		if(isAutoDebugMode){
			maxMateVal = debugMaxMateVal;
		}
		// Spawns one mate per index, using debugMaxMateVal in auto debug mode and
		// DataManager.maxMateVal otherwise.
		for (int tmpIdx = 0; tmpIdx< maxMateVal; tmpIdx++){
			gameObject.GetComponent<OpeningSetPlayers>().SetStartMate(tmpIdx);
		}
		
		//☆☆☆☆フォーメーション展開の為　子物を再設定☆☆☆
		for (int tfIdx = 0; tfIdx < playerArrGO.transform.childCount; tfIdx++) {
			Transform playerTf = playerArrGO.transform.GetChild(tfIdx);
			
			// Any child whose name contains "Player" is tagged Player again, PlayerArea included;
			// CheckNowYoungPlayer leaves PlayerArea out by name.
			if (playerTf.name.IndexOf("Player") != -1) {
				playerTf.tag = "Player";
			}
		}
		
		
		// The SoundManager gets its mode and scaling object before Init.
		soundManagerGO_.GetComponent<SoundManager>().SetIsisWaveTimeMode(isWaveTimeMode);
		soundManagerGO_.GetComponent<SoundManager>().SetScalingGO(myScalingObject);
		soundManagerGO_.GetComponent<SoundManager>().Init();

		Debug.Log("-----------------isTutorial_ : "+isTutorial_);
		// In the tutorial the music stops and the game pauses; the goal meter is set up later by
		// the last step of TutorialDsp. Otherwise the goal meter's length is the game BGM clip
		// length.
		if(isTutorial_){
			SoundManager.StopBGMGame();
			isPause = true;

		}else{
			SoundManager.PlayBGMGame(1);

			isPause = false;
			Transform myMeterTf = UI_panel.FindChild("MeterGoal");
			myMeterTf.GetComponent<UIGoalMeater>().SetGoalTimeSec(soundManagerGO_.GetComponent<SoundManager>().GetAudioBGMClipLength());
			myMeterTf.GetComponent<UIGoalMeater>().Init();
		}
		
		distance = 0;

		dataManagerGO_.SendMessage("InitData");
		
		// The stage clone, scaling, player list, magnet effect and background follow in this
		// order. The magnet effect needs the nowPlayer that CheckNowYoungPlayer sets just before
		// it.
		GenGameStageClone();
		

		InitSetSacale(stageScales[0]);
		
		if(!isAutoDebugMode){
			isOptionDebug = DataManager.isDesbugMode;
		}
			
		CheckNowYoungPlayer();

		SetEffectMagnetPlayer();

		BgRandomChange();



	}//gameStartInit

	public void GenGameStageClone(){
		// The stage prefab is chosen by the SoundManager's roundNum. The clone is named
		// GameStageClone so that FinishTwnFeever can find it by name.
		GameObject stageObj = stages[soundManagerComp_.roundNum];
		GameObject cloneStage = (GameObject)Instantiate(stageObj);
		cloneStage.name = "GameStageClone";
		stage_ = cloneStage.GetComponent<GameStage>();
		stage_.Init();
	}//GenGameStageClone

	public void UpdateScore(int myPt){
		inGameScoreVal += myPt;
		// Caps the total; for example, 9999990 plus 20 gives 9999999.
		if(inGameScoreVal > 9999999){
			inGameScoreVal = 9999999;
		}
	}

	public void TutorialDsp(){
		SoundManager.StopBGMGame();
		isPause = true;
		DataManager dataManagerComp_ = dataManagerGO_.GetComponent<DataManager>();
		SetDialogGO setDialogComp_ = sceneManagerGO_.GetComponent<SetDialogGO>();
		// tutorialNum_ works as a step counter. Each call moves it on one step, and a step whose
		// tutorial is already done calls this method again at once. For example, with tutorial 1
		// done and tutorial 2 not, the first call goes to step 1, then to step 2, and shows dialog
		// 2; the next call resumes play.
		if(tutorialNum_ == 0){
			tutorialNum_ ++;
			if(dataManagerComp_.GetTutorialState(1) == 0){
				setDialogComp_.TutorialDialog(1);
			}else{
				TutorialDsp();
			}
		}else if(tutorialNum_ == 1){
			tutorialNum_ ++;
			if(dataManagerComp_.GetTutorialState(2) == 0){
				setDialogComp_.TutorialDialog(2);
			}else{
				TutorialDsp();
			}
		}else{
			Time.timeScale = 1;
			isTutorial_ = false;
			isPause = false;
			SoundManager.PlayBGMGame(1);
			Transform myMeterTf = UI_panel.FindChild("MeterGoal");
			myMeterTf.GetComponent<UIGoalMeater>().SetGoalTimeSec(soundManagerGO_.GetComponent<SoundManager>().GetAudioBGMClipLength());
			myMeterTf.GetComponent<UIGoalMeater>().Init();
		}
	}//TutorialDsp
	
	
	public void GameOverFun(){
		uiBlockCollider_.SetActive(false);

		EasyAnalytics.Instance.sendView("/result");


		gOverCnt ++;
		// Counts 1, 2, 3, then wraps to 0 on the fourth game over.
		if(gOverCnt >=4){
			gOverCnt = 0;
		}

		inGameCoinVal = capCoinCnt;
		dataManagerGO_.GetComponent<DataManager>().SaveAndAddCoinVal(capCoinCnt);
		
		GameData.currentStatus = GameData.gameStatus.GAME_OVER;//開始
		Transform uiPanelTf = GameObject.Find("GameSceneClone/Anchor_TopLeft/PanelUI").transform;
		// The result board goes under PanelUI at z −100, in front of the play field.
		Transform resultBoardTf = uiPanelTf.InstantiateInParent(PrefabHolder.GetResultBoard());
		
		resultBoardTf.name = "ResultBoard";
		resultBoardTf.parent =  uiPanelTf;
		resultBoardTf.localPosition = new Vector3(0,0,-100);
		
		Debug.Log("----resultBoard_ : "+resultBoardTf+" : "+uiPanelTf);
		GameObject sceneManagerGO = GameObject.Find("SceneManager");
		if(sceneManagerGO != null){
			sceneManagerGO.GetComponent<SceneManager>().AdDspGameOver();
		}
	}//GameOverFun
	
	//--------------------------------------
	//_goが持っている子要素を再起呼び出しで削除
	//--------------------------------------
	private void DestroyGOCheck(GameObject _go){
		
		if(_go == null){
			return;
		}
		// A childless object is destroyed only if it is tagged Effect or Enemy. A parent is
		// destroyed whole if it is tagged Effect or Enemy, or if it is a Player-tagged object with
		// "Player" in its name other than PlayerArrGO and PlayerArea. Any other parent is searched
		// child by child. Destroy is deferred to the end of the frame, so the child indices stay
		// valid during the loop.
		if(_go.transform.childCount == 0){
			if(_go.transform.tag == "Effect" ){
				Destroy(_go);
			}else if(_go.transform.tag == "Enemy"){
				Destroy(_go);
			}			
		}else{
			if(_go.transform.tag == "Effect" ){
				Destroy(_go);
			}else if(_go.transform.tag == "Enemy"){
				Destroy(_go);				
			}else if(_go.transform.tag == "Player" 
			         && _go.transform.name.IndexOf("Player") != -1 
			         && _go.transform.name != "PlayerArrGO" 
			         && _go.transform.name != "PlayerArea"
			         ){
				Destroy(_go);
			}else{
				for(int id = 0; id < _go.transform.childCount; id ++){
					DestroyGOCheck(_go.transform.GetChild(id).gameObject);
				}
			}
		}

	}//DestroyGOCheck


	public void GamePause(){
		isPause = !isPause;
		// The current time scale is saved before it is set to 0, so resuming brings back the scale
		// that was in use, such as myTimeScaleSpeed.
		if(isPause){
			EasyAnalytics.Instance.sendView("/pause");

			oldTimeScale_ = Time.timeScale;
			Time.timeScale = 0;
			
			SoundManager.PauseBGMGame();
			myScalingObject.SendMessage("ScalePause", false);
		}else{
			Time.timeScale = oldTimeScale_;
			SoundManager.ResumeBGMGame();
			myScalingObject.SendMessage("ScalePause", true);
		}
	}//GamePause


	/// <summary>
	/// While true, Update does nothing; TutorialDsp's last step clears it.
	/// </summary>
	private bool isTutorial_;

	private int tutorialNum_;

	[SerializeField]private GameObject uiBlockCollider_;

	public void PlayerDamageFunc(){
		Debug.Log("----lifeVal : "+lifeVal);
		// Any call made while lifeVal is already zero or below runs the game-over branch again.
		lifeVal -= 1;
		if(lifeVal <=0){
			uiBlockCollider_.SetActive(true);
			Debug.Log("----GameOverFun()  ");
			// Setting GAME_OVER stops Update's scrolling at once. The banner stays for 2 seconds,
			// and GameOverFun runs 1.5 seconds later in scaled time.
			GameData.currentStatus = GameData.gameStatus.GAME_OVER;
			
			Transform uiPanelTf = GameObject.Find("GameSceneClone/Anchor_TopLeft/PanelUI").transform;
			GameObject myGameOverGO = Instantiate(PrefabHolder.GetGameOverGO()) as GameObject;
			myGameOverGO.transform.parent = uiPanelTf;
			myGameOverGO.SetActive(true);
			myGameOverGO.transform.localPosition = new Vector3(360,-630,-100);
			myGameOverGO.transform.localScale = Vector3.one;
			soundManagerComp_.GameOver();
			
			Destroy(myGameOverGO, 2f);
			
			myScalingObject.GetComponent<ScalingObject>().ScalePause(false);
			Invoke("GameOverFun",1.5f);	
		}
	}//PlayerDamageFunc

	/// <summary>
	/// Each of these three methods only sets GameData.currentWeapon.
	/// </summary>
	private void ChangeWeaponBomb(){
		Debug.Log("ChangeWeaponBomb");
		GameData.currentWeapon = GameData.weapons.BOMB;
	}//ChangeWeaponBomb

	private void ChangeWeaponSword(){
		Debug.Log("ChangeWeaponSword");
		GameData.currentWeapon = GameData.weapons.SWORD;
	}//ChangeWeaponSword

	private void ChangeWeaponFlameRadiationMachine(){
		Debug.Log("ChangeWeaponFlameRadiationMachine");
		GameData.currentWeapon = GameData.weapons.FLAMERADIATIONMACHINE;
	}//ChangeWeaponFlameRadiationMachine


	void SetEffectMagnetPlayer(){
		if(GetIsMagnet()){
			effectMagnetPlayer_ = Instantiate(PrefabHolder.GetEffectMagnetPlayer()) as GameObject;
			// Needs nowPlayer to be set, so it must run after CheckNowYoungPlayer.
			effectMagnetPlayer_.transform.parent = nowPlayer.transform;
			effectMagnetPlayer_.transform.localPosition = new Vector3(1,1,1);
			effectMagnetPlayer_.SetActive(true);
		}
	}//SetEffectMagnetPlayer

	public void ReStartBtn(){
		
		GameObject gameRootGO = GameObject.Find("GameRoot");
		// Auto debug mode turns GameRoot off and on again and reinitializes here; otherwise the
		// SceneManager gets GameRoot and a BriefingStart message.
		if(isAutoDebugMode){
			gameRootGO.SetActive(false);		
			gameRootGO.SetActive(true);		
			GameStartInit();
		}else{
			GameObject sceneManagerGO = GameObject.Find("SceneManager");
			if(sceneManagerGO != null){
				sceneManagerGO.GetComponent<SceneManager>().gameRootGO = GameObject.Find("GameRoot");
			}
			sceneManagerGO.SendMessage("BriefingStart");

		}


	}//ReStartBtn
	
	//--------------------------------
	//一定数敵を倒すとフィーバー開始
	//--------------------------------
	
	public void StartFeever(){
		Debug.Log("----------------- Feever ---------------------");
		if(isFeever == true){
			return;
		}
		SoundManager.StopBGMGame();
		SoundManager.PlayFeeverBGMGame();
		// The party tweens from where it is down to y −300 over 1 second; the tween then calls
		// StartTwnFeever on this object.
		TweenPosition ptw = playerArrGO.AddComponent<TweenPosition>();
		ptw.from.x = playerArrGO.transform.localPosition.x;
		ptw.from.y = playerArrGO.transform.localPosition.y;
		ptw.to.x = playerArrGO.transform.localPosition.x;
		ptw.method = UITweener.Method.EaseIn;
		ptw.eventReceiver = this.gameObject;
		ptw.duration = 1f;
		ptw.to.y = -300f;
		ptw.callWhenFinished ="StartTwnFeever";
		
		
		Transform waveCloneTf = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/WaveClone").transform;
		int childCnt = waveCloneTf.childCount;//子要素数を取得
		List<Transform> feverEnemysTf = new List<Transform>();
		List<Transform> feverBluetsTf = new List<Transform>();

		//気絶反映する敵
		for (int idx = 0; idx < childCnt; idx++) {
			Transform tmpTf = waveCloneTf.GetChild(idx);
			
			if(tmpTf.tag == "Enemy" ){
				feverEnemysTf.Add(tmpTf);
			}else if(tmpTf.tag == "EnemyWeapon" ){
				feverBluetsTf.Add(tmpTf);
			}
		}


		//兵玉を削除
		Transform playerArrTf = playerArrGO.transform;
		childCnt = playerArrGO.transform.childCount;
		for (int idx = 0; idx < childCnt; idx++) {
			Transform tmpTf = playerArrTf.GetChild(idx);
			if(tmpTf.tag == "EnemyWeapon" ){
				feverBluetsTf.Add(tmpTf);
			}
		}


		//敵気絶
		foreach (Transform tfEnemy in feverEnemysTf) {
			Character charcterCmp = tfEnemy.GetComponent<Character>();
			charcterCmp.Shot();
		}


		//玉を削除
		foreach (Transform tfBlet in feverBluetsTf) {
			Destroy(tfBlet.gameObject);
		}



		
		ptw.enabled = true;
		// Set last, so the isFeever guard above only blocks calls made after this one has
		// finished.
		isFeever = true;
	}//StartFeever


	//フィーバータイム開始
	private void StartTwnFeever(){

		TweenPosition ptw = playerArrGO.GetComponent<TweenPosition>();
		ptw.enabled = false;
		Destroy(ptw);

		// Only the first feever stage is used. Its y is the negative of the dead-enemy layer's
		// current y, which offsets that layer's scroll.
		feeverStage_ = Instantiate(feeverStages[0]) as GameObject;
		feeverStage_.transform.parent = PanelCharacters.transform;
		feeverStage_.transform.localPosition = new Vector3(0, -DeadEnemyGO.localPosition.y, 0);
		feeverStage_.transform.localScale = new Vector3(1, 1, 1);

		feeverBGScrollSpeed = 5;




	}//StartTwnFeever


	//フィーバータイム終了
	public void FinishFeever(){

		TweenPosition ptw = playerArrGO.AddComponent<TweenPosition>();
		ptw.from.x = playerArrGO.transform.localPosition.x;
		ptw.from.y = playerArrGO.transform.localPosition.y;
		ptw.to.x = playerArrGO.transform.localPosition.x;
		// Divides by the scale; for example, a default y of −400 at scale 0.8 gives −500.
		ptw.to.y = defaultPlayerArrGOPos.y / nowStageScale;
		ptw.method = UITweener.Method.EaseIn;
		ptw.eventReceiver = this.gameObject;
		ptw.duration = 1f;
		ptw.callWhenFinished ="FinishTwnFeever";
		
		ptw.enabled = true;
		
	}//FinishFeever


	private void FinishTwnFeever(){
		TweenPosition ptw = playerArrGO.GetComponent<TweenPosition>();
		ptw.enabled = false;
		Destroy(ptw);
		
		// Returns the scroll to normal speed, clears the feever state, shows the feever meter
		// again and asks the stage for the next wave.
		feeverBGScrollSpeed = 1;

		isFeever = false;
		feeverPt = 0;
		feeverMater_.SetActive(true);
		GameObject stageGO = GameObject.Find("GameStageClone");
		GameStage gameStageComp = stageGO.GetComponent<GameStage>();
		gameStageComp.SendMessage("NextWave");
	}//FinishTwnFeever



	//誰が持っているか配列の再入
	public void CheckNowYoungPlayer(){

		//playerの一番先頭を取得

		int childCnt = playerArrGO.transform.childCount;//子要素数を取得
		playerList = new List<GameObject>();

		// Keeps Player-tagged children whose names contain "Player", except PlayerArea, in
		// hierarchy order.
		for (int idx = 0; idx < childCnt; idx++) {
			Transform playerArrChildTf = playerArrGO.transform.GetChild(idx);
			if(playerArrChildTf.tag == "Player"  
				&& playerArrChildTf.name.IndexOf("Player") != -1 
				&& playerArrChildTf.name != "PlayerArea"){
				playerList.Add(playerArrChildTf.gameObject);
			}
		}

		// If no child matches, indexing an empty list throws ArgumentOutOfRangeException.
		nowPlayer = playerList[0];
		Debug.Log("-------CheckNowYoungPlayer playerList[0] : "+playerList[0]);

	}//CheckNowYoungPlayer

	public bool GetIsWaveTimeMode(){
		return this.isWaveTimeMode;
	}//
	
	
	
	public static Transform GetUIPanel(){
		// These static accessors read the fields of the Singleton instance.
		return Singleton<GameController>.instance.UI_panel;
	}//GetUIPanel
	
	public static bool GetOpstionDebugGO(){
		return Singleton<GameController>.instance.isOptionDebug;
	}//isOpstionDebugGO
	
	public static bool GetIsMagnet(){
		return Singleton<GameController>.instance.isMagnet;
	}//GetIsMagnet
	public static void SetIsMagnet(bool tmpBool){
		Singleton<GameController>.instance.isMagnet = tmpBool;
	}//SetIsMagnet
	public bool GetIsAutoDebugMode(){
		return isAutoDebugMode;
	}
	
	
	public int ComboVal{
		get { return _comboVal;}
		set { _comboVal = value;}
	}//ComboVal


	//フィーバー値
	public static int GetFeeverMaxPt(){
		return Singleton<GameController>.instance.feeverMaxPt ;
	}//GetFeeverMaxPt
	
	
}//GameController



/// <summary>
/// Global game state that any class can read.
/// </summary>
public class GameData{
	/// <summary>
	/// Looked up by name when GameData's statics are first initialized, so objects named "UI Root"
	/// and "Camera" must exist by then.
	/// </summary>
	public static UIRoot mUIRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
	public static Camera mCamera = GameObject.Find("Camera").GetComponent<Camera>();
	
	/// <summary>
	/// Set to GAME by Awake, Start and the debug branch of Start, and to GAME_OVER at death and in
	/// GameOverFun; Update stops scrolling while it is GAME_OVER.
	/// </summary>
	public static gameStatus currentStatus;
	public static	weapons currentWeapon;
	public enum gameStatus{
		TITLE,GAME,GAME_OVER,BRIEFING,
		TICKET_PURCHASE,SETTING,LOADING
	};
	
	public enum weapons{
		SHOT,BOMB,
		FLAMERADIATIONMACHINE,SWORD
	};
}//GameData
