/*
 * Swings the object back and forth about its x axis without end. Start tweens it to -80, and each
 * completion callback starts a tween to the opposite angle that names the other callback, so
 * onComp1 and onComp2 keep alternating.
 */
using UnityEngine;

public class RopeJarAnimScript : MonoBehaviour 
{

	/// <summary>
	/// Seconds for each single swing between -80 and 80.
	/// </summary>
	public float time = 1f;

	void Start () 
	{

		iTween.RotateTo (this.gameObject,iTween.Hash("x",-80,"time",time,"easeType","easeInOutQuad",
		                                             "OnComplete","onComp1"));
	}

	void onComp1()
	{
		print ("tween COmpleted");
		iTween.RotateTo (this.gameObject,iTween.Hash("x",80,"time",time,"easeType","easeInOutQuad",
			                                             "OnComplete","onComp2"));
	}

	void onComp2()
	{
		print ("tween COmpleted");
		iTween.RotateTo (this.gameObject,iTween.Hash("x",-80,"time",time,"easeType","easeInOutQuad",
			                                             "OnComplete","onComp1"));
	}
}
