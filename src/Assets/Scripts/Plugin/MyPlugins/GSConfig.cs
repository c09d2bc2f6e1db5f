/*
 * Holds leaderboard and achievement ids; checkAchievments calls PlayGameServices.unlockAchievement
 * for each level below the LevelsUnlocked pref, capped at ten, so a pref of 4 unlocks ACH[0] to
 * ACH[2] and a pref of 0 or 1 unlocks none.
 */
using UnityEngine;

public class GSConfig
{
	public static string LB_1 = "leaderboard_total_score";

	public static string[] ACH = {
		"achievement_level_1", "achievement_level_2", "achievement_level_3", "achievement_level_4", "achievement_level_5",
		"achievement_level_6", "achievement_level_7", "achievement_level_8", "achievement_level_9", "achievement_level_10"
	};

	public static void checkAchievments()
	{
		for (int level = 1; level < PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) && level <= ACH.Length; level++)
		{
			PlayGameServices.unlockAchievement(ACH[level - 1]);
		}
	}
}
