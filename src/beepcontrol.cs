/*
 * Plays a beep clip on the attached AudioSource and exposes the instance through a static field;
 * isplaying keeps repeated start calls from restarting the clip until stopBeepSound clears it.
 */
using UnityEngine;

public class beepcontrol : MonoBehaviour 
{
	public AudioClip beepsound;
	bool isplaying=false;

	public static beepcontrol obj;

	void Start () 
	{
		obj=this;
	}

	public void startBeepSound()
	{
		if(isplaying==false)
		{
			audio.clip=beepsound;
		
			audio.Play ();
			isplaying=true;
		}
	}

	public void stopBeepSound()
	{
		isplaying=false;
		audio.Stop ();
	}

	void Update () 
	{
	
	}
}
