/*
 * Runs the menu state machine. Entry methods such as BriefingStart or GameStart set
 * GameData.currentStatus, and ChangeScenes then sets panels, analytics views, BGM and ads for that
 * status. Start finds the sound and data managers, using dummy objects when the real ones are
 * missing, and delays plugin setup by 0.1 s. On the first GAME transition, when no GameController
 * exists yet, "GameScene" is loaded additively but held inactive. Update activates it once it is
 * ready. Later GAME transitions reuse the loaded GameRoot. The AdMob banner is created once, and
 * isAdMobSet_ records that so later transitions only hide or show it.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
	[SerializeField] GameObject LoadingGO;
	[SerializeField] GameObject TitleGO;
	public GameObject BriefingGO;
	[SerializeField] GameObject TicketPurchaseGO;
	[SerializeField] GameObject SettingGO;
	[SerializeField] GameObject titleRootGO;
	public GameObject gameRootGO;
	/// <summary>
	/// Handle of the additive "GameScene" load; only read while isLoading is true.
	/// </summary>
	AsyncOperation loadSyncAO;
	/// <summary>
	/// True from the start of the load until Update activates the scene; it also stops a second
	/// load from starting.
	/// </summary>
	bool isLoading;
	/// <summary>
	/// Seconds since the load began, which gives the loading screen a minimum time on display.
	/// </summary>
	float deltaTime_;
	SetDialogGO mySetDialog_;
	[SerializeField] GameObject myDataManagerGO_;
	DataManager myDataManager_;
	GameObject soundManagerGO_;
	SoundManager soundManagerComp_;
	WebViewManager webViewManager_;
	/// <summary>
	/// True once the AdMob banner exists; after that, transitions only hide or show it.
	/// </summary>
	bool isAdMobSet_;
	/// <summary>
	/// Static, and holds the component added in InitAndroidPlugin; it is null until then.
	/// </summary>
	public static ARTPlugin artPlugin;


	void Start()
	{
		soundManagerGO_ = GameObject.Find("SoundManager");
		if( soundManagerGO_ == null ) {
			soundManagerGO_ = GameObject.Find("dummySoundManager");
		}
		soundManagerComp_ = soundManagerGO_.GetComponent<SoundManager>();
		SoundManager.PlayBGMGame ( 0 );
		Debug.Log("soundManagerComp_.IsBGMPlay() : " + soundManagerComp_.IsBGMPlay());

		GameData.currentStatus = GameData.gameStatus.TITLE;

		titleRootGO = GameObject.Find("TitleRoot");
		Debug.Log("titleRootGO : " + titleRootGO );

		mySetDialog_ = GetComponent<SetDialogGO>();

		// Overwrites the serialized value, falling back to "dummyDataManager" when no
		// "DataManager" object exists.
		myDataManagerGO_ = GameObject.Find("DataManager");
		if( myDataManagerGO_ == null ) {
			myDataManagerGO_ = GameObject.Find("dummyDataManager");
		}
		myDataManager_ = myDataManagerGO_.GetComponent<DataManager>();
		myDataManager_.InitData();
		// InitAndroidPlugin runs 0.1 s later; OnApplicationQuit cancels it if it is still pending.
		Invoke( "InitAndroidPlugin", 0.1f );
	}


	void OnApplicationQuit()
	{
		// Cancels any pending Invoke, such as InitAndroidPlugin or LodingOff.
		CancelInvoke();
	}


	/// <summary>
	/// Starts analytics, the web-view ad (skipped when ads are off), an added ARTPlugin component
	/// and AppC.Gamers.
	/// </summary>
	void InitAndroidPlugin( )
	{
		EasyAnalytics.Instance.trackerWithTrackingId("UA-00000000-0");

		webViewManager_ = GetComponent<WebViewManager>();
		webViewStart();

		artPlugin = gameObject.AddComponent<ARTPlugin>();
		artPlugin.Init();

		AppC.Gamers.Start();
	}


	void Update()
	{
		if( isLoading ) {
			Debug.Log("loadSyncAO.progress : " + loadSyncAO.progress);
			deltaTime_ += Time.deltaTime;
			// Both conditions are needed: Unity holds progress at 0.9 while allowSceneActivation
			// is false, and the 0.5 s keeps the loading screen up. A load ready at 0.2 s still
			// waits until deltaTime_ passes 0.5.
			if( deltaTime_ > 0.5f && loadSyncAO.progress >= 0.9f ) {
				GameData.currentStatus = GameData.gameStatus.GAME;
				isLoading = false;
				deltaTime_ = 0;
				loadSyncAO.allowSceneActivation = true;
				// The loading screen goes 0.02 s after activation is allowed, and LodingOff then
				// checks the tutorial.
				Invoke( "LodingOff", 0.02f );
				titleRootGO.SetActive( false );
			}
		
		}
	}


	void LodingOff()
	{
		LoadingGO.SetActive( false );
		CheckTutorial();
	}

	void CheckTutorial()
	{
		// Uses GameObject's implicit bool conversion, so it returns when no "SceneManager" object
		// is found.
		if( GameObject.Find( "SceneManager" ) == false ) {
			return;
		}

		DataManager myDataManager = myDataManagerGO_.GetComponent<DataManager>();
		// The tutorial shows if step 1 or step 2 still has state 0.
		if( myDataManager.GetTutorialState(1) == 0 || myDataManager.GetTutorialState(2) == 0 ) {
			GameObject gameController = GameObject.Find( "GameController" );
			if( gameController != null ) {
				gameController.GetComponent<GameController>().TutorialDsp();
			}
		}
	}

	/// <summary>
	/// Does nothing when ads are off, and fetches WebViewManager itself if called before
	/// InitAndroidPlugin.
	/// </summary>
	public void webViewStart()
	{
		if( DataManager.isAdOff ) return;
		if( webViewManager_ == null ) {
			webViewManager_ = GetComponent<WebViewManager>();
		}
		if( webViewManager_ != null ) {
			webViewManager_.Init();
		}
	}

	/// <summary>
	/// Acts on the status already stored in GameData.currentStatus, so callers set it first; a
	/// status such as LOADING matches no branch.
	/// </summary>
	public void ChangeScenes()
	{
		if( GameData.currentStatus == GameData.gameStatus.TITLE ) {
			EasyAnalytics.Instance.sendView("/title");
			myDataManager_.InitData();
			Time.timeScale = 1.0f;
			if( ! soundManagerComp_.IsBGMPlay() ) {
				SoundManager.PlayBGMGame ( 0 );
			}
			Debug.Log("soundManagerComp_.IsBGMPlay() : " + soundManagerComp_.IsBGMPlay());
			titleRootGO.SetActive(true);
			TitleGO.SetActive(true);
			BriefingGO.SetActive(false);
			TicketPurchaseGO.SetActive(false);
			SettingGO.SetActive(false);
			if( gameRootGO != null ) {
				gameRootGO.SetActive( false );
			}
			// The title screen hides the AdMob banner and uses the web-view ad instead.
			if( ! DataManager.isAdOff ) {
				if( isAdMobSet_ ) {
					AdMobAndroid.hideBanner( true );
				}
				webViewStart();
			}
		}
		else if( GameData.currentStatus == GameData.gameStatus.BRIEFING ) {
			EasyAnalytics.Instance.sendView("/menu");
			Time.timeScale = 1.0f;
			myDataManager_.InitData();
			if( ! DataManager.isAdOff ) {
				// The menu destroys the web view and shows the AdMob banner, creating it on first
				// use.
				if( webViewManager_ != null ) {
					webViewManager_.DestroyWebView();
				}
				if( ! isAdMobSet_ ) {
					AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID_MENU");
					AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.BOTTOM_CENTER);
					isAdMobSet_ = true;
				}
				else {
					AdMobAndroid.hideBanner( false );
				}
			}

			if( ! soundManagerComp_.IsBGMPlay() ) {
				Debug.Log("soundManagerComp_.IsBGMPlay() : " + soundManagerComp_.IsBGMPlay());
				SoundManager.PlayBGMGame ( 0 );
			}
			// When gameRootGO is set, the leftover result board, stage clone and game state are
			// removed and the game root is hidden before the menu shows.
			if( gameRootGO != null ) {
				GameObject resultBoard = GameObject.Find("ResultBoard");
				if( resultBoard != null ) {
					Destroy( resultBoard );
				}
				GameObject stage = GameObject.Find("GameStageClone");
				Destroy( stage );
				GameObject gameController = GameObject.Find("GameController");
				GameController gameControllerC = gameController.GetComponent<GameController>();
				gameControllerC.GameRefreshDestroy();
				gameRootGO.SetActive( false );
				// In auto debug mode the menu is skipped: the status goes back to GAME and the
				// recursive call starts another round.
				if( gameControllerC.isAutoDebugMode ) {
					GameData.currentStatus = GameData.gameStatus.GAME;
					ChangeScenes();
					return;
				}
			}

			if( ! titleRootGO.activeSelf ) {
				titleRootGO.SetActive(true);
			}
			TitleGO.SetActive(false);
			BriefingGO.SetActive(true);
			BriefingGO.GetComponent<TicketCounter>().enabled = true;
			BriefingGO.GetComponent<TicketCounter>().Init();
			TicketPurchaseGO.SetActive(false);
			SettingGO.SetActive(false);
		}
		else if( GameData.currentStatus == GameData.gameStatus.GAME ) {
			EasyAnalytics.Instance.sendView("/game");
			Time.timeScale = 1.0f;

			if( ! DataManager.isAdOff ) {
				if( isAdMobSet_ ) {
					AdMobAndroid.hideBanner( false );
				}
			}

			Debug.Log("myDataManager_.GetPlayTicketVal() : " + myDataManager_.GetPlayTicketVal());
			GameObject gameControllerGO = GameObject.Find( "GameController" );
			if( gameControllerGO != null ) {
				GameController gameControllerC = gameControllerGO.GetComponent<GameController>();
				if( ! gameControllerC.isAutoDebugMode ) {
					titleRootGO.SetActive( false );
				}
			}
			// A ticket is consumed on every GAME transition, including the one that starts the
			// first load.
			myDataManager_.TicketConsume();
			SoundManager.StopBGMGame();

			// A GameController means GameScene is already loaded, so the root is switched off and
			// on and "GameStartInit" restarts the game.
			if( GameObject.Find( "GameController" ) != null ) {
				if( gameRootGO == null ) {
					gameRootGO = GameObject.Find("GameRoot");
				}
				gameRootGO.SetActive( false );
				gameRootGO.SetActive( true );
				GameObject.Find("GameController").SendMessage("GameStartInit");
				CheckTutorial();
			}
			else {
				// The status becomes LOADING so repeat calls match no branch until Update sets
				// GAME again.
				if( ! isLoading ) {
					GameData.currentStatus = GameData.gameStatus.LOADING;
					isLoading = true;
					LoadingGO.SetActive(			true );
					deltaTime_ = 0;
					loadSyncAO = Application.LoadLevelAdditiveAsync("GameScene");
					// Activation is held back until Update's checks pass.
					loadSyncAO.allowSceneActivation = false;
				}
			}

			Debug.Log("--------------------------------------------------");
			Debug.Log("-------SceneManager GameData.gameStatus.GAME 2---------");
		}
		else if( GameData.currentStatus == GameData.gameStatus.TICKET_PURCHASE ) {
			EasyAnalytics.Instance.sendView("/ticket");
			TitleGO.SetActive(false);
			BriefingGO.SetActive(false);
			TicketPurchaseGO.SetActive(true);
			SettingGO.SetActive(false);
			// Re-initialises the billing listener each time this screen opens.
			GetComponent<GoogleIABEventListener>().Init();
		}
		else if( GameData.currentStatus == GameData.gameStatus.SETTING ) {
			EasyAnalytics.Instance.sendView("/setting");
			if( ! DataManager.isAdOff ) {
				if( webViewManager_ != null ) {
					// Settings only disables the web view, unlike the menu, which destroys it.
					webViewManager_.DisableWebView();
				}
				if( ! isAdMobSet_ ) {
					AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID_SETTING");
					AdMobAndroid.createBanner(AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.BOTTOM_CENTER);
					isAdMobSet_ = true;
				}
				else {
					AdMobAndroid.hideBanner( false );
				}
			}
			TitleGO.SetActive(false);
			BriefingGO.SetActive(false);
			TicketPurchaseGO.SetActive(false);
			SettingGO.SetActive(true);
		}
	}

	public void TitleStart()
	{
		Debug.Log("----------- TitleStart -------------");
		GameData.currentStatus = GameData.gameStatus.TITLE;
		ChangeScenes();
	}


	public void BriefingStart()
	{
		Debug.Log("----------- BtnBriefingStart -------------");
		if( titleRootGO != null ) {
			titleRootGO.SetActive(true);
		}
		GameData.currentStatus = GameData.gameStatus.BRIEFING;
		ChangeScenes();
	}

	public void BriefingStartFromGame()
	{
		Debug.Log("----------- BriefingStartFromGame -------------");
		if( ! DataManager.isAdOff ) {
			// The cut-in view appears only when the game-over count is exactly 3 and ads are on.
			if( GameController.gOverCnt == 3 ) {
				AppC.ShowCutinView( AppC.CutinView.Left );
			}
		}
		if( titleRootGO != null ) {
			titleRootGO.SetActive(true);
		}
		GameData.currentStatus = GameData.gameStatus.BRIEFING;
		SoundManager.StopBGMGame();
		SoundManager.PlayBGMGame ( 0 );
		ChangeScenes();
	}


	public void GameStart()
	{
		Debug.Log("----------- GameStart -------------");
		// With no tickets left, a purchase prompt is shown and the status stays the same.
		if( DataManager.playTicketVal <= 0 ) {
			mySetDialog_.DspNotTicketPurchase();
		}
		else {
			GameData.currentStatus = GameData.gameStatus.GAME;
			ChangeScenes();
		}
	}


	public void TicketPurchaseScene()
	{
		Debug.Log("----------- TicketPurchaseScene -------------");
		GameData.currentStatus = GameData.gameStatus.TICKET_PURCHASE;
		ChangeScenes();
	}


	/// <summary>
	/// Unless ads are off, this hides the banner and restarts the web-view ad after a game over.
	/// </summary>
	public void AdDspGameOver()
	{
		Debug.Log("------------ AdDspGameOver --------------");
		if( ! DataManager.isAdOff ) {
			if( isAdMobSet_ ) {
				AdMobAndroid.hideBanner( true );
			}
			webViewStart();
		}
	}


	public void SettingStart()
	{
		Debug.Log("----------- SettingStart -------------");
		GameData.currentStatus = GameData.gameStatus.SETTING;
		ChangeScenes();
	}

	/// <summary>
	/// Hides every ad view whatever DataManager.isAdOff is, unlike the other ad paths.
	/// </summary>
	public void AllAdOff()
	{
		if( webViewManager_ != null ) {
			webViewManager_.DisableWebView();
		}
		if( isAdMobSet_ ) {
			AdMobAndroid.hideBanner( true );
		}
		AppC.HideAllViews();
	}

	public void QuitApp()
	{
		Application.Quit();
	}

	/// <summary>
	/// The ticket methods change the count through DataManager, re-enable the briefing
	/// TicketCounter and log the new count.
	/// </summary>
	public void DummyPlayAdd( )
	{
		myDataManager_.DummyTicketAdd();
		BriefingGO.GetComponent<TicketCounter>().enabled = true;
		Debug.Log(myDataManagerGO_.GetComponent<DataManager>().GetPlayTicketVal().ToString());
	}

	public void DummyPlayAdd100( )
	{
		myDataManager_.DummyTicketAdd100();
		BriefingGO.GetComponent<TicketCounter>().enabled = true;
		Debug.Log(myDataManagerGO_.GetComponent<DataManager>().GetPlayTicketVal().ToString());
	}

	public void DummyPlay( )
	{
		myDataManager_.TicketConsume();
		BriefingGO.GetComponent<TicketCounter>().enabled = true;
		Debug.Log(myDataManagerGO_.GetComponent<DataManager>().GetPlayTicketVal().ToString());
	}

	/// <summary>
	/// The coin methods pass a fixed amount (-100 in DummyCoinMinus) to SaveAndAddCoinVal, then
	/// update the briefing text.
	/// </summary>
	public void DummyCoinPlus100( )
	{
		myDataManager_.GetComponent<DataManager>().SaveAndAddCoinVal( 100 );
		BriefingGO.GetComponent<BF_TxtManager>().UpdateTxt();
	}

	public void DummyCoinPlus1000( )
	{
		myDataManager_.GetComponent<DataManager>().SaveAndAddCoinVal( 1000 );
		BriefingGO.GetComponent<BF_TxtManager>().UpdateTxt();
	}

	public void DummyCoinPlus100000( )
	{
		myDataManager_.GetComponent<DataManager>().SaveAndAddCoinVal( 100000 );
		BriefingGO.GetComponent<BF_TxtManager>().UpdateTxt();
	}

	public void DummyCoinMinus( )
	{
		myDataManager_.GetComponent<DataManager>().SaveAndAddCoinVal( -100 );
		BriefingGO.GetComponent<BF_TxtManager>().UpdateTxt();
	}
}
