// Stand-in for the Google Play Games plug-in (sign-in, leaderboard, achievements; can't be had here): sign-in
// always succeeds, each call prints what it does, and what was submitted and unlocked is kept.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { GPGLeaderboardTimeScopeAllTime }

public static class PlayGameServices
{
	static bool signedIn;
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	public static readonly List<string> achievements = new List<string>();

	public static bool isSignedIn() { return signedIn; }
	public static void authenticate() { signedIn = true; Debug.Log("PlayGameServices.authenticate: signed in"); }
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) { Debug.Log("PlayGameServices.showLeaderboard " + leaderboardId + " " + timeScope); }
	public static void showAchievements() { Debug.Log("PlayGameServices.showAchievements " + string.Join(", ", achievements)); }

	public static void submitScore(string leaderboardId, long score)
	{
		scores[leaderboardId] = score;
		Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification = true)
	{
		if (!achievements.Contains(achievementId))
			achievements.Add(achievementId);
		Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
	}
}
