using UnityEngine;

public class DestroyMe : MonoBehaviour {
		
	/// <summary>
	/// Delay in seconds before destruction. A value of 0 destroys the object at the end of the
	/// current frame.
	/// </summary>
	public float time = 0;
	
	// Use this for initialization
	void Start ()
	{
		Destroy (gameObject, time);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
