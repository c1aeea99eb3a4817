using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The game-side jobs: a run started from the menu through the host's game scene, played with
	// taps, clicks and the back key as a player would.
	public class GameJobTests : Play
	{
		const string Field = "GameSceneClone/Anchor_TopLeft/ScalingObject/";
		const string Chars = Field + "PanelCharacters/";
		const string Party = Chars + "PlayerArrGO/";
		const string UI = "GameSceneClone/Anchor_TopLeft/PanelUI/";
		const string Hud = UI + "TxtManager/";

		// Title, menu, play: a run at that level, the tutorial already seen unless asked.
		static void PlayFromMenu(int level, bool tutorialSeen)
		{
			if (tutorialSeen) {
				PlayerPrefs.SetInt("tutorial1", 1);
				PlayerPrefs.SetInt("tutorial2", 1);
			}
			Save.WriteEnc("lvVal", level);
			Host.Click("btnStart");
			Host.Click("btnPlay");
		}

		// A run after the loading screen and 1 s of music (the party has dropped in; the first
		// wave comes at 2 s).
		static void Run(int level = 1, bool tutorialSeen = true)
		{
			PlayFromMenu(level, tutorialSeen);
			Host.Wait(1.6f);
		}

		// A touch where the object is drawn, held for the two frames TouchAttack checks.
		static void Tap(GameObject go)
		{
			Vector3 p = GameScene.ScreenPoint(go.transform.position);
			Host.Tap(p.x, p.y);
			Host.Wait(0.05f);
		}

		// Winds the game music forward, as if the run had gone on to that time.
		static void Music(float time)
		{
			Sound.audioSource_bgm.time = time;
			Host.Wait(0.05f);
		}

		static GameController Game
		{
			get { return Find("GameController").GetComponent<GameController>(); }
		}

		// Runs frames until done (at most max seconds); true when it came.
		static bool Until(Func<bool> done, float max)
		{
			for (float t = 0; t < max && !done(); t += 0.1f) {
				Host.Wait(0.1f);
			}
			return done();
		}

		static GameObject Wave(string name)
		{
			return Find(Chars + "WaveClone/" + name);
		}

		static string[] Names(string path)
		{
			return Find(path).transform.Cast<Transform>().Select(t => t.name).ToArray();
		}

		[Fact]
		public void J8_StartRun_SpendsATicketLoadsTheSceneAndDropsTheParty()
		{
			PlayFromMenu(3, true);
			Assert.NotNull(Find("LoadingScene"));
			Assert.Null(Find("GameRoot"));
			Host.Wait(1.6f);
			Assert.Null(Find("LoadingScene"));
			Assert.Equal(4, Save.ReadEncInt("playTicketVal"));
			Assert.Equal(GameData.gameStatus.GAME, GameData.currentStatus);
			Assert.NotNull(Find("GameRoot/UI Root/Camera/GameSceneClone"));
			Assert.Null(Find("TitleRoot"));
			Assert.Equal(new[] { "Player0", "Player1", "Player2" }, Names(Party).Where(n => n.StartsWith("Player") && n != "PlayerArea"));
			Assert.Equal(3, GameController.lifeVal);
			Assert.NotNull(Find("GameStageClone").GetComponent<GameStage>());
			Assert.NotNull(Playing("bgm_game"));
			Assert.Equal("bg_graveyard", SpriteName(Field + "PanelBG/bg0"));
			Assert.True(Find(UI + "MeterGoal/iconPlayer").transform.localPosition.x > 0);

			// Back to the menu and play again: the same scene is used, with a new party.
			GameController game = Game;
			Host.Click(UI + "btnPause");
			Host.Click("DialogRoot/btnMENU");
			Assert.Equal(GameData.gameStatus.BRIEFING, GameData.currentStatus);
			Host.Click("btnPlay");
			Host.Wait(0.5f);
			Assert.Same(game, Game);
			Assert.Single(Engine.Objects, g => g.GetComponent<GameController>() != null);
			Assert.Equal(3, Save.ReadEncInt("playTicketVal"));
			Assert.Equal(3, GameController.lifeVal);
		}

		[Fact]
		public void J8_StartRun_WithNoTicket_ShowsTheNoTicketDialogThatOpensTheTicketScreen()
		{
			Save.WriteEnc("playTicketVal", 0);
			Host.Click("btnStart");
			Host.Click("btnPlay");
			Assert.Null(Find("GameRoot"));
			Host.Click("dialogNotTicketPurchase/dialogRoot/btnOK");
			Assert.Equal(GameData.gameStatus.TICKET_PURCHASE, GameData.currentStatus);
			Assert.NotNull(Find("TicketScene"));
		}

		[Fact]
		public void J9_Tutorial_FirstRunShowsBothDialogsThenPlays()
		{
			Run(1, false);
			Assert.NotNull(Find(UI + "dialogTutorial1(Clone)"));
			Assert.Equal(0, Time.timeScale);
			Assert.Null(Playing("bgm_game"));
			Host.Click("dialogTutorial1(Clone)/dialogRoot/btnOK");
			Assert.Null(Find("dialogTutorial1(Clone)"));
			Assert.NotNull(Find(UI + "dialogTutorial2(Clone)"));
			Host.Click("dialogTutorial2(Clone)/dialogRoot/btnOK");
			Assert.Null(Find("dialogTutorial2(Clone)"));
			Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("tutorial1"), PlayerPrefs.GetInt("tutorial2") });
			Assert.Equal(1, Time.timeScale);
			Assert.NotNull(Playing("bgm_game"));
			Assert.False(GameController.isPause);
		}

		[Fact]
		public void J10_Waves_ComeWithTheMusicAndTheRoundEndsWithIt()
		{
			DataManager.isDesbugMode = true;
			Run();
			Assert.Null(Find(Chars + "WaveClone"));
			Host.Wait(1.1f);
			Assert.Contains("EnemyGreen", Names(Chars + "WaveClone"));
			Assert.Equal(1, Find("GameStageClone").GetComponent<GameStage>().wave_count);
			Music(Sound.GetAudioBGMClipLength() - 0.5f);
			Host.Wait(1);
			Assert.Equal(1, Sound.roundNum);
			Assert.Equal(1.2f, Time.timeScale, 3);
			Assert.NotNull(Playing("bgm_game"));
			Assert.Single(Engine.Objects, g => g.name == "GameStageClone");
			Assert.Equal("bgSpeedUp", Find(UI).GetComponentsInChildren<StageTitle>().Last().GetComponentInChildren<UISprite>().spriteName);
		}

		[Fact]
		public void J11_TapAttack_KillsTheEnemyUnderTheTapAndATapOnNothingEndsTheCombo()
		{
			Run();
			Host.Wait(2);
			GameObject green = Wave("EnemyGreen");
			Tap(green);
			Assert.Equal("DeadEnemyGO", green.transform.parent.name);
			Assert.Equal(1, GameController.killEnemyCnt);
			Assert.True(GameController.inGameScoreVal > 0);
			Assert.Equal(1, Game.ComboVal);
			Assert.NotNull(Find(Field + "DeadEnemyGO/effectEnemyDeadGreen(Clone)"));
			Host.Tap(40, 900);
			Host.Wait(0.05f);
			Assert.Equal(0, Game.ComboVal);
			Host.Wait(1.4f);
			Assert.True(green == null);

			// A tapped mate dies; the party keeps its lives.
			GameObject mate = Find(Chars + "WaveClone").GetComponentsInChildren<Fugitive>()[0].gameObject;
			Tap(mate);
			Assert.Equal("DeadEnemyGO", mate.transform.parent.name);
			Assert.Equal(1, GameController.lifeVal);
		}

		[Fact]
		public void J12_ComboAndScore_EachKillScoresWithTheComboBonusTimesLife()
		{
			Run();
			Host.Wait(2);
			Tap(Wave("EnemyGreen"));
			Assert.Equal(57, GameController.inGameScoreVal);
			Tap(Wave("EnemyGreenStop"));
			Assert.Equal(2, Game.ComboVal);
			// (50 points + 5 a combo) times (1 + 1 life / 20), each cut to a whole number.
			Assert.Equal(57 + 62, GameController.inGameScoreVal);
			// The popup lands on the game's UI panel.
			EffectComboImg popup = Find(UI).GetComponentsInChildren<EffectComboImg>().Last();
			Assert.Same(Find(UI.TrimEnd('/')).transform, popup.transform.parent);
			Assert.Equal("2", popup.GetComponentInChildren<UILabel>().text);
			Host.Wait(0.1f);
			Assert.Equal("119", Text(Hud + "txtScoreRoot/txtScore"));
			GameController.inGameScoreVal = 9999990;
			Host.Wait(1);
			Tap(Wave("EnemyBlue"));
			Assert.Equal(9999999, GameController.inGameScoreVal);
		}

		// Hits as TouchAttack makes them on an enemy, until the feever meter is full.
		static void HitUntilFeever()
		{
			for (int i = 0; i < 100 && !GameController.isFeever; i++) {
				Find("GameController").SendMessage("AddComboNum");
			}
			Assert.True(GameController.isFeever);
		}

		[Fact]
		public void J13_Feever_EnoughHitsStartIt_TheStageScrollsFastAndItsEndBringsThePartyBack()
		{
			Run();
			Host.Wait(2);
			Transform party = Find(Party.TrimEnd('/')).transform;
			float home = party.localPosition.y;
			GameObject stage = Find("GameStageClone");
			float d = GameController.distance;
			Host.Wait(0.5f);
			float speed = GameController.distance - d;

			// A hit fills the meter and counts a feever point; the last one starts it.
			Tap(Wave("EnemyGreen"));
			Assert.Equal(1, GameController.feeverPt);
			Assert.True(Find(UI + "MeterFeever/materBar").transform.localScale.x > 0);
			GameObject stop = Wave("EnemyGreenStop");
			HitUntilFeever();
			Assert.Equal(Game.feeverMaxPt, GameController.feeverPt);
			Assert.Equal("DeadEnemyGO", stop.transform.parent.name);

			// The party slides down, the feever stage comes and the run scrolls five times as fast;
			// the game music stays off without ending the round.
			Host.Wait(1.1f);
			Assert.Equal(-300, party.localPosition.y, 0);
			GameObject end = Find(Chars + "FeeverStage(Clone)/FeeverEnd");
			Assert.NotNull(end);
			d = GameController.distance;
			Host.Wait(0.5f);
			Assert.Equal(5, (GameController.distance - d) / speed, 1);
			Assert.True(GameController.isFeever);
			Assert.Null(Playing("bgm_game"));
			Assert.Equal(1, Time.timeScale);
			Assert.Same(stage, Find("GameStageClone"));

			// Its end leaves the play area: the party goes back, then the feever is over.
			Assert.True(Until(() => end == null, 5));
			Assert.Null(Find(Chars + "FeeverStage(Clone)"));
			Assert.True(Until(() => !GameController.isFeever, 1.5f));
			Assert.Equal(home, party.localPosition.y, 0);
			Assert.Equal(0, GameController.feeverPt);
			Assert.True(Find(UI + "MeterFeever").activeSelf);
			Assert.Contains(Find(Chars + "WaveClone").GetComponentsInChildren<Character>(), c => c.tag == "Enemy");
		}

		[Fact]
		public void J13_Feever_LeftByPauseAndMenu_TheNextRunStartsOutOfIt()
		{
			Run();
			float home = Find(Party.TrimEnd('/')).transform.localPosition.y;
			float d = GameController.distance;
			Host.Wait(0.4f);
			float speed = GameController.distance - d;

			// Left during the party's slide, then once the feever stage and its magnet coins are out.
			foreach (bool stageOut in new[] { false, true }) {
				Host.Wait(2);
				HitUntilFeever();
				if (stageOut) {
					Assert.True(Until(() => Find(Chars + "FeeverStage(Clone)") != null, 1.5f));
					Host.Wait(0.05f);
				} else {
					Host.Wait(0.5f);
				}
				Host.Click(UI + "btnPause");
				Host.Click("DialogRoot/btnMENU");
				Host.Click("btnPlay");

				// The new run scrolls as usual, with the party at home and no feever left over,
				// and its first wave comes at 2 s of the music.
				Host.Wait(1.5f);
				Assert.False(GameController.isFeever);
				Assert.Equal(0, GameController.feeverPt);
				Assert.Null(Find(Chars + "FeeverStage(Clone)"));
				Assert.Empty(Find(Chars.TrimEnd('/')).GetComponentsInChildren<PositionCopy>());
				Assert.Equal(home, Find(Party.TrimEnd('/')).transform.localPosition.y, 0);
				d = GameController.distance;
				Host.Wait(0.4f);
				Assert.Equal(1, (GameController.distance - d) / speed, 1);
				Assert.Null(Wave("EnemyGreen"));
				Assert.True(Until(() => Wave("EnemyGreen") != null, 0.5f));
			}
		}

		[Fact]
		public void J14_Magnet_FeeverCoinsHomeOnTheLeadForTheMagnetTime()
		{
			Run();
			Host.Wait(2);
			Game.debugMagnetTime = 1.5f;
			HitUntilFeever();
			Assert.True(Until(() => Find(Chars + "FeeverStage(Clone)") != null, 1.5f));
			Host.Wait(0.05f);
			MagnetCoin[] links = Find(Chars.TrimEnd('/')).GetComponentsInChildren<MagnetCoin>();
			Assert.Equal(12, links.Length);
			Assert.All(links, l => Assert.Equal(1.5f, l.magnetTime));
			Assert.All(links, l => Assert.Same(GameController.nowPlayer, l.Target));
			PositionCopy coin = Find(Chars + "StayCoin0").GetComponent<PositionCopy>();
			Assert.Contains(coin.targetTns.GetComponent<MagnetCoin>(), links);

			// The first row, in reach of the magnet, turns to the lead and moves toward it: 2.5
			// world units a second, sideways here as the scroll is upright (the lead wanders a little).
			Transform lead = GameController.nowPlayer.transform;
			MagnetCoin[] row = links.Where(l => new[] { "StayCoin0", "StayCoin2" }.Contains(l.mSpriteTns.parent.name)).ToArray();
			float[] x = row.Select(l => l.transform.position.x).ToArray();
			Host.Wait(1.2f);
			for (int i = 0; i < row.Length; i++) {
				Vector3 toLead = lead.position - row[i].transform.position;
				Assert.True(Vector3.Angle(row[i].transform.TransformDirection(Vector3.forward), toLead) < 1);
				Assert.True(Math.Abs(toLead.x) > 10);
				Assert.True((row[i].transform.position.x - x[i]) * Math.Sign(toLead.x) > 0.02f);
			}
			Assert.InRange(coin.transform.localPosition.x - coin.targetTns.localPosition.x, -0.5f, 0.5f);

			// After the magnet time the links are gone; the coins stay, no longer drawn sideways.
			Host.Wait(0.35f);
			Assert.All(links, l => Assert.True(l == null));
			Assert.True(coin != null);
			float left = coin.transform.localPosition.x;
			Host.Wait(0.1f);
			Assert.Equal(left, coin.transform.localPosition.x);
		}

		[Fact]
		public void J14_Coins_ScrollWithTheRunATapCapturesOneAndTheOthersLeave()
		{
			DataManager.isDesbugMode = true;
			Run();
			Host.Wait(2);
			GameObject coin = Wave("StayCoin1");
			float y = coin.transform.localPosition.y;
			Host.Wait(0.5f);
			Assert.True(coin.transform.localPosition.y > y + 80);
			Tap(coin);
			Assert.Equal(1, GameController.capCoinCnt);
			Assert.True(coin == null);
			Assert.NotNull(Wave("GetCoin(Clone)"));
			Assert.NotNull(Wave("effectPickStar(Clone)"));
			GameObject dropped = Find(Chars + "StayCoin(Clone)");
			Assert.True(dropped.GetComponent<StayCoin>().isInArea);
			Assert.True(Until(() => dropped == null, 4));
		}

		[Fact]
		public void J15_RescueMates_AMateReachingTheParty_JoinsIt()
		{
			Run();
			Assert.True(Until(() => GameController.lifeVal == 2, 5));
			GameObject mate = Find(Party + "Player1");
			Assert.Equal("Player", mate.tag);
			Assert.NotNull(Find(Party + "effectHeart(Clone)"));
			Host.Wait(0.6f);
			Assert.NotNull(mate.GetComponent<PlayerCollider>());
			Assert.Null(mate.GetComponent<MateCollider>());
			Assert.Equal("2", Text(Hud + "iconPlayerRoot/txtLife"));
		}

		[Fact]
		public void J15_RescueMates_EachOfTheThreeMateTypesComesUpAboutAThirdOfTheTime()
		{
			// The normal wave (the stage's first) swaps one of its side enemies for a random mate.
			Run();
			UnityEngine.Random.InitState(15);
			GameStage stage = Find("GameStageClone").GetComponent<GameStage>();
			int[] count = new int[3];
			for (int i = 0; i < 30; i++) {
				stage.wave_count = 0;
				stage.SendMessage("NextWave");
				Host.Wait(0.02f);
				foreach (GameObject wave in Engine.Objects.Where(g => g.name == "WaveClone").ToArray()) {
					foreach (Fugitive mate in wave.GetComponentsInChildren<Fugitive>()) {
						count[mate.name[8] - '0']++;	// Fugitive<n>(Clone)
					}
					UnityEngine.Object.Destroy(wave);
				}
			}
			Assert.Equal(30, count.Sum());
			Assert.All(count, n => Assert.InRange(n, 5, 15));
		}

		// Each kind of enemy, in a debug run (the party takes no damage): the stage is set to
		// play that kind's wave (1 Normal, 2 Big, 3 Moguri, 4 Ono, 5 Yurei, 6 Yurayura, 7 Dash,
		// 8 Futago) when the music brings the first one.
		[Theory]
		[InlineData(1, "EnemyGreenStop")]
		[InlineData(2, "EnemyBig")]
		[InlineData(3, "EnemyMoguri")]
		[InlineData(4, "EnemyOno")]
		[InlineData(5, "EnemyYurei0")]
		[InlineData(6, "EnemyYurayura0")]
		[InlineData(7, "EnemyWaitDash")]
		[InlineData(8, "EnemyFutago")]
		public void J16_EnemyBehaviours_EachKindMovesItsOwnWay(int wave, string name)
		{
			DataManager.isDesbugMode = true;
			Run();
			Find("GameStageClone").GetComponent<GameStage>().wave_count = wave - 1;
			Assert.True(Until(() => Wave(name) != null, 1.5f));
			GameObject go = Wave(name);
			Character enemy = go.GetComponent<Character>();
			switch (wave) {
			case 1:
				// Walks down, stops a second at its stop line, goes on faster; the blue one turns.
				Assert.True(Until(() => enemy.speedY == 0, 3));
				Host.Wait(1.1f);
				Assert.Equal(-250, enemy.speedY);
				Assert.True(Until(() => Wave("EnemyBlue").GetComponent<Character>().speedX < 0, 2));
				break;
			case 2:
				// The big one takes two shots, shrinking at each.
				Host.Wait(1);
				Tap(go);
				Assert.Equal(0.85f * 2.2f, go.transform.localScale.x, 3);
				Assert.Equal("WaveClone", go.transform.parent.name);
				Tap(go);
				Assert.Equal("DeadEnemyGO", go.transform.parent.name);
				break;
			case 3:
				// Underground (no hit) until its stop line, then surfaces and walks on.
				Assert.Equal("moguriHelmet_0001", enemy.mSprite.spriteName);
				Assert.False(go.collider.enabled);
				Assert.True(Until(() => enemy.mSprite.spriteName.StartsWith("moguriBack"), 3));
				Assert.True(go.collider.enabled);
				Assert.Equal(0, enemy.speedY);
				Assert.True(Until(() => enemy.mSprite.spriteName.StartsWith("moguriWalk"), 2));
				Assert.Equal(-150, enemy.speedY);
				break;
			case 4:
				// Stops and throws its axe at the party; a tap on the axe takes it away.
				Assert.True(Until(() => Find(Party + "weaponOno(Clone)") != null, 4));
				Assert.Equal(0, enemy.speedY);
				Host.Wait(0.1f);
				GameObject axe = Find(Party + "weaponOno(Clone)");
				Tap(axe.transform.FindChild("weapon").gameObject);
				Assert.True(axe == null);
				break;
			case 5:
				// Walks at its speed, then fades out (no hit below 0.4) and comes back diving.
				float y = go.transform.localPosition.y;
				Host.Wait(0.5f);
				Assert.Equal(enemy.speedY * 0.5f, (go.transform.localPosition.y - y) * GameScene.UIScale * GameScene.StageScale, 0);
				Assert.True(Until(() => enemy.mSprite.color.a < 0.4f, 2));
				Assert.False(go.collider.enabled);
				Assert.True(Until(() => enemy.speedY == -250, 2.5f));
				Assert.True(go.collider.enabled);
				break;
			case 6:
				// Sways: new speeds at random turns, the sprite facing the way it goes. (Entering the
				// play area sets its first speed back, and the next turn can be up to 1 s later.)
				Host.Wait(1);
				Assert.True(Until(() => enemy.speedX != 100, 1));
				Assert.Contains("Yura", enemy.mSprite.spriteName);
				break;
			case 7:
				// Waits at its line, then dashes; the side one waits past the middle, then dashes down.
				Assert.True(Until(() => enemy.speedY == 0, 3));
				Assert.True(Until(() => enemy.speedY == -400, 1.5f));
				Assert.Equal(-350, Wave("EnemyWaitDashSide").GetComponent<Character>().speedY);
				break;
			case 8:
				// Killed, it lets its twin go; with both dead the emptied wave goes.
				Host.Wait(1);
				Tap(go);
				GameObject child = Wave("EnemyFutagoChild");
				Assert.True(child.activeSelf);
				Host.Wait(0.6f);
				Tap(child);
				Host.Wait(0.05f);
				Assert.Null(Find(Chars + "WaveClone"));
				break;
			}
		}

		[Fact]
		public void J17_Hit_TheLastLifeLost_GameOverThenTheResultAndMenu()
		{
			Run();
			Assert.True(Until(() => GameController.lifeVal == 0, 8));
			Assert.Equal(GameData.gameStatus.GAME_OVER, GameData.currentStatus);
			Assert.NotNull(Find(UI + "GameOver(Clone)"));
			Assert.Null(Playing("bgm_game"));
			Host.Wait(1.6f);
			Assert.NotNull(Playing("bgm_result"));
			string board = UI + "ResultBoard/";
			Assert.Equal(GameController.killEnemyCnt.ToString(), Text(board + "txtEnemyKill"));
			Assert.Matches(@"^\d+\.\d m$", Text(board + "txtDistance"));
			Assert.Equal("50", Text(board + "txtGetCoins"));
			Assert.Equal(50, Save.ReadEncInt("coinVal"));
			string total = Text(board + "txtTotalScore");
			Assert.Equal(total, Save.ReadEncInt("highScore").ToString());
			Host.Wait(1);
			Assert.Equal(total, Text(UI + "DialogHiScore(Clone)/txtHiScore"));
			Host.Click(board + "Result_End/btnMENU");
			Assert.Equal(GameData.gameStatus.BRIEFING, GameData.currentStatus);
			Assert.Null(Find("GameRoot"));
			Assert.NotNull(Find("BriefingScene"));
		}

		[Fact]
		public void J17_Hit_WithLivesLeft_ThatPlayerDiesAndTheNextLeads()
		{
			Run(2);
			Transform dead = Find(Field + "DeadEnemyGO").transform;
			Assert.True(Until(() => dead.GetComponentsInChildren<Fugitive>().Length > 0, 8));
			GameObject hit = dead.GetComponentsInChildren<Fugitive>()[0].gameObject;
			Assert.Equal(GameData.gameStatus.GAME, GameData.currentStatus);
			Transform[] party = Find(Party.TrimEnd('/')).transform.Cast<Transform>()
				.Where(t => t.tag == "Player" && t.name != "PlayerArea").ToArray();
			Assert.Equal(party.Length, GameController.lifeVal);
			Assert.Same(party[0].gameObject, GameController.nowPlayer);
			Host.Wait(1.4f);
			Assert.True(hit == null);
		}

		[Fact]
		public void J17_Result_RetryStartsANewRunAndNoNewRecordShowsNoDialog()
		{
			Save.WriteEnc("highScore", 99999);
			Run();
			Assert.True(Until(() => Find(UI + "ResultBoard") != null, 10));
			Host.Wait(1.2f);
			Assert.False(Find(UI + "ResultBoard/iconNewRecord") != null);
			Assert.Null(Find("DialogHiScore(Clone)"));
			Host.Click(UI + "ResultBoard/Result_End/btnRETRY");
			Assert.Equal(GameData.gameStatus.GAME, GameData.currentStatus);
			Assert.Equal(3, Save.ReadEncInt("playTicketVal"));
			Assert.Null(Find(UI + "ResultBoard"));
			Assert.Equal(1, GameController.lifeVal);
			Assert.NotNull(Playing("bgm_game"));
		}

		[Fact]
		public void J18_Pause_ByButtonAndBackKey_StopsTheGameResumesAndLeavesToTheMenu()
		{
			Run();
			Host.Click(UI + "btnPause");
			Assert.True(GameController.isPause);
			Assert.Equal(0, Time.timeScale);
			Assert.Null(Playing("bgm_game"));
			Assert.NotNull(Find(UI + "dialogPause(Clone)"));
			float distance = GameController.distance;
			Host.Wait(1);
			Assert.Equal(distance, GameController.distance);
			Host.Click("DialogRoot/btnRESUME");
			Assert.Null(Find("dialogPause(Clone)"));
			Assert.Equal(1, Time.timeScale);
			Assert.NotNull(Playing("bgm_game"));
			// The back key held over two frames pauses once and goes no further (no AppC cut-in).
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			Assert.True(GameController.isPause);
			Assert.NotNull(Find(UI + "dialogPause(Clone)"));
			Assert.Null(AppC.Visible);
			Host.Click("DialogRoot/btnMENU");
			Assert.Equal(GameData.gameStatus.BRIEFING, GameData.currentStatus);
			Assert.Null(Find("GameRoot"));
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void J20_StageZoom_ScalesTheStageTheFormationKeepsItsPlacesAndTreesSpread()
		{
			DataManager.isDesbugMode = true;
			Run(6);
			Music(11.9f);
			Host.Wait(2);
			Transform stage = Find(Field.TrimEnd('/')).transform;
			Assert.Equal(0.7f, stage.localScale.x, 3);
			Transform party = Find(Party.TrimEnd('/')).transform;
			Assert.Equal(-950, party.localPosition.y * 0.7f, 0);
			Assert.Equal(70 / 0.7f, Find(Party + "MatePosArr/MatePos5").transform.localPosition.y, 0);
			Assert.Equal(250 + 160 - 160 * 0.7f, Find(Field + "PanelBGTree/bgTreeGO/Trees/tree1").transform.localPosition.x, 1);
			Assert.Equal(-230 - 160 + 160 * 0.7f, Find(Field + "PanelBGTree/bgTreeGO/Trees/tree0").transform.localPosition.x, 1);
			Assert.Equal(285 + 320 - 320 * 0.7f, Find(Field + "PanelBGTree/bgTreeGO/Poles/pole0").transform.localPosition.x, 1);
		}

		[Fact]
		public void J21_HUD_ShowsDistanceScoreLivesKillsAndTheGoalMeterOverAScrollingBackground()
		{
			PlayerPrefs.SetInt("totalPlayCnt", 3);
			Run();
			Host.Wait(2);
			Tap(Wave("EnemyGreen"));
			Host.Wait(0.1f);
			Assert.Equal(((int)(GameController.escapeDistanceDsp / 3)).ToString(), Text(Hud + "txtDistanceRoot/txtDistance"));
			Assert.NotEqual("0", Text(Hud + "txtDistanceRoot/txtDistance"));
			Assert.Equal(GameController.inGameScoreVal.ToString(), Text(Hud + "txtScoreRoot/txtScore"));
			Assert.Equal("1", Text(Hud + "iconPlayerRoot/txtLife"));
			Assert.Equal("1", Text(Hud + "txtZombi"));
			Assert.Equal("txtNum1", SpriteName(Hud + "txtKillNum0"));
			Assert.Equal(Sound.GetNowBGMPlayTime() / Sound.GetAudioBGMClipLength() * 600, Find(UI + "MeterGoal/iconPlayer").transform.localPosition.x, 0);
			Assert.Equal(GameController.distance % 1060, Find(Field + "PanelBG").transform.localPosition.y, 0);
			Assert.Equal("bg_graveyard", SpriteName(Field + "PanelBG/bg1"));
			Assert.Equal(4, PlayerPrefs.GetInt("totalPlayCnt"));
		}
	}
}
