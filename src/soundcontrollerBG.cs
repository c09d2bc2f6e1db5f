/*
 * Loops the bgsound clip on this object's AudioSource unless it is already playing, and stops it
 * on request.
 */
using UnityEngine;

public class soundcontrollerBG : MonoBehaviour 
{
	public AudioClip bgsound;

	public void playBGSound()
	{
		if(!audio.isPlaying)
		{
			audio.clip=bgsound;
			audio.loop=true;
			audio.Play ();
		}
	}

	public void StopBGSound()
	{
		audio.Stop ();
	}
}
