/*
 * Polls GameController's static counters every frame and sets LEVELCOMPLETE when the current
 * level's goal is met. Most levels need exact target and jar counts and set bonusscore to 20
 * points per unused second. Levels 4, 8 and 12 complete once 50 seconds have elapsed and leave
 * bonusscore unchanged.
 */
using UnityEngine;

public class StatusCheck : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//level1 completion check
		if ( GameController.currentLevel == 1 )
		{
			// The counts are compared with ==, so the goal holds only while both equal these
			// values exactly.
			if ( GameController.num_targets == 2 && GameController.num_jars == 1 )
			{
				
				// Example: with time_to_complete 50 and timer 32 the bonus is (50 - 32) * 20 =
				// 360. Because this runs every frame, the bonus is recomputed for as long as the
				// goal holds.
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}
		
		//level2 completion check
		if ( GameController.currentLevel == 2 )
		{
			if ( GameController.num_targets == 4 && GameController.num_jars == 1)
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}
		
		//level4 time check
		if ( GameController.currentLevel == 4 )
		{
			// A time-based goal: once timer reaches 50 seconds the level is complete, and no bonus
			// is set here.
			if ( GameController.timer >= 50  )
			{
				GameController.LEVELCOMPLETE = true;
			}
		}		
		
		//level3 completion check
		if ( GameController.currentLevel == 3 )
		{
			if ( GameController.num_targets == 2 && GameController.num_jars == 3 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}

		//level5 completion check
		if ( GameController.currentLevel == 5 )
		{
			if ( GameController.num_targets == 2 && GameController.num_jars == 5 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}
		
		//level6 completion check
		if ( GameController.currentLevel == 6 )
		{
			if ( GameController.num_targets == 2 && GameController.num_jars == 6 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}
		
		//level7 completion check
		if ( GameController.currentLevel == 7 )
		{
			if ( GameController.num_targets == 2 && GameController.num_jars == 5 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}

		//level8 time check
		if ( GameController.currentLevel == 8 )
		{
			if ( GameController.timer >= 50  )
			{
				GameController.LEVELCOMPLETE = true;
			}
		}		

		//level9 completion check
		if ( GameController.currentLevel == 9 )
		{
			// From level 9 on, only jars count toward completion.
			if ( GameController.num_jars == 8 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}		
		
		//level10 completion check
		if ( GameController.currentLevel == 10 )
		{
			if ( GameController.num_jars == 8 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}

		//level11 completion check
		if ( GameController.currentLevel == 11 )
		{
			if ( GameController.num_jars == 4 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}		
		
		//level12 time check
		if ( GameController.currentLevel == 12 )
		{
			// Level 12 is the one Start marks as the bonus level, so GameController handles this
			// flag in checkBonusLevelComplete.
			if ( GameController.timer >= 50)
			{
				GameController.LEVELCOMPLETE = true;
			}
		}

		
		//level13 completion check
		if ( GameController.currentLevel == 13 )
		{
			if ( GameController.num_jars == 8 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}		
		
		//level14 completion check
		if ( GameController.currentLevel == 14 )
		{
			// Needs 10 jars, the same number as the goal text Start shows for level 14; level 15
			// below needs 12.
			if ( GameController.num_jars == 10 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}
		
		//level15 completion check
		if ( GameController.currentLevel == 15 )
		{
			if ( GameController.num_jars == 12 )
			{
				
				GameController.bonusscore = (GameController.time_to_complete - GameController.timer)*20;
				GameController.LEVELCOMPLETE = true;
			}
		}						
	}
}
