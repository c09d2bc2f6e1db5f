using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of JOBS.md, played from the example host.
public class JobTests
{
	[Fact]
	public void Boot_ReadsTheConfigSetsDefaultsStartsAdsLoadsThePromoAndOpensTheMenu()
	{
		string log = Play.Start().ToString();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(gameConfigs.mee);
		Assert.Equal("somegame", PlayerPrefs.GetString("newgamename"));
		Assert.Equal("alloldgames", PlayerPrefs.GetString("oldgames"));
		Assert.Equal("false", PlayerPrefs.GetString("NoAds"));
		Assert.Contains("AdMobAndroid.requestInterstital admob-interstitial-id", log);
		Assert.Contains("ChartboostAndroid.init chartboost-app-id", log);
		Assert.Contains(Engine.Objects, o => o.guiTexture && o.guiTexture.texture && o.guiTexture.texture.name == "promo");
	}

	[Fact]
	public void MenuOpens_SoundOnTitleInLocksAndMenuAds()
	{
		var log = Play.Start();
		Play.Do("wait 1");
		MenuManager menu = Play.Get<MenuManager>("MenuManager");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(new Vector3(0.35f, 0.75f, 2), menu.appleGui.transform.position);
		// DeleteAll leaves level one the only unlocked level, so all nine other buttons must show
		// the lock texture.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.NotEqual(menu.lockTexture, menu.oneGui.texture);
		Assert.All(new[] { menu.twoGui, menu.threeGui, menu.fourGui, menu.fiveGui, menu.sixGui, menu.sevenGui, menu.eightGUi, menu.nineGui, menu.tenGui },
			g => Assert.Equal(menu.lockTexture, g.texture));
		Assert.Contains("AdMobAndroid.displayInterstital", log.ToString());
		Assert.Contains("FlurryAndroid.logEvent Menu", log.ToString());
	}

	[Fact]
	public void Play_OpensLevelSelectionAndHomeBringsTheMenuBack()
	{
		Play.Start();
		MenuManager menu = Play.Get<MenuManager>("MenuManager");
		Play.Do("click playGui", "wait 1");
		Assert.Equal(0.02f, menu.oneGui.transform.position.x, 3);
		Assert.Equal(1.5f, menu.playGui.transform.position.x, 3);
		Play.Do("click homeSlGui", "wait 1");
		Assert.Equal(1f, menu.oneGui.transform.position.x, 3);
		Assert.Equal(0.36f, menu.playGui.transform.position.x, 3);
	}

	[Fact]
	public void LevelButton_SavesTheLevelAndLoadsInGame()
	{
		Play.Start();
		// With one level unlocked, clicking level four leaves the scene at Menu and Level at
		// GetInt's default of 0; wait 0.1 rounds to 6 frames.
		Play.Do("click playGui", "wait 1", "click fourGui", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Level"));
		// Writing the pref directly unlocks level four without playing; the same click must now
		// store 4 and load InGame.
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		Play.Do("click fourGui", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void Settings_SoundButtonSwitchesSoundOffAndOnAndHomeReturns()
	{
		Play.Start();
		MenuManager menu = Play.Get<MenuManager>("MenuManager");
		Play.Do("click settGui", "wait 1", "click soundP");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(menu.soundOffGui.texture, menu.soundP.texture);
		Play.Do("click soundP");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(menu.soundOnGui.texture, menu.soundP.texture);
		Play.Do("click homeStGui", "wait 1");
		Assert.Equal(0.36f, menu.playGui.transform.position.x, 3);
	}

	[Fact]
	public void Store_OpensAndCloses()
	{
		Play.Start();
		MenuManager menu = Play.Get<MenuManager>("MenuManager");
		Play.Do("click storeGui", "wait 1");
		Assert.Equal(0.68f, menu.storeTitle.transform.position.y, 3);
		Play.Do("click homeStoreGui", "wait 1");
		Assert.Equal(-1f, menu.storeTitle.transform.position.y, 3);
		Assert.Equal(0.36f, menu.playGui.transform.position.x, 3);
	}

	[Fact]
	public void LeaderboardAndAchievements_SignInFirstThenShow()
	{
		var log = Play.Start();
		// Start clears the sign-in flag by reflection, so the first leaderboard click only
		// authenticates; the second, signed in, opens the leaderboard.
		Play.Do("wait 1", "click lidGui");
		Assert.Contains("authenticate", log.ToString());
		Assert.DoesNotContain("showLeaderboard", log.ToString());
		Play.Do("click lidGui", "click achGui");
		Assert.Contains("PlayGameServices.showLeaderboard leaderboard_total_score GPGLeaderboardTimeScopeAllTime", log.ToString());
		Assert.Contains("PlayGameServices.showAchievements", log.ToString());
	}

	[Fact]
	public void MoreGames_ShowsTheWebViewEscapeHidesItThenCallsMyStart2()
	{
		var log = Play.Start();
		Play.Do("wait 1", "click moreGui");
		Assert.True(WebViewTest.ismoreGamesShowing);
		// The first Escape only hides the open web view; a second Escape, with nothing shown,
		// reaches myStart2.
		Play.Do("key Escape");
		Assert.False(WebViewTest.ismoreGamesShowing);
		Assert.DoesNotContain("myStart2", log.ToString());
		Play.Do("key Escape");
		Assert.Contains("WebViewTest.myStart2", log.ToString());
	}

	[Fact]
	public void LevelStarts_OnlyItsLevelArrowsTimeBowAndInGameAds()
	{
		var log = Play.Level(3, 3);
		for (int n = 1; n <= 10; n++)
			Assert.Equal(n == 3, Play.Find("Level" + n).activeInHierarchy);
		Assert.Equal(4, GameController.totalArrows);
		Assert.Equal(90, GameController.time_to_complete);
		Assert.Equal(4000, GameController.bowStrength);
		Assert.True(Play.Get<Renderer>("bow1").enabled);
		Assert.False(Play.Get<Renderer>("bow2").enabled);
		Assert.Contains("Unittyy Running ADActionsINGAME", log.ToString());
	}

	[Fact]
	public void AimAndShoot_PullDragReleaseShootsWithTheBowsStrengthAndTheCountGoesDown()
	{
		var log = Play.Level(2, 2);
		Vector3 aim = Play.Find("mainAim").transform.position;
		// Moving the held pointer from y 400 to 500 raises the aim; wait 0.7 runs 42 frames.
		Play.Do("down 600 400", "move 600 500", "wait 0.7");
		Assert.True(Play.Find("mainAim").transform.position.y > aim.y);
		// A far larger pull held for 5 s leaves the aim between 20 and 21.01 units above where it
		// started.
		Play.Do("move 600 2000", "wait 5");
		Assert.InRange(Play.Find("mainAim").transform.position.y, aim.y + 20, aim.y + 21.01f);
		Play.Do("up");
		Rigidbody arrow = Play.Get<Rigidbody>("arr(Clone)");
		Assert.False(arrow.isKinematic);
		Assert.Equal(4000 * 0.02f, arrow.velocity.magnitude, 2);
		Assert.Contains("Sound bowpullsound", log.ToString());
		Assert.Contains("Sound bowreleasesound", log.ToString());
		// The count still reads 4 at release and reads 3 after the 2.6 s wait of 156 frames.
		Assert.Equal("4", Play.Get<GUIText>("arrowcount").text);
		Play.Do("wait 2.6");
		Assert.Equal("3", Play.Get<GUIText>("arrowcount").text);
	}

	[Fact]
	public void ApplesShot_CompleteTheLevelAnAppleHitTwiceCountingOnce()
	{
		Play.Level(2, 2);
		Play.Shoot();
		// A second arrow into the same apple must not count again: AppleShooted stays 1 and the
		// level goes on until apple2 is hit.
		Play.Do("hit Level2/apple1", "wait 2.6");
		Play.Shoot();
		Play.Do("hit Level2/apple1", "wait 2.6");
		Assert.Equal(1, PlayerPrefs.GetInt("AppleShooted"));
		Assert.Equal("InGame", Application.loadedLevelName);
		Play.Shoot();
		Play.Do("hit Level2/apple2", "wait 2.6");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal("Comp", PlayerPrefs.GetString("Win"));
	}

	[Fact]
	public void ShootingTheMan_RagdollBloodArrowStuckApplesDropAndLevelFailed()
	{
		var log = Play.Level(2, 2);
		Play.Shoot();
		// After this joint is hit, the arrow must hang under the object tagged ragHead, TChar be
		// gone and the held apple be under physics.
		Play.Do("hit Level2/TChar/apple_shooter_4:joint4");
		Assert.NotNull(GameObject.FindWithTag("ragHead").transform.FindChild("arrMe(Clone)"));
		Assert.True(Play.Find("BloodEffect(Clone)"));
		Assert.Null(GameObject.Find("Level2/TChar"));
		GameObject apple = GameObject.Find("appleHold/apple1");
		Assert.False(apple.rigidbody.isKinematic);
		// The fail popup shows within 2.6 s; the analytics event with the level number is logged
		// within one second more.
		Play.Do("wait 2.6");
		Assert.True(Play.Find("levelFail").activeInHierarchy);
		Play.Do("wait 1");
		Assert.Contains("FlurryAndroid.logEvent LevelFail 2", log.ToString());
	}

	[Fact]
	public void OutOfArrows_LevelFailed()
	{
		// Level 1 gets its help popup closed; of three missed shots with the reload wait after
		// each, the first leaves the level going and the third fails it.
		var log = Play.Level(1);
		Play.Shoot();
		Play.Do("wait 2.6");
		Assert.False(Play.Find("levelFail").activeInHierarchy);
		Play.Shoot();
		Play.Do("wait 2.6");
		Play.Shoot();
		Play.Do("wait 2.6");
		Assert.Equal(0, GameController.totalArrows);
		Assert.True(Play.Find("levelFail").activeInHierarchy);
		Assert.Contains("Sound levelfailsound", log.ToString());
	}

	[Fact]
	public void Time_ShownCountingDownBeepsInTheLastTenSecondsAndLevel4CompletesAfter50()
	{
		var log = Play.Level(4, 4);
		GUIText shown = Play.Get<GUIText>("TimerText");
		// The timer is read, not assumed: with 50 shown, wait 5 leaves 45, the next wait leaves 11
		// without a beep, and one more second leaves 10 with it.
		int before = int.Parse(shown.text);
		Play.Do("wait 5");
		Assert.Equal(before - 5, int.Parse(shown.text));
		Play.Do("wait " + (before - 5 - 11));
		Assert.False(Play.Get<AudioSource>("beepcontrol").isPlaying);
		Play.Do("wait 1");
		Assert.True(Play.Get<AudioSource>("beepcontrol").isPlaying);
		Assert.False(GameController.LEVELCOMPLETE);
		Play.Do("wait 10");
		Assert.True(GameController.LEVELCOMPLETE);
		Assert.False(Play.Get<AudioSource>("beepcontrol").isPlaying);
	}

	[Fact]
	public void PauseButton_ShowsThePausePopupAndStopsTime()
	{
		Play.Level(2, 2);
		Play.Do("click PauseButton");
		Assert.True(Play.Find("pausePopup").activeInHierarchy);
		// A time scale of 0 freezes scaled time, so 180 frames leave revtime unchanged.
		Assert.Equal(0, Time.timeScale);
		int left = GameController.revtime;
		Play.Do("wait 3");
		Assert.Equal(left, GameController.revtime);
	}

	[Fact]
	public void LevelProps_FanCannonRopeJarAndDestroyMe()
	{
		Play.Level(2, 2);
		Vector3 fan = Play.Find("fanRotatScript").transform.forward;
		Play.Do("wait 0.5");
		Assert.NotEqual(fan, Play.Find("fanRotatScript").transform.forward);

		Play.Level(3, 3);
		Play.Do("wait 1");
		// Level three's cannon has two target arrows out after one second and a third within 2.5 s
		// more.
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "targetarrow(Clone)"));
		Play.Do("wait 2.5");
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "targetarrow(Clone)"));

		Play.Level(4, 4);
		Play.Do("wait 0.5");
		Assert.NotEqual(0, Play.Find("RopeJarAnimScript").transform.eulerAngles.x);

		Play.Level(6, 6);
		Assert.Null(Play.Find("DestroyMe"));
	}

	[Fact]
	public void LevelProps_ArrowSticksInGarbageEffectStartsLateAndTheManPoses()
	{
		Play.Level(5, 5);
		Play.Shoot();
		Play.Do("hit Level5/GarbageCollision");
		GameObject arrow = Play.Find("arr(Clone)");
		Assert.Equal("GarbageCollision", arrow.transform.parent.gameObject.name);
		Assert.Null(arrow.rigidbody);

		Play.Level(2, 2);
		Assert.Equal("Idle", GameObject.Find("Level2/TChar").animation.playing);
		Play.Do("wait 0.6");
		Assert.Equal("LeftHand", GameObject.Find("Level2/TChar").animation.playing);
		Play.Shoot();
		Play.Do("hit Level2/TChar/apple_shooter_4:joint2");
		NcParticleSystem effect = Play.Get<NcParticleSystem>("BloodEffect(Clone)");
		Assert.False(effect.enabled);
		Play.Do("wait 0.3");
		Assert.True(effect.enabled);
	}

	[Fact]
	public void LevelComplete_ScoresUnlockLeaderboardAchievementsAdsAndButtons()
	{
		var log = Play.Level(1);
		Play.Shoot();
		// show prints each GUI label after "Label ", so a label reading ": 1000" appears as "Label
		// : 1000".
		Play.Do("hit Level1/apple1", "wait 4", "show");
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
		Assert.Contains("Label : 1000", log.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		// The level's single apple is worth 1000: it is submitted to level one's leaderboard and
		// unlocks exactly one achievement.
		Assert.Equal(1000, PlayGameServices.scores[GSConfig.LB_1]);
		Assert.Equal(new[] { "achievement_level_1" }, PlayGameServices.achievements);
		Assert.Contains("FlurryAndroid.logEvent LevelComplete 1", log.ToString());
		Play.Do("click sharGui", "click moreGui", "click lidGui", "click achGui");
		Assert.Contains("Facebook_Temp.CallFBLogin", log.ToString());
		Assert.True(WebViewTest.ismoreGamesShowing);
		Assert.Contains("PlayGameServices.showAchievements", log.ToString());
		Play.Do("click homeGui");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailed_RetryReloadsHomeOpensMenuAndMoreGames()
	{
		var log = Play.Level(2, 2);
		Play.Shoot();
		Play.Do("hit Level2/TChar/apple_shooter_4:joint4", "wait 3", "click moreGui");
		Assert.True(WebViewTest.ismoreGamesShowing);
		Play.Do("click playGui");
		// Splitting on the message and subtracting one counts its occurrences: the level button's
		// load plus the retry's make two.
		Assert.Equal(2, log.ToString().Split("Loaded level InGame").Length - 1);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Play.Shoot();
		Play.Do("hit Level2/TChar/apple_shooter_4:joint4", "wait 3", "click homeGui");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameConfigs_OnceOnlyLinksResetAllCompletionHandlerAndPromoClick()
	{
		var log = Play.Start();
		// Rate and buy-pro open the same store URL; two calls of each must give two opens in all,
		// and after resetAll a third.
		gameConfigs.rateUs();
		gameConfigs.rateUs();
		gameConfigs.buyPro();
		gameConfigs.buyPro();
		Assert.Equal(2, log.ToString().Split("OpenURL market://details?id=com.daldalor.appleshooter").Length - 1);
		gameConfigs.promoUs();
		gameConfigs.promoUs();
		// Skip(1) counts the pieces after each match; the newline ties the match to the end of a
		// printed line.
		Assert.Single(log.ToString().Split("OpenURL " + LoadXML.imgLinkTo + "\n").Skip(1));
		gameConfigs.resetAll();
		gameConfigs.rateUs();
		Assert.Equal(3, log.ToString().Split("OpenURL market://details?id=com.daldalor.appleshooter").Length - 1);
		gameConfigs.completionHandler("no network", null);
		gameConfigs.completionHandler(null, "posted");
		Assert.Contains("Error: no network", log.ToString());
		Assert.Contains("posted", log.ToString());
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
		// The press and release at 1250,100 is expected to fall on what the level-fail actions put
		// up and open the promo link.
		Play.Do("down 1250 100", "up");
		Assert.Contains("OpenURL " + LoadXML.imgPromoLinkTo, log.ToString());
	}

	[Fact]
	public void AdActions_APagesListedActionsRunAndAnUnknownActionDoesNothing()
	{
		var log = Play.Start();
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 1);
		Assert.Contains("RateMe.askToRate com.daldalor.appleshooter", log.ToString());
		gameConfigs.mee.runActions(LoadXML.MENU_page, 1);
		Assert.True(Play.Find("PromoSet(Clone)"));
		// Start does not reset LoadXML's lists, so the unknown entry is removed right after the
		// run, before any assert.
		LoadXML.INGAMEfs.Add("Unknown");
		string before = log.ToString();
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		LoadXML.INGAMEfs.Remove("Unknown");
		// Only text printed by this run is checked, so lines printed earlier by boot and the two
		// pages above don't count.
		string after = log.ToString().Substring(before.Length);
		Assert.Contains("unity Run Action****************Unknown", after);
		Assert.DoesNotContain("Interstitial", after);
		Assert.DoesNotContain("RateMe", after);
	}
}
