/*
 * Spawns a "targetarrow" prefab from Resources at this object's position and rotation on Start and
 * then repeatedly, destroying each copy after 3.3 seconds.
 */
using UnityEngine;

public class generateCanonScript : MonoBehaviour 
{
	int counter = 0;

	void Start () 
	{
		generateCanon ();
	}
	
	void Update () 
	{
		counter ++;
		// Counts frames, not seconds, so the spawn rate changes with frame rate: at 60 frames per
		// second one appears about every 1.17 seconds.
		if(counter>=70)
		{
			generateCanon ();
			counter=0;
		}
	
	}

	GameObject generateCanon()
	{
		GameObject go=Instantiate (Resources.Load ("targetarrow")) as GameObject;
		go.transform.position=transform.position;
		go.transform.rotation=transform.rotation;
		Destroy (go, 3.3f);
		return go;
	}
}
