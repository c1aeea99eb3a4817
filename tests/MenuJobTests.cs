/*
 * These tests drive the menu-side flows the way a player would, by clicking named scene objects
 * through Host and pressing back. They then check game status, encrypted saved values, label text,
 * sprite names, audio sources and the calls recorded by the ad, billing, analytics and LTV
 * classes. Play's constructor clears all of that shared static state and boots the title scene
 * before each test. Restart saves prefs to a temp file, clears, reloads them and boots again, so
 * saved values or times written before it shape the new boot. Play's Dispose fails a test if any
 * script logged an error.
 */
using System;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The menu-side jobs, driven through the host's title scene and input as a player would.
	public class MenuJobTests : Play
	{
		/// <summary>
		/// Path prefixes to each scene's top-left anchor. The menu lives in BriefingScene, matching
		/// the BRIEFING status that btnStart enters.
		/// </summary>
		const string Title = "TitleScene/Anchor_Top_Left/";
		const string Menu = "BriefingScene/Anchor_TopLeft_title/";
		const string Ticket = "TicketScene/Anchor_Top_Left/";
		const string Setting = "SettingScene/Anchor_Top_Left/";

		[Fact]
		public void J1_Boot_ShowsTitleWithBgmAndWritesFirstPlayData()
		{
			Assert.Equal(GameData.gameStatus.TITLE, GameData.currentStatus);
			Assert.NotNull(Find(Title + "btnStart"));
			Assert.Null(Find("BriefingScene"));
			Assert.NotNull(Playing("bgm_title"));
			// First-run defaults are 5 tickets, level 1 and 0 coins, with BGM and SE on as 1. J7
			// shows that switching them off writes 0.
			Assert.Equal(new[] { 5, 1, 0, 1, 1 }, new[] { "playTicketVal", "lvVal", "coinVal", "isBGM", "isSE" }
				.Select(k => Save.ReadEncInt(k)));
			// The Gamers plug-in, analytics, title web view and LTV plug-in are not set up during
			// boot itself, only after a short host wait.
			Assert.False(AppC.Gamers.Started);
			Host.Wait(0.2f);
			Assert.Equal("UA-00000000-0", EasyAnalytics.Instance.TrackingId);
			Assert.True(Find("SceneManager").GetComponent<WebViewObject>().Visible);
			Assert.True(SceneManager.artPlugin.Initialized);
			Assert.True(AppC.Gamers.Started);
		}

		[Fact]
		public void J2_Menu_ShowsCoinsLevelTicketsHighScoreAndBanner()
		{
			Host.Click(Title + "btnStart");
			Assert.Equal(GameData.gameStatus.BRIEFING, GameData.currentStatus);
			Assert.Null(Find("TitleScene"));
			Assert.Equal(new[] { "0", "1", "50", "5", "0" }, new[] { "lblCoin", "lblLv", "lblNextLvUpCoin", "lblTicket", "lblHighScore" }
				.Select(l => Text(Menu + l)));
			// With 5 tickets the refill countdown starts at 10:00. The pattern allows a few
			// seconds to elapse before the label is read.
			Assert.Matches("^(10:00|09:5[0-9])$", Text(Menu + "TicketTime/lblTicketTime"));
			Assert.True(AdMobAndroid.BannerVisible);
			// The title's web view component is removed on the menu. J23 shows it returns,
			// visible, once the player is back on the title.
			Assert.Null(Find("SceneManager").GetComponent<WebViewObject>());
			Assert.Contains("/menu", EasyAnalytics.Instance.Views);
		}

		[Fact]
		public void J3_TicketRefill_RestartAfter25MinutesAddsTwoTickets()
		{
			// Start with 3 tickets and a last save time 25 minutes in the past. Restart then makes
			// the boot refill from that saved time.
			Save.WriteEnc("playTicketVal", 3);
			Find("DataManager").GetComponent<DataManager>().SetLastSaveTime(DateTime.Now.AddMinutes(-25));
			Restart();
			Host.Click(Title + "btnStart");
			// With a 10:00 period, 25 minutes is two full periods plus 5 minutes. So 3 tickets
			// become 5, and the count is also written back to the save.
			Assert.Equal("5", Text(Menu + "lblTicket"));
			Assert.Equal(5, Save.ReadEncInt("playTicketVal"));
			// The 5 minutes left over count toward the next ticket, leaving 05:00 or just under.
			Assert.Matches("^(05:00|04:5[0-9])$", Text(Menu + "TicketTime/lblTicketTime"));
		}

		[Fact]
		public void J3_TicketRefill_CountsOnAfterTheDeviceLanguageChanges()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			try {
				// The last save time is written under one culture and read back under another.
				// Getting 5 proves the saved time still parses after the device language changes.
				CultureInfo.CurrentCulture = new CultureInfo("en-US");
				Save.WriteEnc("playTicketVal", 3);
				Find("DataManager").GetComponent<DataManager>().SetLastSaveTime(DateTime.Now.AddMinutes(-25));
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				Restart();
				Host.Click(Title + "btnStart");
				Assert.Equal("5", Text(Menu + "lblTicket"));
			} finally {
				// CurrentCulture is process-visible state, so it is restored even when an assert
				// throws. Otherwise later tests would run under de-DE.
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void J3_TicketRefill_StopsAtSixAndHidesTheCountdown()
		{
			// Here 5 + 2 would make 7, but the count stops at 6. At 6 the countdown object is
			// removed rather than shown.
			Save.WriteEnc("playTicketVal", 5);
			Find("DataManager").GetComponent<DataManager>().SetLastSaveTime(DateTime.Now.AddMinutes(-25));
			Restart();
			Host.Click(Title + "btnStart");
			Host.Wait(0.6f);
			Assert.Equal("6", Text(Menu + "lblTicket"));
			Assert.Null(Find(Menu + "TicketTime"));
		}

		[Fact]
		public void J4_LevelUp_WithEnoughCoins_RaisesLevelAndShowsTheDialog()
		{
			Save.WriteEnc("coinVal", 120);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnLvUp");
			// At level 1 the cost is 50, as J2's lblNextLvUpCoin shows. So 120 - 50 = 70 coins at
			// level 2, and the next cost shown is 150.
			Assert.Equal(new[] { 2, 70 }, new[] { Save.ReadEncInt("lvVal"), Save.ReadEncInt("coinVal") });
			Assert.Equal(new[] { "70", "2", "150" }, new[] { "lblCoin", "lblLv", "lblNextLvUpCoin" }.Select(l => Text(Menu + l)));
			Assert.NotNull(Find(Menu + "dialogClone").GetComponent<LvUpAnimeManager>());
			// The dialog's animation only adds txtLvUp after a delay, hence the wait before
			// looking for it.
			Host.Wait(0.7f);
			Assert.NotNull(Find(Menu + "dialogClone/txtLvUp"));
			Host.Click(Menu + "dialogClone/btnOK");
			Assert.Null(Find(Menu + "dialogClone"));
		}

		[Fact]
		public void J4_LevelUp_WithTooFewCoins_ShowsNotEnoughCoins()
		{
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnLvUp");
			Assert.Equal(1, Save.ReadEncInt("lvVal"));
			// With the default 0 coins, below the cost of 50, the level stays 1 and the dialog
			// shows the not-enough-coins image instead.
			Assert.Equal("txtJaNotCoinLvUp", SpriteName(Menu + "dialogClone/dialogRoot/txtImg"));
			Host.Click(Menu + "dialogClone/dialogRoot/btnOK");
			Assert.Null(Find(Menu + "dialogClone"));
		}

		[Fact]
		public void J5_TicketPurchase_Unpaid_AddsNothing()
		{
			// The wait lets the boot-time plug-ins finish starting before the store is used.
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnTicketPurchase");
			Assert.Equal(GameData.gameStatus.TICKET_PURCHASE, GameData.currentStatus);
			// Billing has not been allowed for this item, so nothing is added, no confirmation
			// dialog appears and no LTV pair is sent.
			Host.Click(Ticket + "btnTicket5");
			Assert.Equal(5, Save.ReadEncInt("playTicketVal"));
			Assert.Null(Find(Ticket + "dialogPurchaseTicket(Clone)"));
			Assert.Empty(ARTPlugin.SentLtvs);
		}

		[Fact]
		public void J5_TicketPurchase_PaidInTest_AddsTicketsAndSendsLtv()
		{
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnTicketPurchase");
			GoogleIAB.AllowPurchase("item_ticket02");
			Host.Click(Ticket + "btnTicket12");
			// The 12-ticket pack on top of the default 5 gives 17. The item is not left among
			// owned items after the purchase.
			Assert.Equal(17, Save.ReadEncInt("playTicketVal"));
			Assert.Equal("txtJaPurchaseTicket12", SpriteName(Ticket + "dialogPurchaseTicket(Clone)/dialogRoot/txtImgNotTicketRoot/txtImgPurTicket"));
			Assert.Equal(new[] { (20, 200) }, ARTPlugin.SentLtvs);
			Assert.DoesNotContain("item_ticket02", GoogleIAB.Owned);
		}

		[Fact]
		public void J6_NoAds_Offline_ShowsNoNetworkDialog()
		{
			Application.internetReachability = NetworkReachability.NotReachable;
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnAD/btnPurchaseAD");
			Host.Click(Menu + "btnAD/btnRestoreAD");
			// Offline, each of the two buttons opens its own no-network dialog, so two are counted
			// and ads stay on.
			Assert.Equal(2, Engine.Objects.Count(o => o.name == "dialogNotNetConnect(Clone)"));
			Assert.False(DataManager.isAdOff);
		}

		[Fact]
		public void J6_NoAds_Unpaid_ChangesNothing()
		{
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnAD/btnPurchaseAD");
			Assert.False(DataManager.isAdOff);
			Assert.True(AdMobAndroid.BannerVisible);
			Assert.NotNull(Find(Menu + "btnAD/btnPurchaseAD"));
		}

		[Fact]
		public void J6_NoAds_PaidInTest_TurnsAdsOffAndSwapsButtons()
		{
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			GoogleIAB.AllowPurchase("item_noad");
			Host.Click(Menu + "btnAD/btnPurchaseAD");
			Assert.True(Save.ReadEncBool("noAD", false));
			Assert.False(AdMobAndroid.BannerVisible);
			// Turning ads off also clears any shown AppC view, alongside hiding the banner.
			Assert.Null(AppC.Visible);
			Assert.Equal("txtJaPurchaseAD", SpriteName(Menu + "dialogPurchaseTicket(Clone)/dialogRoot/txtImgNotTicketRoot/txtImgPurTicket"));
			// After purchase, both the buy and restore buttons are removed and replaced by the
			// already-purchased button.
			Assert.Null(Find(Menu + "btnAD/btnPurchaseAD"));
			Assert.Null(Find(Menu + "btnAD/btnRestoreAD"));
			Assert.NotNull(Find(Menu + "btnAD/btnOffPurchaseAD"));
			Assert.Contains((23, 99), ARTPlugin.SentLtvs);
		}

		[Fact]
		public void J6_NoAds_RestoreOfOwned_TurnsAdsOffWithRestoreOK()
		{
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			// Restore finds the item already owned, so ads go off and a restore-OK dialog appears
			// rather than the purchase dialog.
			GoogleIAB.MarkOwned("item_noad");
			Host.Click(Menu + "btnAD/btnRestoreAD");
			Assert.True(DataManager.isAdOff);
			Assert.NotNull(Find(Menu + "dialogRestoreOK(Clone)"));
			Assert.Null(Find(Menu + "dialogPurchaseTicket(Clone)"));
		}

		[Fact]
		public void J7_Settings_SoundButtonsSwapIconsSaveAndMute()
		{
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnSetting");
			Assert.Equal(GameData.gameStatus.SETTING, GameData.currentStatus);
			Assert.Equal("iconSoundON", SpriteName(Setting + "BtnSettingBGM"));
			Host.Click(Setting + "BtnSettingBGM");
			Host.Click(Setting + "BtnSettingSE");
			Assert.Equal(new[] { "iconSoundOFF", "iconSEOFF" }, new[] { "BtnSettingBGM", "BtnSettingSE" }.Select(b => SpriteName(Setting + b)));
			Assert.Equal(new[] { 0, 0 }, new[] { Save.ReadEncInt("isBGM"), Save.ReadEncInt("isSE") });
			// Turning BGM off mutes the title music that is still playing rather than stopping it.
			Assert.Equal(0f, Playing("bgm_title").volume);
			Host.Click(Setting + "btnBack");
			// SE off takes effect on the next click sound, here btnBack's.
			Assert.Equal(0f, Playing("se_click").volume);
		}

		[Fact]
		public void J7_Settings_DebugModeAndResetData()
		{
			Save.WriteEnc("coinVal", 500);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnSetting");
			Host.Click(Setting + "DebugBtnMode");
			// The field is spelled isDesbugMode in DataManager and is used as it stands.
			Assert.True(DataManager.isDesbugMode);
			Host.Click(Setting + "btnResetData");
			// Reset returns coins, level and tickets to 0, 1 and 0, not to the first-run 5
			// tickets.
			Assert.Equal(new[] { 0, 1, 0 }, new[] { DataManager.coinVal, DataManager.lvVal, DataManager.playTicketVal });
		}

		[Fact]
		public void J19_BackKey_WithAdsOn_ShowsTheAppCCutin()
		{
			Host.Back();
			// With ads on, back on the title opens the AppC cutin instead of an exit dialog.
			Assert.Equal("CutinFinish:Top", AppC.Visible);
			Assert.Null(Find("ExitDialogGO"));
		}

		[Fact]
		public void J19_BackKey_WithAdsOff_ExitDialogOnceAndOkQuits()
		{
			Save.WriteEnc("noAD", true);
			Restart();
			Host.Click(Title + "btnStart");
			Host.Back();
			Host.Back();
			// A second back press while the exit dialog is open does not stack another one, so
			// exactly one exists.
			Assert.Equal(1, Engine.Objects.Count(o => o.name == "ExitDialogGO"));
			Host.Click(Menu + "ExitDialogGO/dialogRoot/btnOK");
			Assert.True(Engine.QuitRequested);
		}

		[Fact]
		public void J22_Sound_PlaysAsAskedAndSilentWhenOff()
		{
			Host.Click(Title + "btnStart");
			Assert.Equal(1f, Playing("se_btnPlay").volume);
			// Stopping the game BGM first, then playing track 1, replaces bgm_title with bgm_game.
			SoundManager.StopBGMGame();
			SoundManager.PlayBGMGame(1);
			Assert.Null(Playing("bgm_title"));
			Assert.Equal(1f, Playing("bgm_game").volume);
			DataManager data = Find("DataManager").GetComponent<DataManager>();
			data.SetIsBGM(false);
			data.SetIsSE(false);
			// With BGM and SE both off, the sources still play but at volume 0.
			SoundManager.PlayBGMGame(0);
			SoundManager.PlayOneShotClickSE();
			Assert.Equal(new[] { 0f, 0f }, new[] { Playing("bgm_title").volume, Playing("se_click").volume });

			// The rescue sound (the fourth source SoundManager adds), silent while SE is off, is heard
			// again once SE is back on.
			AudioSource addMate = Find("SoundManager").GetComponents<AudioSource>()[3];
			// The source is fetched by index before playing, so its volume is checked on the same
			// object both times.
			SoundManager.PlayAddMateSE();
			Assert.Equal(0f, addMate.volume);
			data.SetIsSE(true);
			SoundManager.PlayAddMateSE();
			Assert.Equal(1f, addMate.volume);
		}

		[Fact]
		public void J23_AdsPromotionRankingAndLinks()
		{
			Host.Wait(0.2f);
			Assert.Equal("http://ad.studio.example/zombie/strip.html", Find("SceneManager").GetComponent<WebViewObject>().Url);
			Host.Click(Title + "btnAppCWall");
			Host.Click(Title + "btnMorePanda");
			Host.Click(Title + "btnForWeb");
			Host.Click(Title + "btnStart");
			Assert.True(AdMobAndroid.BannerVisible);
			Host.Click(Menu + "btnRanking");
			Host.Click(Menu + "btnSetting");
			Host.Click(Setting + "btnWebJump");
			// Only two AppC views are recorded from the whole run of clicks, in this order.
			Assert.Equal(new[] { "WebView", "GamersView" }, AppC.Shown);
			Assert.Equal(3, Application.OpenedURLs.Count);
			Assert.StartsWith("http://panda.studio.example/", Application.OpenedURLs[0]);
			Assert.True(AdMobAndroid.BannerVisible);
			Host.Click(Setting + "btnBack");
			Host.Click(Menu + "btnTitle");
			// The banner is shown on the menu and settings screens and hidden again on the title.
			Assert.False(AdMobAndroid.BannerVisible);
			Assert.True(Find("SceneManager").GetComponent<WebViewObject>().Visible);
		}

		[Fact]
		public void J23_Ads_AllHiddenOnceNoAdsIsOwned()
		{
			Save.WriteEnc("noAD", true);
			Restart();
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			// Once noAD is saved before boot, no web view object exists anywhere and the banner is
			// never created.
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(WebViewObject)));
			Assert.False(AdMobAndroid.BannerCreated);
		}

		[Fact]
		public void J24_Analytics_ViewPerScreenAndLtvOnPurchase()
		{
			Host.Wait(0.2f);
			Host.Click(Title + "btnStart");
			Host.Click(Menu + "btnSetting");
			Host.Click(Setting + "btnBack");
			Host.Click(Menu + "btnTicketPurchase");
			GoogleIAB.AllowPurchase("item_ticket04");
			Host.Click(Ticket + "btnTicket30");
			Host.Click(Ticket + "btnBack");
			Host.Click(Menu + "btnTitle");
			// One view is recorded per screen entered, including each return to the menu. The
			// purchase sends exactly one LTV pair.
			Assert.Equal(new[] { "/menu", "/setting", "/menu", "/ticket", "/menu", "/title" }, EasyAnalytics.Instance.Views);
			Assert.Equal(new[] { (22, 400) }, ARTPlugin.SentLtvs);
		}
	}

	public class SampleJobTests : Play
	{
		/// <summary>
		/// Passing false skips Play's title boot so the save-store sample can be booted instead.
		/// </summary>
		public SampleJobTests() : base(false)
		{
			Host.BootSample();
		}

		[Fact]
		public void J25_SaveStoreSample_ButtonsReadBackAndBenchmarkShowsTimes()
		{
			Host.Click("Read String");
			Assert.Contains("String1: 'This is string 1'\r\nString1Enc: 'This is string 1, encrypted'", GUI.Drawn);
			Host.Click("Read Int");
			Assert.Contains("Int1: '12345'\r\nInt1Enc: '54321'", GUI.Drawn);
			// The benchmark writes and reads records over time. The long wait lets it draw the
			// final record line before the check.
			Host.Wait(34f);
			Assert.Contains(GUI.Drawn, s => s.Contains("Reading Final Record '100050'"));
		}
	}
}
