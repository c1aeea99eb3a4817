using UnityEngine;
using static Example.Inspector;

namespace Example
{
	// The game scene's prefabs: templates out of the scene, cloned live by Instantiate. Characters,
	// waves and stages, coins, the feever stage, effects, the stage title and the result screens.
	public static partial class GameScene
	{
		// PrefabHolder with everything it hands out.
		static void Holder(GameObject holder, GameObject gc)
		{
			GameObject[] fugitives = new GameObject[3];
			for (int i = 0; i < fugitives.Length; i++) {
				GameObject go = Asset("Fugitive" + i);
				Mate(go, i);
				fugitives[i] = go;
			}
			GameObject attention = Asset("attention");
			Sprite(attention, "attentionSprite", "attentionSprite", 0, 0, 40, 60);
			GameObject getCoin = Asset("GetCoin");
			Sprite(Go(getCoin, "Animation"), "coinSprite", "coin", 0, 0, 50, 50);
			getCoin.tag = "Effect";
			getCoin.AddComponent<GetCoin>().coin_clips = new[] { new AudioClip("se_getCoin", 0.4f) };
			Timer<TweenScale>(getCoin, 0.5f, "Finish");
			GameObject heart = Asset("effectHeart");
			heart.tag = "Effect";
			Sprite(heart, "heart", "effectHeart", 0, 0, 40, 40);
			heart.AddComponent<EffectHeart>();
			Timer<TweenPosition>(heart, 1f, "DestroyGO").ignoreTimeScale = false;
			heart.AddComponent<DialogDestroyBtn>();
			GameObject combo = Asset("effectCombo");
			combo.tag = "Effect";
			TweenScale grow = combo.AddComponent<TweenScale>();
			grow.from = new Vector3(0.5f, 0.5f, 1);
			grow.duration = 0.5f;
			combo.AddComponent<EffectComboImg>().Set("myLabel_", Label(combo, "txtCombo", "0", 0, 0));
			Sprite(combo, "txtComboImg", "txtCombo", 60, 0, 90, 30);

			holder.AddComponent<PrefabHolder>()
				.Set("attentionSprite", attention)
				.Set("Fugitive_go0", fugitives[0]).Set("Fugitive_go1", fugitives[1]).Set("Fugitive_go2", fugitives[2])
				.Set("stayCoin_go", Coin(Asset("StayCoin"), 0, 0))
				.Set("getCoin_go", getCoin)
				.Set("resultBoard", ResultBoard(gc))
				.Set("gameOverGO", Fx("GameOver", "txtGameOver", 0, 400))
				.Set("effectMagnetPlayer", Fx("effectMagnetPlayer", "effectMagnet", 0, 80))
				.Set("effectEnemyDeadBlue", Fx("effectEnemyDeadBlue", "effectDeadBlue", 0, 600))
				.Set("effectEnemyDeadGreen", Fx("effectEnemyDeadGreen", "effectDeadGreen", 0, 600))
				.Set("effectEnemyDeadRed", Fx("effectEnemyDeadRed", "effectDeadRed", 0, 600))
				.Set("effectEnemyDeadBig", Fx("effectEnemyDeadBig", "effectDeadBig", 0, 600))
				.Set("effectPickStart", Fx("effectPickStar", "effectPickStar", 0.5f, 60))
				.Set("effectBloodBlue", Blood("effectBloodBlue"))
				.Set("effectBloodRed", Blood("effectBloodRed"))
				.Set("effectHeart", heart)
				.Set("effectOpeningBat", Fx("effectOpeningBat", "effectBat", 1.5f, 120))
				.Set("effectCombo", combo)
				.Set("bgTree1", Trees("bgTree1", "graveyard"))
				.Set("bgTree2", Trees("bgTree2", "maerchen"))
				.Set("bgTree3", Trees("bgTree3", "street"))
				.Set("stageTitle", StageTitle())
				.Set("dialogHiScore", HiScoreDialog());
		}

		// ---- characters ----

		// A character: body, capsule, the "chara" sprite (its name picks the kind in Character.Init)
		// and the script, at (x, y) under parent, with its walk speed in world units per second.
		static T Chara<T>(GameObject parent, string name, string sprite, float x, float y, float vx, float vy) where T : Character
		{
			GameObject go = Go(parent, name, x, y);
			go.tag = "Enemy";
			Body(go, false);
			CapsuleCollider c = go.AddComponent<CapsuleCollider>();
			c.radius = 38;
			c.height = 104;
			Sprite(go, "chara", sprite, 0, 0, 80, 110);
			T ch = go.AddComponent<T>();
			ch.speedX = vx;
			ch.speedY = vy;
			return ch;
		}

		// A fugitive (fugitive0/1/2 sprite): a mate to rescue, or a player once placed in the party.
		static void Mate(GameObject go, int n)
		{
			go.tag = "Player";
			Body(go, false);
			CapsuleCollider c = go.AddComponent<CapsuleCollider>();
			c.radius = 30;
			c.isTrigger = true;
			Sprite(go, "chara", "fugitive" + n + "Walk_0001", 0, 0, 60, 90);
			go.AddComponent<Fugitive>();
			go.AddComponent<MateCollider>();
		}

		static EnemyNormal StopAndGo(EnemyNormal e, string stop)
		{
			e.isStopAndGo = true;
			e.stopPosYandSpdY = new[] { stop };
			return e;
		}

		// ---- waves and stages ----

		// One wave of each kind; stage 1 plays them in this order, later rounds in another.
		static GameObject[] Waves()
		{
			GameObject w = Asset("WaveM_Normal");
			EnemyNormal blue = Chara<EnemyNormal>(w, "EnemyBlue", "blueWalk_0001", 150, 500, 60, -150);
			blue.isReverse = true;
			blue.reversePosL = 10;
			blue.reversePosR = 90;
			Chara<EnemyNormal>(w, "EnemyGreen", "greenWalk_0001", 360, 150, 0, -150);
			StopAndGo(Chara<EnemyNormal>(w, "EnemyGreenStop", "greenWalk_0001", 520, 200, 0, -150), "35,0,-250,1");
			Transform[] swap = {
				Chara<EnemyNormal>(w, "EnemyGreenL", "greenWalk_0001", 160, 250, 0, -200).transform,
				Chara<EnemyNormal>(w, "EnemyGreenR", "greenWalk_0001", 680, 300, 0, -200).transform };
			w.AddComponent<WaveMateRandom>().Set("randomMateTnsArr_", swap).Set("changeMateNum_", 1);
			for (int i = 0; i < 3; i++) {
				Coin(Go(w, "StayCoin" + i), 250 + 110 * i, -1400 - 80 * i);
			}
			DropCoin(Go(w, "DropCoin"), 620, -150);
			GameObject normal = w;

			w = Asset("WaveM_Big");
			Chara<EnemyNormal>(w, "EnemyBig", "bigWalk_0001", 360, 150, 0, -100);
			Chara<EnemyNormal>(w, "EnemyDash", "dashWalk_0001", 180, 250, 0, -300);
			Chara<EnemyNormal>(w, "EnemyKyoubou", "kyoubouWalk_0001", 540, 150, 0, -150);
			GameObject big = w;

			w = Asset("WaveM_Moguri");
			StopAndGo(Chara<EnemyMoguri>(w, "EnemyMoguri", "greenWalk_0001", 300, 150, 0, -200), "40,0,-150,1");
			StopAndGo(Chara<EnemyMoguri>(w, "EnemyMoguri2", "greenWalk_0001", 480, 300, 0, -200), "55,0,-150,1");
			GameObject moguri = w;

			w = Asset("WaveM_Ono");
			GameObject axe = Asset("weaponOno");
			axe.tag = "EnemyWeapon";
			Body(axe, true);
			Go(axe, "Sphere");
			UISprite blade = Sprite(axe, "weapon", "weaponOno", 0, 0, 60, 60);
			blade.tag = "EnemyWeapon";
			Sphere(blade.gameObject, 0.5f).isTrigger = true;
			axe.AddComponent<EnemyWeaponOno>().Set("attackSpeed_", 1f);
			StopAndGo(Chara<EnemyOno>(w, "EnemyOno", "kyoubouWalk_0001", 360, 150, 0, -150), "25,0,-150,2")
				.Set("attackWaitTime", 0.3f).Set("attackAfterWaitTime", 1.5f).Set("weaponGO", axe);
			GameObject ono = w;

			w = Asset("WaveM_Yurei");
			for (int i = 0; i < 2; i++) {
				EnemyYurei y = Chara<EnemyYurei>(w, "EnemyYurei" + i, "blueWalk_0001", 250 + 220 * i, 150 + 100 * i, 0, -120);
				y.isOnTime = 1f;
				y.forOffAnimeTime = 0.6f;
				y.isOffTime = 0.8f;
				y.isOffSpeedY = -60;
				y.forOnAnimeTime = 0.6f;
				y.Set("attackSpeedY", -250f);
			}
			GameObject yurei = w;

			w = Asset("WaveM_Yurayura");
			for (int i = 0; i < 2; i++) {
				EnemyYurayura y = Chara<EnemyYurayura>(w, "EnemyYurayura" + i, "greenWalk_0001", 260 + 200 * i, 150 + 120 * i, 100, -120);
				y.scene_yuraL = new string[12];
				y.scene_yuraL[0] = "greenYuraL_0001";
				y.scene_yuraR = new string[12];
				y.scene_yuraR[0] = "greenYuraR_0001";
			}
			GameObject yurayura = w;

			w = Asset("WaveM_Dash");
			Chara<EnemyWaitDash>(w, "EnemyWaitDash", "dashWalk_0001", 200, 150, 0, -400)
				.Set("isWaitDash", true).Set("beforeSpeedY", -150f).Set("waitPosY", -300f).Set("waitTime", 1f);
			Chara<EnemyWaitDashSide>(w, "EnemyWaitDashSide", "dashWalk_0001", -80, -350, 0, 0)
				.Set("isWaitDashX", true).Set("beforeSpeedX", 200f).Set("afterSpeedY", -350f).Set("waitTime", 0.8f).isWallHit = false;
			Chara<EnemyRevDash>(w, "EnemyRevDash", "dashWalk_0001", 520, -1500, 0, -350)
				.Set("isRevDashY", true).Set("revPosY", -700f).Set("defPosX", 520f).Set("defPosY", -1500f).Set("beforeSpeedY", 250f);
			GameObject dash = w;

			w = Asset("WaveM_Futago");
			EnemyFutago twin = Chara<EnemyFutago>(w, "EnemyFutago", "blueWalk_0001", 360, 150, 0, -130);
			EnemyFutagoChild child = Chara<EnemyFutagoChild>(twin.gameObject, "EnemyFutagoChild", "greenWalk_0001", 0, 0, 0, -200);
			child.deadWaitTime = 0.5f;
			twin.childGO = child.gameObject;
			GameObject futago = w;

			return new[] { normal, big, moguri, ono, yurei, yurayura, dash, futago };
		}

		// Round 0 plays the waves in order, later rounds (faster) in another order.
		static GameObject[] Stages()
		{
			GameObject[] w = Waves();
			GameObject[][] orders = { w, new[] { w[1], w[6], w[0], w[3], w[7], w[4], w[2], w[5] } };
			GameObject[] stages = new GameObject[orders.Length];
			for (int i = 0; i < stages.Length; i++) {
				GameObject go = Asset("GameStage" + (i + 1));
				GameStage stage = go.AddComponent<GameStage>();
				stage.waves = orders[i];
				stage.waveRndStr = new string[0];
				stages[i] = go;
			}
			return stages;
		}

		// Coins in a column under the scroll, then the marker whose leaving the area ends the feever.
		static GameObject FeeverStage()
		{
			GameObject go = Asset("FeeverStage");
			go.AddComponent<FeeverStage>();
			for (int i = 0; i < 12; i++) {
				Coin(Go(go, "StayCoin" + i), 360 + (i % 3 - 1) * 120, -1300 - 100 * i);
			}
			GameObject end = Go(go, "FeeverEnd", 360, -2700);
			end.tag = "FeeverEnd";
			Box(end, 720, 20);
			Body(end, true);
			end.AddComponent<FeeverEnd>();
			return go;
		}

		// ---- coins ----

		static GameObject Coin(GameObject go, float x, float y)
		{
			go.transform.localPosition = new Vector3(x, y, 0);
			go.tag = "Coin";
			Sphere(go, 30).isTrigger = true;
			Body(go, true);
			Sprite(go, "coinSprite", "coin", 0, 0, 50, 50);
			go.AddComponent<StayCoin>().capAudioClips = new AudioClip("se_coin", 0.4f);
			return go;
		}

		// A coin that drops in (a tween whose end calls Finish) and leaves a StayCoin there.
		static GameObject DropCoin(GameObject go, float x, float y)
		{
			go.transform.localPosition = new Vector3(x, y, 0);
			Sprite(go, "coinSprite", "coin", 0, 0, 50, 50);
			go.AddComponent<DropCoin>();
			TweenPosition drop = Timer<TweenPosition>(go, 0.6f, "Finish");
			drop.from = new Vector3(x, y + 300, 0);
			drop.to = new Vector3(x, y, 0);
			drop.ignoreTimeScale = false;
			return go;
		}

		// ---- effects and screens ----

		// A tween used as the prefab's animation clock: at its end it sends `end` to the root.
		static T Timer<T>(GameObject go, float duration, string end) where T : UITweener
		{
			T t = go.AddComponent<T>();
			t.duration = duration;
			t.eventReceiver = go;
			t.callWhenFinished = end;
			return t;
		}

		// A blank effect (tag Effect, so a new run clears it); with a life it removes itself then.
		static GameObject Fx(string name, string sprite, float life, float size)
		{
			GameObject go = Asset(name);
			go.tag = "Effect";
			Sprite(go, sprite, sprite, 0, 0, size, size);
			if (life > 0) {
				go.AddComponent<DialogDestroyBtn>();
				Timer<TweenAlpha>(go, life, "DestroyGO");
			}
			return go;
		}

		static GameObject Blood(string name)
		{
			GameObject go = Asset(name);
			go.tag = "Effect";
			Sprite(go, "effectBloodImg", name, 0, 0, 600, 600);
			return go;
		}

		// Trees on both sides and poles on the right, each scrolling with the run.
		static GameObject Trees(string name, string kind)
		{
			GameObject go = Asset(name);
			GameObject trees = Go(go, "Trees");
			for (int i = 0; i < 4; i++) {
				Sprite(trees, "tree" + i, "bgTree_" + kind, i % 2 == 0 ? -250 : 250, -100 - 400 * i, 160, 260);
			}
			trees.AddComponent<BGTreeManager>();
			GameObject poles = Go(go, "Poles");
			for (int i = 0; i < 2; i++) {
				Sprite(poles, "pole" + i, "bgPole_" + kind, 285, -300 - 700 * i, 40, 300);
			}
			poles.AddComponent<BGDencyuManager>();
			return go;
		}

		// The help text shown while the party drops in; OpeningSetPlayers removes it at the tween's end.
		static GameObject HelpText()
		{
			GameObject go = Asset("TxtHelp");
			go.tag = "Effect";
			go.AddComponent<UISprite>().spriteName = "txtHelp";
			TweenScale t = go.AddComponent<TweenScale>();
			t.from = t.to = new Vector3(365, 247, 1);
			t.duration = 2.5f;
			t.enabled = false;
			return go;
		}

		// "Next wave" (or "speed up") slides in; its slide's end starts the stage, then it fades out.
		static GameObject StageTitle()
		{
			GameObject go = Asset("StageTitle");
			go.tag = "Effect";
			TweenPosition slide = go.AddComponent<TweenPosition>();
			slide.from = new Vector3(1080, -500, 0);
			slide.to = new Vector3(360, -500, 0);
			slide.duration = 0.8f;
			go.AddComponent<DialogDestroyBtn>();
			Timer<TweenAlpha>(go, 2f, "DestroyGO");
			go.AddComponent<StageTitle>().Set("mySprite_", Sprite(go, "txtStageTitle", "bgNextWavel", 0, 0, 500, 120));
			return go;
		}

		// The result board: kills, score, distance, level bonus, coins, total and high score, the
		// new-record mark, and Result_End with RETRY (its target is set to SceneManager) and MENU.
		// Tagged Effect, so the next run's clean-up takes it away.
		static GameObject ResultBoard(GameObject gc)
		{
			GameObject go = Asset("DialogResult");
			go.tag = "Effect";
			Sprite(go, "imgResultBG", "imgResult_bg", 360, -640, 620, 900);
			string[] rows = { "txtEnemyKill", "txtScore", "txtDistance", "txtLevelBonus", "txtGetCoins", "txtTotalScore", "txtHighScore" };
			UILabel[] labels = new UILabel[rows.Length];
			for (int i = 0; i < rows.Length; i++) {
				Label(go, rows[i] + "Title", rows[i].Substring(3), 160, -330 - 70 * i);
				labels[i] = Label(go, rows[i], "", 420, -330 - 70 * i);
			}
			Label(go, "txtTai", "zombies", 0, -330).gameObject.AddComponent<ResultTxtTai>().Set("targetNumSprite_", labels[0]);
			GameObject end = Go(go, "Result_End");
			Button(end, "btnRETRY", "btnRetry", 220, -1000, null, "GameStart");
			Button(end, "btnMENU", "btnMenu", 500, -1000, gc, "ReStartBtn");
			go.AddComponent<DialogResult>()
				.Set("enemyKillLabel_", labels[0]).Set("scoreUlLabel_", labels[1]).Set("distanceLabel_", labels[2])
				.Set("levelBonusUILabel_", labels[3]).Set("getCoinsUILabel_", labels[4]).Set("totalScoreLabel_", labels[5])
				.Set("hightScoreLabel_", labels[6])
				.Set("newRecordIconUISprite_", Sprite(go, "iconNewRecord", "iconNewRecord", 600, -750, 120, 60))
				.Set("resultSE_", new[] { new AudioClip("se_result", 1f), new AudioClip("se_newRecord", 2f) });
			return go;
		}

		static GameObject HiScoreDialog()
		{
			GameObject go = Asset("DialogHiScore");
			go.tag = "Effect";
			go.AddComponent<DialogDestroyBtn>();
			Sprite(go, "imgHiScore", "imgHiScore_bg", 360, -640, 500, 400);
			Button(go, "btnOK", "btnOK", 360, -780, go, "DestroyGO");
			go.AddComponent<DialogHiScore>().Set("hiScoreLabel_", Label(go, "txtHiScore", "", 360, -640));
			return go;
		}
	}
}
