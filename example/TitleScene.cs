/*
 * Assembles the title scene in code. Build creates five root objects, sets SoundManager's clips
 * and time codes, and builds a UI tree under TitleRoot/UI Root/Camera with one child per screen.
 * It then gives SceneManager's object references to those screens and to dialog objects that the
 * prefab helpers build apart from the tree. Buttons are wired by naming a target object and a
 * function to send on click. Sprite, Label, Button and SoundButton add the NGUI widget and
 * click-sound components that every screen reuses. SampleScene separately puts two save-store
 * samples on objects of their own.
 */
using UnityEngine;
using static Example.Inspector;

namespace Example
{
	// Builds the title scene as the scripts find it: the managers (SoundManager, DataManager,
	// SceneManager), TitleRoot/UI Root/Camera with the title, briefing (menu), ticket, setting and
	// loading screens, SystemInit, and the dialog prefabs SetDialogGO instantiates. Sprites and
	// the clips are blank placeholders with names (and lengths).
	public static class TitleScene
	{
		// The game BGM (clip 1) lasts 90 s; a wave every 4 s from 2 s; zooms "time,scale,duration",
		// the last one only ends the list.
		static readonly float[] WaveTimeCodes = {
			2, 6, 10, 14, 18, 22, 26, 30, 34, 38, 42, 46, 50, 54, 58, 62, 66, 70, 74, 78, 82, 86 };
		/// <summary>
		/// Worked entry: "40,0.9,1.5" zooms to scale 0.9 starting at 40 s over 1.5 s, ending at
		/// 41.5 s. The 999 s entry lies past the 90 s clip. The wave list above has 22 entries, 2 +
		/// 4 × 21 = 86 s, so the next wave would fall on the clip's 90 s end.
		/// </summary>
		static readonly string[] ZoomTimeCodes = { "12,0.7,1.5", "40,0.9,1.5", "70,0.8,1.5", "999,1,1" };

		/// <summary>
		/// Every object handed to Set or Click as a reference is created earlier in this method,
		/// and the roots are only activated in the final loop, so the wiring between them can be
		/// done in any order in between.
		/// </summary>
		public static void Build()
		{
			// Roots are built inactive and switched on at the end, as a scene load wakes them all at
			// once; creation order is Start order: sound and data before SceneManager.
			GameObject sound = Root("SoundManager");
			GameObject data = Root("DataManager");
			GameObject scene = Root("SceneManager");
			GameObject title = Root("TitleRoot");
			GameObject sys = Root("SystemInit");

			SoundManager sm = sound.AddComponent<SoundManager>();
			// Order matters: index 1 is the game BGM that the wave and zoom time codes above are
			// timed against, so title, game and result must stay in these slots.
			sm.bgm_clips = new[] { new AudioClip("bgm_title", 32f), new AudioClip("bgm_game", 90f), new AudioClip("bgm_result", 24f) };
			// Clips appends the index to the name, so this gives se_dead0 and se_dead1, each 0.6 s
			// long.
			sm.dead_clips = Clips("se_dead", 0.6f, 2);
			sm.clickSE_clip = new AudioClip("se_click", 0.2f);
			sm.clickSE_btnPlay_clip = new AudioClip("se_btnPlay", 0.8f);
			sm.clickSE_btnSetOnOff_clip = new AudioClip("se_btnSetOnOff", 0.2f);
			sm.playerDeadClipArr = Clips("se_playerDead", 0.8f, 2);
			sm.enemyDeadClipArr = Clips("se_enemyDead", 0.5f, 3);
			sm.addMateClipArr = Clips("se_addMate", 0.7f, 2);
			// These three fields are reached through Set by name rather than by plain assignment,
			// so the string is the only link to the field, and renaming the field means editing
			// the string.
			sm.Set("feeverbgm_clip", new AudioClip("bgm_feever", 8f));
			sm.Set("waveTimeCode_", WaveTimeCodes);
			sm.Set("zoomTimeCodeStrArr", ZoomTimeCodes);

			data.AddComponent<DataManager>();

			// TitleRoot/UI Root/Camera: one world unit is one pixel.
			GameObject uiRoot = Inspector.Child(title, "UI Root");
			uiRoot.AddComponent<UIRoot>();
			NGUIUtilScalableUIRoot scalable = uiRoot.AddComponent<NGUIUtilScalableUIRoot>();
			// Design size 640 by 960, portrait.
			scalable.manualWidth = 640;
			scalable.manualHeight = 960;
			GameObject cam = Inspector.Child(uiRoot, "Camera");
			cam.AddComponent<Camera>();

			// Title screen.
			GameObject titleGO = Inspector.Child(cam, "TitleScene");
			titleGO.AddComponent<GameTitle>();
			GameObject ta = Inspector.Child(titleGO, "Anchor_Top_Left");
			Sprite(Inspector.Child(ta, "BG"), "imgBG", "imgTitle_bg").gameObject.AddComponent<ImgScaling>();
			Sprite(ta, "imgLogo", "imgTitle_logo");
			// play is true here and on btnPlay, so these two buttons get BtnClickSound_btnPlay
			// instead of the common click sound.
			Button(ta, "btnStart", "btnTitleStart", scene, "BriefingStart", true);
			// With a null target, UIButtonMessage sends MorePanda to the button's own object,
			// where the BtnMorePanda added on this line receives it at click time.
			Button(ta, "btnMorePanda", "btnMorePanda", null, "MorePanda").AddComponent<BtnMorePanda>();
			Button(ta, "btnAppCWall", "btnAppCWall", null, "AppCWallView").AddComponent<BtnAppCWall>();
			Button(ta, "btnForWeb", "btnForWeb", null, "ForWebJumpFunc").AddComponent<ForWebJump>();

			// Briefing (menu) screen: TicketCounter and BF_TxtManager sit on BriefingScene itself.
			GameObject briefing = Inspector.Child(cam, "BriefingScene");
			GameObject ba = Inspector.Child(briefing, "Anchor_TopLeft_title");
			Sprite(ba, "imgBG", "imgBriefing_bg");
			Button(ba, "btnTitle", "btnBack", scene, "TitleStart");
			UILabel coin = Label(ba, "lblCoin", "");
			UILabel lv = Label(ba, "lblLv", "");
			UILabel next = Label(ba, "lblNextLvUpCoin", "");
			next.transform.localPosition = new Vector3(200, -260, 0);
			UISprite iconCoin = Sprite(ba, "iconCoin", "iconCoin");
			// Level-up clicks go straight to the DataManager object, not to SceneManager.
			GameObject btnLvUp = Button(ba, "btnLvUp", "btnLvUp", data, "levelUp");
			UISprite btnLvMax = Sprite(ba, "btnLvMax", "btnLvMax");
			UILabel tickets = Label(ba, "lblTicket", "");
			GameObject ticketTime = Inspector.Child(ba, "TicketTime");
			Sprite(ticketTime, "imgTicketTime", "imgTicketTime");
			UILabel countdown = Label(ticketTime, "lblTicketTime", "");
			// The tweens keep their defaults: TweenAlpha fades from 1 to 1, and TweenPosition
			// moves from the origin to the origin, both over 1 s. They run whenever the label is
			// active and restart on each enable.
			UILabel minus = Label(ba, "lblTicketMinus", "-1");
			minus.gameObject.AddComponent<TweenAlpha>();
			minus.gameObject.AddComponent<TweenPosition>();
			GameObject btnTicket = Button(ba, "btnTicketPurchase", "btnTicketPurchase", scene, "TicketPurchaseScene");
			UISprite txtTicket = Sprite(ba, "txtImgTicketPurchase", "txtImgTicketPurchase");
			Button(ba, "btnPlay", "btnPlay", scene, "GameStart", true);
			Button(ba, "btnSetting", "btnSetting", scene, "SettingStart");
			Label(ba, "lblHighScore", "").gameObject.AddComponent<DspHighScore>().Set("dataManagerGO_", data);
			Button(ba, "btnRanking", "btnRanking", null, "ShowRanking").AddComponent<BtnRanking>();
			// The panda image doubles as a button whose DspSerifu message stays on itself;
			// CollectionManager there gets its serifu child sprite.
			GameObject collection = Button(ba, "btnCollection", "imgBriefing_panda", null, "DspSerifu");
			collection.AddComponent<CollectionManager>().Set("serifuGO", Sprite(collection, "serifu", "imgBriefing_serifu").gameObject);
			// btnAD has no sprite of its own; it only groups the purchase, purchased-state and
			// restore buttons that BtnADManager gets references to.
			GameObject ad = Inspector.Child(ba, "btnAD");
			ad.AddComponent<BtnADManager>()
				.Set("btnPurchaseAD_", Button(ad, "btnPurchaseAD", "btnPurchaseAD", scene, "PurchaseNoAD"))
				.Set("btnOffPurchaseAD_", Sprite(ad, "btnOffPurchaseAD", "btnOffPurchaseAD").gameObject)
				.Set("btnRestoreAD_", Button(ad, "btnRestoreAD", "btnRestoreAD", scene, "RestoreNoAD"));
			briefing.AddComponent<TicketCounter>()
				.Set("myDatamanagerGO_", data).Set("ticketValUILabeel", tickets)
				.Set("ticketTimeTxt", countdown).Set("ticketTxtGO_", ticketTime);
			briefing.AddComponent<BF_TxtManager>()
				.Set("iconCoin_", iconCoin.gameObject).Set("btnLvUp_", btnLvUp).Set("btnLvMax_", btnLvMax.gameObject)
				.Set("myCoinValLabel_", coin).Set("myNextLvUpCoinLabel_", next).Set("myLvValLabel_", lv)
				.Set("myTicketMinusLabel_", minus)
				.Set("btnTicketPurchase", btnTicket).Set("txtImgTicketPurchase", txtTicket.gameObject);
			// The briefing, ticket, setting and loading screens start switched off, and only the
			// title screen stays on; SceneManager is given each of them to switch between.
			briefing.SetActive(false);

			// Ticket screen.
			GameObject ticket = Inspector.Child(cam, "TicketScene");
			GameObject tka = Inspector.Child(ticket, "Anchor_Top_Left");
			Sprite(tka, "imgBG", "imgTicket_bg");
			// For n = 12 this makes btnTicket12 with sprite btnTicket12, sending PurchaseTicket12
			// to the SceneManager object.
			foreach (int n in new[] { 5, 12, 20, 30 }) {
				Button(tka, "btnTicket" + n, "btnTicket" + n, scene, "PurchaseTicket" + n);
			}
			Button(tka, "btnBack", "btnBack", scene, "BriefingStart");
			ticket.SetActive(false);

			// Setting screen; each sound button also tells SoundManager to apply the new setting.
			GameObject setting = Inspector.Child(cam, "SettingScene");
			GameObject sa = Inspector.Child(setting, "Anchor_Top_Left");
			Sprite(sa, "imgBG", "imgSetting_bg");
			// The setting script on each sound button gets that button's own UISprite.
			GameObject bgm = SoundButton(sa, "BtnSettingBGM");
			bgm.AddComponent<BtnSettingBGM>().Set("mySprite_", bgm.GetComponent<UISprite>()).dataManagerGO = data;
			Inspector.Click(bgm, sound, "ChangeVolumeBGM");
			GameObject se = SoundButton(sa, "BtnSettingSE");
			se.AddComponent<BtnSettingSE>().Set("mySprite_", se.GetComponent<UISprite>()).dataManagerGO = data;
			Inspector.Click(se, sound, "ChangeVolumeSE");
			sa.AddComponent<SettingManager>().Set("btnBGM_", bgm).Set("btnSE_", se);
			// The debug label is a plain label, not a Button, so it gets a click message but no
			// click sound.
			UILabel debug = Label(sa, "DebugBtnMode", "DEBUG MODE");
			debug.color = new Color(0, 0, 0, 1);
			Inspector.Click(debug.gameObject, data, "SetIsDebug");
			Button(sa, "btnResetData", "btnResetData", data, "ResetData");
			Button(sa, "btnWebJump", "btnWebJump", null, "WebJumpFunc").AddComponent<WebJump>().Set("url_", "http://www.studio.example/zombie/");
			Button(sa, "btnBack", "btnBack", scene, "BriefingStart");
			setting.SetActive(false);

			// Loading screen.
			GameObject loading = Inspector.Child(cam, "LoadingScene");
			Sprite(loading, "imgBG", "imgLoading_bg");
			// LoadingScreen gets the UISprite component itself, not its game object.
			loading.AddComponent<LoadingScreen>().Set("loadingImg", Sprite(loading, "imgLoading", "imgLoading"));
			loading.SetActive(false);

			// SceneManager's object: the scene switch, the dialogs, the web-view ad, billing, the back key.
			scene.AddComponent<SceneManager>()
				.Set("LoadingGO", loading).Set("TitleGO", titleGO).Set("TicketPurchaseGO", ticket)
				.Set("SettingGO", setting).Set("titleRootGO", title).Set("myDataManagerGO_", data)
				.BriefingGO = briefing;
			// The dialogs built below are objects of their own, outside the camera tree. The
			// briefing anchor is passed as the parent for them. Dialogs built with ok false have
			// no action on btnOK, and Cancel adds their close button.
			scene.AddComponent<SetDialogGO>()
				.Set("paretGO_titleScene_", ba)
				.Set("dialogLvUpGO", LvUpDialog())
				.Set("dialogNotCoinLvUpGO", Dialog("dialogNotCoinLvUp", "txtJaNotCoinLvUp", true))
				.Set("dialogNotTicketGO", Cancel(Dialog("dialogNotTicket", "txtJaNotTicket", false)))
				.Set("dialogPauseGO", PauseDialog())
				.Set("dialogRestoreOK", Dialog("dialogRestoreOK", "txtJaRestoreOK", true))
				.Set("dialogRestoreNG", Dialog("dialogRestoreNG", "txtJaRestoreNG", true))
				.Set("dialogTutorial1", TutorialDialog(1))
				.Set("dialogTutorial2", TutorialDialog(2))
				.Set("dialogNotNetConnect", Dialog("dialogNotNetConnect", "txtJaNotNetConnect", true))
				.Set("BtnAppCWallGO", AppCWallButton())
				.Set("blcakScreenGO", Sprite(Asset("blackScreen"), null, "blackScreen").gameObject)
				.Set("dialogPurchaseTicketGO", PurchaseDialog())
				.Set("dialogExitAppGO", Cancel(Dialog("dialogExitApp", "txtJaExitApp", false)));
			scene.AddComponent<WebViewManager>().Set("url_", "http://ad.studio.example/zombie/strip.html");
			scene.AddComponent<GoogleIABEventListener>().Set("dataManagerGO_", data);
			scene.AddComponent<EscKeyManager>();

			// SystemInit is created last and is activated last.
			sys.AddComponent<SystemInit>();

			// Activation follows the same order as creation: sound, data, scene, title, then sys.
			foreach (GameObject root in new[] { sound, data, scene, title, sys }) {
				root.SetActive(true);
			}
		}

		// ---- prefabs ----

		// A dialog: root (DialogDestroyBtn) / dialogRoot / background, text image and btnOK (closes it when ok).
		static GameObject Dialog(string name, string text, bool ok)
		{
			GameObject go = Asset(name);
			go.AddComponent<DialogDestroyBtn>();
			GameObject root = Inspector.Child(go, "dialogRoot");
			Sprite(root, "imgDialogBG", "imgDialog_bg");
			Sprite(root, "txtImg", text);
			// With ok false the function is null, so btnOK keeps its click sound but gets no
			// message; dialogNotTicket and dialogExitApp are built this way.
			Button(root, "btnOK", "btnOK", go, ok ? "DestroyGO" : null);
			return go;
		}

		// Adds dialogRoot/btnCancel, which closes the dialog (btnOK gets its action from the script).
		static GameObject Cancel(GameObject dialog)
		{
			// Precondition: the dialog needs a direct child named exactly dialogRoot, as Dialog
			// builds it. PauseDialog's DialogRoot differs in case, and if FindChild finds no
			// child, reading .gameObject on its null result throws.
			Button(dialog.transform.FindChild("dialogRoot").gameObject, "btnCancel", "btnCancel", dialog, "DestroyGO");
			return dialog;
		}

		static GameObject PurchaseDialog()
		{
			GameObject go = Asset("dialogPurchaseTicket");
			go.AddComponent<DialogDestroyBtn>();
			GameObject root = Inspector.Child(go, "dialogRoot");
			Sprite(root, "imgDialogBG", "imgDialog_bg");
			// Unlike Dialog, the text image sits one level deeper, under txtImgNotTicketRoot.
			Sprite(Inspector.Child(root, "txtImgNotTicketRoot"), "txtImgPurTicket", "txtJaPurchaseAD");
			Button(root, "btnOK", "btnOK", go, "DestroyGO");
			return go;
		}

		// Pause: DialogRoot/btnRESUME and DialogRoot/btnMENU get their actions from SetDialogGO.
		static GameObject PauseDialog()
		{
			GameObject go = Asset("dialogPause");
			go.AddComponent<DialogDestroyBtn>();
			GameObject root = Inspector.Child(go, "DialogRoot");
			Sprite(root, "imgDialogBG", "imgDialog_bg");
			Sprite(root, "txtImg", "txtPause");
			// These two buttons get only a sprite and a click sound, with no message of their own.
			foreach (string b in new[] { "btnRESUME", "btnMENU" }) {
				Sprite(root, b, b).gameObject.AddComponent<BtnClickSound>();
			}
			return go;
		}

		// Tutorial n: its OK saves the checkbox state and closes; Dialogtutorial adds TutorialDsp.
		static GameObject TutorialDialog(int n)
		{
			GameObject go = Asset("dialogTutorial" + n);
			GameObject root = Inspector.Child(go, "dialogRoot");
			Sprite(root, "imgTutorial", "imgTutorial" + n);
			UISprite box = Sprite(root, "checkBox", "checkBox");
			UICheckbox check = box.gameObject.AddComponent<UICheckbox>();
			// UICheckbox reads its state from this sprite's alpha, and the default widget color
			// has alpha 1, so the box starts checked.
			check.checkSprite = Sprite(box.gameObject, "checkMark", "checkMark");
			// Two messages go to the dialog itself on one click: SaveTutorialState through Button,
			// and DestroyGO through the extra Click.
			GameObject btnOK = Button(root, "btnOK", "btnOK", go, "SaveTutorialState");
			Inspector.Click(btnOK, go, "DestroyGO");
			go.AddComponent<Dialogtutorial>().Set("myTutorialNum_", n).Set("checkBoxUI_", check).Set("btnOKSprite_", btnOK);
			go.AddComponent<DialogDestroyBtn>();
			return go;
		}

		static GameObject LvUpDialog()
		{
			GameObject go = Asset("dialogLvUp");
			UISprite panda = Sprite(go, "panda", "imgLvUp_panda");
			panda.gameObject.AddComponent<UISpriteAnimation>();
			GameObject[] stars = new GameObject[3];
			// This gives star0, star1 and star2, all using the same sprite name.
			for (int i = 0; i < stars.Length; i++) {
				stars[i] = Sprite(go, "star" + i, "imgLvUp_star").gameObject;
			}
			go.AddComponent<LvUpAnimeManager>()
				.Set("pandaSpriteGO", panda.gameObject).Set("starArr_", stars)
				.Set("lvUpTxtGO_", Sprite(go, "txtLvUp", "txtLvUp").gameObject)
				.Set("lvUpAudioClip_", new AudioClip("se_lvup", 1.5f));
			// This dialog has no DialogDestroyBtn; its OK sends DestroyDialog to itself instead.
			Button(go, "btnOK", "btnOK", go, "DestroyDialog");
			return go;
		}

		static GameObject AppCWallButton()
		{
			GameObject go = Asset("btnAppCWall");
			// With a null name, the sprite goes on the button object itself, and the null Click
			// target also points back at it.
			Sprite(go, null, "btnAppCWall");
			Inspector.Click(go, null, "AppCWallView");
			go.AddComponent<BtnAppCWall>();
			return go;
		}

		// ---- parts ----

		static AudioClip[] Clips(string name, float length, int count)
		{
			// A count of 0 gives an empty array; names take suffixes from 0 up to count − 1.
			AudioClip[] clips = new AudioClip[count];
			for (int i = 0; i < count; i++) {
				clips[i] = new AudioClip(name + i, length);
			}
			return clips;
		}

		// A sprite on a new child (or on the object itself when name is null).
		static UISprite Sprite(GameObject parent, string name, string sprite)
		{
			// A null name is used for the AppCWall button and the black screen, whose root object
			// carries the sprite directly.
			GameObject go = name == null ? parent : Inspector.Child(parent, name);
			UISprite s = go.AddComponent<UISprite>();
			s.spriteName = sprite;
			return s;
		}

		static UILabel Label(GameObject parent, string name, string text)
		{
			// Unlike Sprite, Label always makes a new child, so name must not be null.
			UILabel l = Inspector.Child(parent, name).AddComponent<UILabel>();
			l.text = text;
			return l;
		}

		// A button: sprite, click sound (the play sound or the common one) and, with a function, a
		// UIButtonMessage (target null: its own object).
		static GameObject Button(GameObject parent, string name, string sprite, GameObject target, string function, bool play = false)
		{
			GameObject go = Sprite(parent, name, sprite).gameObject;
			if (play) {
				go.AddComponent<BtnClickSound_btnPlay>();
			}
			else {
				go.AddComponent<BtnClickSound>();
			}
			// A null function leaves the button with only its sprite and sound; Dialog relies on
			// this when ok is false.
			if (function != null) {
				Inspector.Click(go, target, function);
			}
			return go;
		}

		static GameObject SoundButton(GameObject parent, string name)
		{
			// Starts with an empty sprite name and no message; callers add the setting script and
			// the Click to SoundManager.
			GameObject go = Sprite(parent, name, "").gameObject;
			go.AddComponent<BtnClickSound_btnSetOnOff>();
			return go;
		}
	}

	// The save-store sample: ZDBExample and MaxRecordTest, each on an object of its own.
	public static class SampleScene
	{
		public static void Build()
		{
			// Each sample gets its own object, and nothing else is built for them.
			new GameObject("ZDBExample").AddComponent<ZDBExample>();
			new GameObject("MaxRecordTest").AddComponent<MaxRecordTest>();
		}
	}
}
