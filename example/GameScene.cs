using UnityEngine;
using static Example.Inspector;

namespace Example
{
	// Builds "GameScene", loaded additively by SceneManager.GameStart, as the scripts find it:
	// GameRoot/UI Root/Camera/GameScene/Anchor_TopLeft with the scaled stage (background, party,
	// characters) and the HUD, GameRoot/AttackTouch, and the root objects GameController and
	// PrefabHolder with every prefab it hands out (GameScenePrefabs.cs). Art is blank: sprites are
	// names and sizes, the atlas holds only the rects the scripts read.
	//
	// The scripts lay the field out in NGUI units of a 720 x 1280 screen (x 0..720, y 0..-1280
	// under Anchor_TopLeft; UIRoot manualHeight 1280). On the host's 640 x 960 screen NGUI shows
	// that at 960 / 1280, so UI Root has scale 0.75: the field point (x, y) under Anchor_TopLeft
	// is the screen point (50 + 0.75 x, 960 + 0.75 y), and `tap X Y` hits what is drawn there.
	public static partial class GameScene
	{
		public const float UIScale = 0.75f;
		public const float StageScale = 0.8f;

		static UIAtlas atlas;

		public static void Build()
		{
			atlas = Asset("GameAtlas").AddComponent<UIAtlas>();
			for (int i = 0; i < 10; i++) {
				atlas.AddSprite("txtNum" + i, new Rect(0, 0, i == 1 ? 18 : 28, 44));
			}
			atlas.AddSprite("playerDead", new Rect(0, 0, 70, 90));

			// Roots are built inactive and switched on together at the end, as a scene load wakes
			// them; creation order is Start order (the stage and HUD before GameController).
			GameObject gameRoot = Root("GameRoot");
			GameObject gc = Root("GameController");
			GameObject holder = Root("PrefabHolder");

			GameObject uiRoot = Go(gameRoot, "UI Root");
			uiRoot.transform.localScale = new Vector3(UIScale, UIScale, UIScale);
			UIRoot root = uiRoot.AddComponent<UIRoot>();
			root.manualHeight = 1280;
			GameObject cam = Go(uiRoot, "Camera");
			Camera camera = cam.AddComponent<Camera>();
			GameObject anchor = Go(Go(cam, "GameScene"), "Anchor_TopLeft", -360, 640);

			// The scaled stage: background, clouds, trees, corpses and characters.
			GameObject scaling = Go(anchor, "ScalingObject");
			scaling.AddComponent<ScalingObject>();
			GameObject bg = Go(scaling, "PanelBG");
			Transform[] tiles = new Transform[3];
			for (int i = 0; i < tiles.Length; i++) {
				tiles[i] = Sprite(bg, "bg" + i, "bg_graveyard", 360, -530 - 1060 * i, 1000, 1060).transform;
			}
			GameObject clouds = Go(scaling, "PanelCloud");
			string[] cloud = { "cloudFast", "cloudMiddle", "cloudSlow" };
			for (int i = 0; i < cloud.Length; i++) {
				Sprite(clouds, cloud[i], cloud[i], 150 + 200 * i, -200 - 400 * i, 300, 120);
			}
			clouds.AddComponent<BGCloudManager>();
			GameObject trees = Go(scaling, "PanelBGTree", 360, 0);
			Go(scaling, "DeadEnemyGO");
			GameObject chars = Go(scaling, "PanelCharacters");
			GameObject party = Go(chars, "PlayerArrGO", 360, -950);
			party.AddComponent<PlayerScaling>();
			// Slots: the lead in front, then rows of five behind it, centred on the party.
			GameObject slots = Go(party, "MatePosArr");
			int[] column = { 0, -1, 1, -2, 2 };
			for (int i = 0; i < 20; i++) {
				Go(slots, "MatePos" + i, column[i % 5] * 80, i / 5 * 70);
			}
			// Where mates are picked up: behind the party, clear of the slots the starters drop into.
			GameObject area = Go(party, "PlayerArea", 0, 350);
			area.tag = "Player";
			Box(area, 700, 100);

			// The play area: what enters it is in play, what leaves it goes; walls at its sides.
			GameObject exit = Go(anchor, "ExitArea", 360, -640);
			Box(exit, 1000, 1700);
			exit.AddComponent<ExitArea>();
			Box(Go(anchor, "WallLeft", -30, -640), 60, 3000);
			Box(Go(anchor, "WallRight", 750, -640), 60, 3000);

			// HUD: kills (label and digit sprites), lives, distance, score, meters, pause.
			GameObject ui = Go(anchor, "PanelUI");
			GameObject hud = Go(ui, "TxtManager");
			UISprite[] digits = new UISprite[3];
			for (int i = 0; i < digits.Length; i++) {
				digits[i] = Sprite(hud, "txtKillNum" + i, "txtNum0", 120 + 34 * i, -56, 34, 50);
			}
			GameObject lives = Go(hud, "iconPlayerRoot", 610, -56);
			GameObject distance = Go(hud, "txtDistanceRoot", 360, -56);
			GameObject score = Go(hud, "txtScoreRoot", 360, -110);
			Label(distance, "txtDistanceUnit", "m", 80, 0);
			hud.AddComponent<UI_TextManager>()
				.Set("iconPlayerTns", Sprite(lives, "iconPlayer", "iconPlayer", 0, 0, 50, 50).transform)
				.Set("iconPlayerRoot", lives.transform)
				.Set("txtZombi", Label(hud, "txtZombi", "0", 40, -100))
				.Set("txtDistance", Label(distance, "txtDistance", "0", 0, 0))
				.Set("txtInGameScoreVal_", Label(score, "txtScore", "0", 0, 0))
				.Set("txtLife", Label(lives, "txtLife", "0", 50, 0))
				.Set("txtEnemyKillSpriteArr_", digits);
			GameObject goal = Go(ui, "MeterGoal", 60, -1240);
			Sprite(goal, "meterBar", "meterGoal_bar", 300, 0, 600, 12);
			goal.AddComponent<UIGoalMeater>()
				.Set("iconPlayer", Sprite(goal, "iconPlayer", "meterGoal_player", 0, 0, 40, 40).transform)
				.Set("iconGoal", Sprite(goal, "iconGoal", "meterGoal_goal", 600, 0, 40, 40).transform);
			GameObject feever = Go(ui, "MeterFeever", 60, -1190);
			feever.AddComponent<UIFeevermater>()
				.Set("materBar", Sprite(feever, "materBar", "meterFeever_bar", 0, 0, 200, 20).transform);
			GameObject meter = Go(ui, "MeterDistance", 60, -150);
			meter.AddComponent<UIMeterDistance>()
				.Set("animateMeter", Sprite(meter, "animateMeter", "meterDistance_anime", 0, 0, 80, 16).transform)
				.Set("realMeter", Sprite(meter, "realMeter", "meterDistance_bar", 0, 0, 1, 16).transform);
			GameObject pause = Button(ui, "btnPause", "btnPause", 680, -130, gc, "GamePause");
			Inspector.Click(pause, null, "SetPauseDialog");
			pause.AddComponent<PauseManager>();
			GameObject block = Go(ui, "UIBlockCollider", 360, -640);
			block.SetActive(false);

			// The touch: a trigger that follows the tap for two frames.
			GameObject touch = Go(gameRoot, "AttackTouch");
			Sphere(touch, 40).isTrigger = true;
			touch.AddComponent<Renderer>();
			touch.AddComponent<TouchAttack>()
				.Set("tapEffectGO", Fx("tapEffect", "effectTap", 0.3f, 100))
				.Set("myCamera_", camera).Set("myGameController_", gc);

			gc.AddComponent<ComboManager>();
			GameController game = gc.AddComponent<GameController>()
				.Set("bgTreeParent_", trees.transform)
				.Set("stageScales", new[] { StageScale })
				.Set("feeverMater_", feever)
				.Set("BG_SCROLL_SPEED", 200)
				.Set("bgImgTnsArr_", tiles)
				.Set("uiBlockCollider_", block);
			game.BG_panel = bg.transform;
			game.stages = Stages();
			game.feeverStages = new[] { FeeverStage() };
			game.feeverMaxPt = 20;
			game.isMagnet = true;
			game.debugMagnetTime = 5;
			game.waveTimeScaleMax = 1.5f;
			game.debugMaxMateVal = 3;
			game.isWaveTimeMode = true;
			gc.AddComponent<OpeningSetPlayers>().Set("targetGO", chars).Set("opHelpTxtGO", HelpText());
			gc.AddComponent<EffectOpeningBat>().Set("targetParentTns_", chars.transform);
			Holder(holder, gc);

			foreach (GameObject go in new[] { gameRoot, gc, holder }) {
				go.SetActive(true);
			}
		}

		// Where a world point is on the screen, through the game camera (for taps).
		public static Vector3 ScreenPoint(Vector3 world)
		{
			return GameObject.Find("GameRoot/UI Root/Camera").GetComponent<Camera>().WorldToScreenPoint(world);
		}

		// ---- parts ----

		static GameObject Go(GameObject parent, string name, float x = 0, float y = 0)
		{
			GameObject go = Inspector.Child(parent, name);
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		// A sprite on a new child, sized in pixels as NGUI scales it.
		static UISprite Sprite(GameObject parent, string name, string sprite, float x, float y, float w, float h)
		{
			UISprite s = Go(parent, name, x, y).AddComponent<UISprite>();
			s.transform.localScale = new Vector3(w, h, 1);
			s.atlas = atlas;
			s.spriteName = sprite;
			return s;
		}

		static UILabel Label(GameObject parent, string name, string text, float x, float y)
		{
			UILabel l = Go(parent, name, x, y).AddComponent<UILabel>();
			l.transform.localScale = new Vector3(30, 30, 1);
			l.text = text;
			return l;
		}

		static GameObject Button(GameObject parent, string name, string sprite, float x, float y, GameObject target, string function)
		{
			GameObject go = Sprite(parent, name, sprite, x, y, 160, 70).gameObject;
			go.AddComponent<BtnClickSound>();
			Inspector.Click(go, target, function);
			return go;
		}

		static void Box(GameObject go, float w, float h)
		{
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = new Vector3(w, h, 1);
			b.isTrigger = true;
		}

		static SphereCollider Sphere(GameObject go, float r)
		{
			SphereCollider s = go.AddComponent<SphereCollider>();
			s.radius = r;
			return s;
		}

		static Rigidbody Body(GameObject go, bool kinematic)
		{
			Rigidbody r = go.AddComponent<Rigidbody>();
			r.isKinematic = kinematic;
			return r;
		}
	}
}
