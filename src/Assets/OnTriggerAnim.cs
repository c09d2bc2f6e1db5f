/*
 * Turns an arrow hit on one body joint into a ragdoll death. When a collider named "arr(Clone)"
 * enters this trigger, the level object is told to release its apples, and the arrow is replaced
 * by a stuck copy and a blood effect. AnimateChar then spawns the ragdoll once, reports the
 * failure to the GameManager and destroys the original character. After that it parents a second
 * arrow and a blood flood to the ragdoll part picked from this joint's name, and pushes that part
 * with an explosion force. The level number comes from the PlayerPrefs key "Level", which is used
 * to find the "Level<n>" object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class OnTriggerAnim : MonoBehaviour {
	public string s;
	Vector3 headApplePos;
	GameObject headApp;
	bool animating = false;
	Animation charAnimation;
	GameObject lev;
	GameObject charact;
	string idlePosName;
	GameObject shootArrow;
	string colliderName;
	bool playShot = false;
	// Use this for initialization
	void Start () {
		charAnimation = GameObject.Find("TChar").animation;
		// For example, level 3 looks up "Level3". If there is no such object, charact stays null.
		lev = GameObject.Find("Level" + PlayerPrefs.GetInt("Level").ToString());
		if(lev != null)
		charact = lev.transform.FindChild("TChar").gameObject;
		SetIdlePosName ();
		}
	/// <summary>
	/// Levels outside 1 to 10 leave idlePosName null. Some levels share a name, such as 4 and 6,
	/// which both use "level6".
	/// </summary>
	void SetIdlePosName()
	{
		switch(PlayerPrefs.GetInt("Level"))
		{
		case 1:	idlePosName = "Idle";		break;
			case 2: idlePosName = "IdleT";	break;
			case 3:	idlePosName = "level3";	break;
			case 4:	idlePosName = "level6";	break;
			case 5:	idlePosName = "level5";	break;
			case 6:	idlePosName = "level6";	break;
			case 7:	idlePosName = "IdleT";	break;
			case 8: idlePosName = "level3";	break;
			case 9: idlePosName = "level5";
			Debug.Log("Level5   Pos");		break;
			case 10:idlePosName = "IdleT";	break;
		}
	}
	void OnTriggerEnter(Collider coll){
		// Unity names an instantiated copy "<prefab>(Clone)", so only spawned copies of the arr
		// prefab count as hits.
		if(coll.gameObject.name == "arr(Clone)")
		{
			// Sends DeActiveIsK, which makes the level's apples fall. The level object must exist
			// here, or Find returns null.
			GameObject.Find("Level" + PlayerPrefs.GetInt("Level").ToString()).SendMessage("DeActiveIsK");
			Debug.Log(PlayerPrefs.GetInt("Level"));
			Destroy(coll.gameObject);
		
			playShot = true;
			// This first copy stays on this joint with physics enabled, and the copy made in
			// AnimateChar goes onto the ragdoll.
			shootArrow  = Instantiate(Resources.Load("arrMe")) as GameObject;
			Instantiate(Resources.Load("BloodEffect"), coll.transform.position, coll.transform.rotation);//blood effect..
			shootArrow.rigidbody.isKinematic = false;
			shootArrow.transform.position = coll.transform.position;
			shootArrow.transform.parent = this.transform;
			shootArrow.transform.rotation = coll.transform.rotation;
			Debug.Log("Hittttttttttttttttt");

			AnimateChar(coll);
		}
	}
	void Update()
	{
	}
	void CheckHitPoint(GameObject ragdoll)
	{
	}
	void AnimateChar(Collider coll)
	{
		GameObject GameLev=	GameObject.Find("Level"+PlayerPrefs.GetInt("Level").ToString());
		GameObject originalChar=	GameLev.transform.FindChild("TChar").gameObject;
		// Only one ragdoll clone is spawned, even if AnimateChar runs again.
		if(GameObject.Find("TCharRag(Clone)") == null)
		{
			Instantiate(Resources.Load ("TCharRag"), originalChar.transform.position, originalChar.transform.rotation);
		}
		GameObject.FindWithTag("GameManager").SendMessage("LevelFailByTime");
					Destroy (originalChar);
					// Destroy is deferred until the end of the frame, so objects under
					// originalChar can still be found by name here.
					if(GameObject.Find(gameObject.name) != null)
		{
				print(GameObject.Find("TCharRag(Clone)"));
						GameObject ragdoll = null;
						print(gameObject.name);
							// Maps the hit joint to a ragdoll tag. A name without the " 1" suffix
							// maps to the right side, for example "joint7" gives ragRHand and
							// "joint7 1" gives ragLHand. Any unlisted name falls back to
							// ragMiddle.
							switch(gameObject.name)
								{
								case "apple_shooter_4:joint2"	:ragdoll = GameObject.FindWithTag("ragMiddle");break;
								case "apple_shooter_4:joint3"	:ragdoll = GameObject.FindWithTag("ragMiddle");break;
								case "apple_shooter_4:joint4"	:ragdoll = GameObject.FindWithTag("ragHead");break;
								case "apple_shooter_4:joint7 1"	:ragdoll = GameObject.FindWithTag("ragLHand");break;
								case "apple_shooter_4:joint8 1"	:ragdoll = GameObject.FindWithTag("ragLElbow");break;
								case "apple_shooter_4:joint9 1"	:ragdoll = GameObject.FindWithTag("ragLElbow");break;
								case "apple_shooter_4:joint7"	:ragdoll = GameObject.FindWithTag("ragRHand");break;
								case "apple_shooter_4:joint8"	:ragdoll = GameObject.FindWithTag("ragRElbow");break;
								case "apple_shooter_4:joint9"	:ragdoll = GameObject.FindWithTag("ragRElbow");break;
								case "apple_shooter_4:joint47"	:ragdoll = GameObject.FindWithTag("ragLHip");break;
								case "apple_shooter_4:joint48"	:ragdoll = GameObject.FindWithTag("ragLKnee");break;
								case "apple_shooter_4:joint49"	:ragdoll = GameObject.FindWithTag("ragLFoot");break;
								case "apple_shooter_4:joint57"	:ragdoll = GameObject.FindWithTag("ragRHip");break;
								case "apple_shooter_4:joint48 1":ragdoll = GameObject.FindWithTag("ragRKnee");break;
								case "apple_shooter_4:joint49 1":ragdoll = GameObject.FindWithTag("ragRFoot");break;
								default: ragdoll = GameObject.FindWithTag("ragMiddle");break;
							}
			
			GameObject shootArrow  = Instantiate(Resources.Load("arrMe")) as GameObject;
			ChangeCamPos();
			Debug.Log(shootArrow.tag);
			// Kinematic, so the arrow stays fixed in the ragdoll part it is parented to instead of
			// simulating on its own.
			shootArrow.rigidbody.isKinematic = true;
			shootArrow.transform.position = coll.transform.position;
			shootArrow.transform.rotation = coll.transform.rotation;
			shootArrow.transform.parent = ragdoll.transform;	
			
			GameObject bloodFlood = Instantiate(Resources.Load("BloodFlood"), coll.transform.position, coll.transform.rotation) as GameObject;		
			bloodFlood.transform.parent = shootArrow.transform;
		
		AudioSource.PlayClipAtPoint(Resources.Load("LEVELFAIL") as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					// A force of 500 centred on the part itself with a radius of 100 throws that
					// limb away from the hit.
					ragdoll.rigidbody.AddExplosionForce(500, ragdoll.transform.position, 100f);
			Debug.Log("Collider Found ");
		}
		playShot = false;
	}
	void ChangeCamPos()
	{
		Camera mainCam = Camera.main;
		// The leading "/" limits the search to a root object TCharRag(Clone) that has a child
		// Camera1. Copying the main camera's pose there lets the ragdoll view start from the same
		// spot.
		if(GameObject.Find("/TCharRag(Clone)/Camera1"))
		{
			GameObject dumCam = GameObject.Find("/TCharRag(Clone)/Camera1");						//when you found the main camera dummy camera should be replace by it..to get good explo effect..
			dumCam.transform.position = mainCam.transform.position;
			dumCam.transform.rotation = mainCam.transform.rotation;
		}
	}
	/// <summary>
	/// Stores 1 as currentLevel, waits 4 seconds, then asks the GameManager to run LevelFail.
	/// </summary>
	IEnumerator Reset()
	{
		PlayerPrefs.SetInt("currentLevel", 1);
		yield return new WaitForSeconds(4);
		playShot = true;
		
		GameObject.FindWithTag("GameManager").SendMessage("LevelFail");
		Debug.Log("Reset");
	}
}
