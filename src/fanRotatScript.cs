/*
 * Spins the object each frame by speed degrees about x or y; any other axis string leaves it
 * still.
 */
using UnityEngine;

public class fanRotatScript : MonoBehaviour 
{
	public string axis="x";
	Vector3 angle=new Vector3(0,0,0);
	public float speed=1f;

	void Update () 
	{
		if(axis=="x")
			angle.x=speed;
		if(axis=="y")
			angle.y=speed;
		transform.Rotate (angle);
	}
}
