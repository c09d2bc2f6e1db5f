using UnityEngine;

public class fanRotatScript : MonoBehaviour 
{
	public string axis="x";
	Vector3 anglee=new Vector3(0,0,0);
	public float speed=1f;

	void Update () 
	{
		if(axis=="x")
			anglee.x=speed;
		if(axis=="y")
			anglee.y=speed;
		transform.Rotate (anglee);
	}
}
