/*
 * Runs xUnit facts against the game through the Play helper, which starts the game or a level,
 * drives it with scripted steps such as waits, clicks, presses, moves and hits, and hands back a
 * log. Each fact first sets PlayerPrefs values or static fields, then acts, then checks
 * PlayerPrefs, scene names, positions, textures, flags or the log text. Calls are counted by
 * splitting the log on a marker and taking the piece count minus one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void Locks_LevelsAboveLevelsUnlockedOnly()
	{
		Play.Start();
		// With 5 levels unlocked, the buttons for levels 2 to 5 must show something other than the
		// lock texture, and those for 6 to 10 must show it.
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		Application.LoadLevel("Menu");
		Play.Do("wait 0.1");
		MenuManager menu = Play.Get<MenuManager>("MenuManager");
		Assert.All(new[] { menu.twoGui, menu.threeGui, menu.fourGui, menu.fiveGui }, g => Assert.NotEqual(menu.lockTexture, g.texture));
		Assert.All(new[] { menu.sixGui, menu.sevenGui, menu.eightGUi, menu.nineGui, menu.tenGui }, g => Assert.Equal(menu.lockTexture, g.texture));
	}

	[Fact]
	public void ReplayedLevel_UnlocksNothingMoreAndNextGoesToTheLevelAfter()
	{
		Play.Level(1, 5);
		Play.Shoot();
		Play.Do("hit Level1/apple1", "wait 3");
		// Finishing level 1 must leave LevelsUnlocked at 5, and Next must then store level 2 and
		// load the InGame scene.
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		Play.Do("click playGui");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal("InGame", Application.loadedLevelName);
	}

	[Fact]
	public void LastLevel_CompletesAsWin()
	{
		Play.Level(10, 10);
		// AppleShooted starts at 9 before apple10 is hit; the win title is expected at y 0.68 and
		// the complete title moved off to y -1.
		PlayerPrefs.SetInt("AppleShooted", 9);
		Play.Shoot();
		Play.Do("hit Level10/apple10", "wait 3");
		Assert.Equal("Win", PlayerPrefs.GetString("Win"));
		Assert.Equal(0.68f, Play.Find("titlWinGui").transform.position.y, 3);
		Assert.Equal(-1f, Play.Find("titlComGui").transform.position.y, 3);
	}

	[Fact]
	public void Aim_TheLookAtPointStaysWithin20OfItsStart()
	{
		Play.Level(2, 2);
		// The pointer sweeps x from 600 to 3000 in steps of 20, 121 moves, yet the look-at point
		// must end at z -10 and y 2.
		for (int x = 600; x <= 3000; x += 20)
			Play.Do("move " + x + " 400");
		Play.Do("wait 0.1");
		Assert.Equal(-10, Play.Find("LookAts").transform.position.z, 3);
		Assert.Equal(2, Play.Find("LookAts").transform.position.y, 3);
	}

	[Fact]
	public void EarlyRelease_IsAWrongShotAndStopsThePullSound()
	{
		Play.Level(2, 2);
		// A press released after 0.1 s must spawn no arrow clone, set wrongShoot, silence the pull
		// sound and leave 4 arrows.
		Play.Do("down 600 400", "wait 0.1", "up");
		Assert.Null(Play.Find("arr(Clone)"));
		Assert.True(Play.Get<Animator>("bowarrow1").GetBool("wrongShoot"));
		Assert.False(soundcontroller.bowBool);
		Assert.False(Play.Get<AudioSource>("soundclipps").isPlaying);
		Assert.Equal(4, GameController.totalArrows);
	}

	[Fact]
	public void HelpPopup_PausesLevel1UntilTappedAndItsTimeIsNotCounted()
	{
		Play.Start();
		Play.Do("click playGui", "wait 1", "click oneGui", "wait 5");
		Assert.True(GameController.gamePaused);
		// Tapping at 1050, 600 closes the popup; revtime 48 after the waits shows that the 5 s
		// spent paused was not counted.
		Play.Do("down 1050 600", "up", "wait 2");
		Assert.False(GameController.gamePaused);
		Assert.Equal(48, GameController.revtime);
	}

	[Fact]
	public void AdMob_OnlyWhenItsTimerHasRunOutAndNoAdsIsNotTrue()
	{
		var log = Play.Start();
		Play.Do("wait 1");
		Assert.Equal(1, gameConfigs.adMobsCount);
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(1, gameConfigs.adMobsCount);
		// Setting adShownAt to -1000 makes the timer count as run out, so from here only NoAds
		// decides whether a third run shows an ad.
		gameConfigs.adShownAt = -1000;
		PlayerPrefs.SetString("NoAds", "true");
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(1, gameConfigs.adMobsCount);
		PlayerPrefs.SetString("NoAds", "false");
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(2, gameConfigs.adMobsCount);
		Assert.Equal(2, log.ToString().Split("AdMobAndroid.displayInterstital").Length - 1);
	}

	[Fact]
	public void Chartboost_InsteadOfAdMobAfterAdmobMaxReqAndOnlyAfterTheMenuShowedTwice()
	{
		var log = Play.Start();
		Play.Do("wait 1");
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
		Assert.DoesNotContain("ChartboostAndroid.showInterstitial", log.ToString());
		// With showedtimes at 3, the same fail-page run now logs exactly one Chartboost
		// interstitial.
		MenuManager.showedtimes = 3;
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
		Assert.Single(log.ToString().Split("ChartboostAndroid.showInterstitial").Skip(1));
		// Pushing the count past AdmobMaxReq makes the in-game run use Chartboost, so the AdMob
		// marker stays at one.
		gameConfigs.adMobsCount = LoadXML.AdmobMaxReq + 1;
		gameConfigs.adShownAt = -1000;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(2, log.ToString().Split("ChartboostAndroid.showInterstitial").Length - 1);
		Assert.Single(log.ToString().Split("AdMobAndroid.displayInterstital").Skip(1));
	}

	[Fact]
	public void Achievements_OfTheLevelsCompletedSoFar()
	{
		Play.Start();
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		// With 4 unlocked, the achievements for levels 1 to 3 are expected, in that order.
		GSConfig.checkAchievments();
		Assert.Equal(new[] { "achievement_level_1", "achievement_level_2", "achievement_level_3" }, PlayGameServices.achievements);
	}

	[Fact]
	public void BackgroundSound_StartsUnlessPlayingAndStops()
	{
		var log = Play.Level(2, 2);
		soundcontrollerBG bg = Play.Get<soundcontrollerBG>("soundbg");
		bg.playBGSound();
		Assert.Single(log.ToString().Split("Sound bgsound").Skip(1));
		bg.StopBGSound();
		Assert.False(bg.audio.isPlaying);
		// Restarting after the stop must log a second bgsound entry and play on loop.
		bg.playBGSound();
		Assert.True(bg.audio.loop);
		Assert.Equal(2, log.ToString().Split("Sound bgsound").Length - 1);
	}
}
