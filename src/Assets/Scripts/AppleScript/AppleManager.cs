/*
 * Switches the apple rigidbodies between held and falling. ActiveIsK makes the first index entries
 * kinematic, and DeActiveIsK releases the first legthI entries, nudges them, moves them under
 * appleHold and turns off any Animator on them.
 */
using UnityEngine;
public class AppleManager : MonoBehaviour {
	public static int index;
	public GameObject[] apple = new GameObject[index];
	public int legthI = 0;
	// Use this for initialization
	void Start () {
	}
	void ActiveIsK()
	{
		for(int i = 0; i < index; i++){		
			
			if(apple[i] != null)
			{
				apple[i].rigidbody.isKinematic = true;
			}
		}		
	}
	void DeActiveIsK()
	{
		Debug.Log("DeActive");
		for(int i = 0; i < legthI; i++){
			Debug.Log(legthI);
			if(apple[i] != null)
			{
				Debug.Log("False Apple");
				apple[i].rigidbody.isKinematic = false;
				apple[i].rigidbody.AddForce(1,1,1);
				apple[i].transform.parent = GameObject.Find("appleHold").transform;
				if(apple[i].GetComponent<Animator>())
				apple[i].GetComponent<Animator>().enabled = false;
				Debug.Log(i);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
