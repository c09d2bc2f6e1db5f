using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game from the example host as a new player would, and plays it with the host's commands.
public static class Play
{
	static readonly string[] LevelButtons = { "oneGui", "twoGui", "threeGui", "fourGui", "fiveGui", "sixGui", "sevenGui", "eightGUi", "nineGui", "tenGui" };

	// A new run of the game with no prefs; returns what it prints from then on.
	public static StringWriter Start()
	{
		StringWriter log = new StringWriter();
		// Each Start swaps the console writer, so a log returned earlier stops growing.
		Console.SetOut(log);
		GameController.helprun = false;
		MenuManager.showedtimes = 0;
		gameConfigs.adMobsCount = 0;
		// This lets the first ad go out right away: a menu ad shows one second after boot.
		gameConfigs.adShownAt = -120;
		gameConfigs.promoteClickOnce = false;
		gameConfigs.resetAll();
		WebViewTest.ismoreGamesShowing = false;
		// signedIn is private and the stub has no sign-out, so reflection resets it.
		typeof(PlayGameServices).GetField("signedIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		PlayGameServices.scores.Clear();
		PlayGameServices.achievements.Clear();
		PlayerPrefs.DeleteAll();
		Host.Boot();
		return log;
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	// From the menu into level n, with level 1's help popup tapped away.
	public static StringWriter Level(int n, int unlocked = 1)
	{
		StringWriter log = Start();
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		// n must be 1 to 10. Any other value throws on LevelButtons.
		Do("click playGui", "wait 1", "click " + LevelButtons[n - 1], "wait 0.5");
		// Level 1 opens paused under a help popup. It is tapped away here.
		if (n == 1)
			Do("click helppopup");
		return log;
	}

	// Pulls the bow until it is ready and shoots.
	public static void Shoot() { Do("down 600 400", "wait 0.7", "up"); }

	public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
}
