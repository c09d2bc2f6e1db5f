/*
 * Plays four assigned clips through the object's one AudioSource, so each new sound replaces the
 * clip before it.
 */
using UnityEngine;

public class soundcontroller : MonoBehaviour 
{
	public AudioClip bowpullsound;
	public AudioClip bowreleasesound;
	public AudioClip levelcompletesound;
	public AudioClip levelfailsound;

	public static bool bowBool=false;

	void playsound(AudioClip clip)
	{
		audio.clip=clip;
		audio.Play ();
	}

	public void bowpull()
	{
		playsound (bowpullsound);
	}

	public void bowrelease()
	{
		playsound (bowreleasesound);
	}

	public void levelcomplete()
	{
		playsound (levelcompletesound);
	}

	public void levelfail()
	{
		playsound (levelfailsound);
	}

	void Update () 
	{
		// A raised bowBool stops only the bow-pull clip, but it is cleared either way.
		if(bowBool)
		{
			if(audio.clip==bowpullsound)
				audio.Stop ();
			bowBool=false;
		}
	}
}
