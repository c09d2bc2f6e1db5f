/*
 * On the first hit by an object named arr(Clone), adds one to the AppleShooted pref and has the
 * GameManager-tagged object run CheckLevelComplete; later hits are ignored.
 */
using UnityEngine;

public class AppleCollision : MonoBehaviour 
{
	bool shot = false;

	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.name == "arr(Clone)" && !shot)
		{
			shot = true;
			PlayerPrefs.SetInt("AppleShooted", PlayerPrefs.GetInt("AppleShooted") + 1);
			GameObject.FindWithTag("GameManager").SendMessage("CheckLevelComplete");
		}
	}	
}
