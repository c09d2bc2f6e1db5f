/*
 * Plays a looping pose on a character, chosen by posName at startup. Start caches the two apple
 * positions and the Animation component, then ApplyPos either crossfades one idle clip or starts
 * one of three coroutines. Each coroutine plays a timed series of crossfades and then restarts
 * itself by name. The loop goes on until GameManager.levelFailed is true or anim is missing when a
 * cycle begins. Pos3 also swaps which apple object is active as the hands alternate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterCont : MonoBehaviour
{
	public GameObject appleRight, appleLeft;
	Vector3 appleLeftPos, appleRightPos;
	public string posName = "Pos2";
	Animation anim;
	// Use this for initialization
	void Start ()
	{
		// appleRight is read only when appleLeft is set, so both are expected to be assigned
		// together.
		if (appleLeft)
		{
			appleLeftPos = appleLeft.transform.position; appleRightPos = appleRight.transform.position;
		}
		// This must run before ApplyPos, because the Idle and Tpose cases crossfade on anim
		// directly.
		anim = GetComponent<Animation>();
		ApplyPos();

	} 
	void ApplyPos()
	{
		// A posName that matches no case plays nothing.
		switch(posName)
		{
		case  "Idle":anim.CrossFade("IdleState");
		break;
		case  "Tpose":anim.CrossFade("Tpos");
		break;
		case "Pos1":StartCoroutine("Pos1");
			break;
			case "Pos2":StartCoroutine("Pos2");
			break;
			case "Pos3":StartCoroutine("Pos3");
			break;
		}
	}
	// Update is called once per frame
	void Update ()
	{
	}
	IEnumerator Pos1()
	{
		if (anim && ! GameManager.levelFailed)
		{
			anim.CrossFade("CSawIdle");
			yield return new WaitForSeconds(0.5f);
			anim.CrossFade("Csaw");
			Debug.Log("Left Hand Playing");
			yield return new WaitForSeconds(0.625f);
			anim.CrossFade("CSawIdle");							//Right push
			yield return new WaitForSeconds(0.5f);
			anim.CrossFade("Csaw1");
			yield return new WaitForSeconds(0.792f);
			// The coroutine restarts itself by string name, so StopCoroutine("Pos1") can end the
			// loop. One cycle lasts 0.5 + 0.625 + 0.5 + 0.792 = 2.417 seconds.
			StartCoroutine("Pos1");
		}
	} 
	IEnumerator Pos2()
	{
		if (anim && ! GameManager.levelFailed)
		{
			anim.CrossFade("Idle");
			yield return new WaitForSeconds(0.5f);						//	Left push
			anim.CrossFade("LeftHand");
			Debug.Log("Left Hand Playing");
			yield return new WaitForSeconds(1f);
			anim.CrossFade("Idle");
			yield return new WaitForSeconds(0.5f);							//right push
			anim.CrossFade("RightHand");
			yield return new WaitForSeconds(1f);
			StartCoroutine("Pos2");
		}
	}
	IEnumerator Pos3()
	{
		if (anim && ! GameManager.levelFailed)
		{
			if(appleLeft){appleRight.SetActive(true);	appleLeft.SetActive(false);}
			anim.CrossFade("Idle");
			yield return new WaitForSeconds(0.5f);						//left push
			Debug.Log("Happen Here");
			anim.CrossFade("singleHand");
			// Puts the left apple back at the position cached in Start each time the single-hand
			// clip begins.
			if(appleLeft){appleLeft.SetActive(false);appleRight.SetActive(true);appleLeft.transform.position = appleLeftPos;}
			yield return new WaitForSeconds(1.792f);
			anim.CrossFade("IdleS2");
			if(appleLeft){appleRight.SetActive(false);appleLeft.SetActive(true);}
			yield return new WaitForSeconds(0.5f);
			
			if(appleLeft){appleRight.SetActive(false);appleLeft.SetActive(true);}
			anim.CrossFade("singleHand2");
			yield return new WaitForSeconds(1.792f);
			anim.CrossFade("Idle");
			yield return new WaitForSeconds(0.5f);
			StartCoroutine("Pos3");
		}
	}
}
