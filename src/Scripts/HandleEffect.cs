using UnityEngine;
using System.Collections;

public class HandleEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Keeps the particle system off for 0.2 seconds after Start.
        GetComponent<NcParticleSystem>().enabled = false;
        StartCoroutine("EnableEffect");
	}

    IEnumerator EnableEffect()
    {
        yield return new WaitForSeconds(0.2f);
        GetComponent<NcParticleSystem>().enabled = true;
    }

	
	// Update is called once per frame
	void Update () {
	
	}
}
