/*
 * Makes a fired arrow clone stick here by removing its rigidbody and parenting it.
 */
using UnityEngine;

public class GarbageCollision : MonoBehaviour 
{
	
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.name == "arr(Clone)")
		{
			Destroy(coll.gameObject.rigidbody);
			coll.gameObject.transform.parent = this.transform;
		}
	}	
}
