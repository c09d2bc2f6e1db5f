/*
 * Shows one of six child bow models and sets GameController.bowStrength to match the chosen
 * number. Start caches the six children by name, stores this instance in the static bows field for
 * other scripts, then applies the static currentBow. Each branch of switchTo writes all six
 * renderer flags, so whichever bow was visible before is hidden without tracking it.
 */
using UnityEngine;

public class BowSwitcher : MonoBehaviour 

{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static BowSwitcher bows;
	/// <summary>
	/// switchTo never writes this, so callers that want the choice remembered must set it
	/// themselves.
	/// </summary>
	public static int currentBow =1;

	GameObject bow1;
	GameObject bow2;
	GameObject bow3;
	GameObject bow4;
	GameObject bow5;
	GameObject bow6;
	
	void Start () 
	{
		bows=this;
		// Each child bow1 to bow6 must exist directly under this object, or FindChild returns null
		// and reading gameObject throws, leaving later fields unset.
		bow1=gameObject.transform.FindChild ("bow1").gameObject;
		bow2=gameObject.transform.FindChild ("bow2").gameObject;
		bow3=gameObject.transform.FindChild ("bow3").gameObject;
		bow4=gameObject.transform.FindChild ("bow4").gameObject;
		bow5=gameObject.transform.FindChild ("bow5").gameObject;
		bow6=gameObject.transform.FindChild ("bow6").gameObject;
		switchTo (currentBow);
		
	}

/// <summary>
/// Example: switchTo(3) shows only bow3 and sets strength to 4500, while switchTo(2) gives 4200.
/// </summary>
public void switchTo(int bno)
{
		if(bno==1)
		{
			bow1.renderer.enabled=true;
			bow2.renderer.enabled=false;
			bow3.renderer.enabled=false;
			bow4.renderer.enabled=false;
			bow5.renderer.enabled=false;
			bow6.renderer.enabled=false;
			GameController.bowStrength=4000;
		}
		else if(bno==2)
		{
			bow1.renderer.enabled=false;
			bow2.renderer.enabled=true;
			bow3.renderer.enabled=false;
			bow4.renderer.enabled=false;
			bow5.renderer.enabled=false;
			bow6.renderer.enabled=false;
			GameController.bowStrength=4200;
		}
		else if(bno==3)
		{
			bow1.renderer.enabled=false;
			bow2.renderer.enabled=false;
			bow3.renderer.enabled=true;
			bow4.renderer.enabled=false;
			bow5.renderer.enabled=false;
			bow6.renderer.enabled=false;
			GameController.bowStrength=4500;
		}
		else if(bno==4)
		{
			bow1.renderer.enabled=false;
			bow2.renderer.enabled=false;
			bow3.renderer.enabled=false;
			bow4.renderer.enabled=true;
			bow5.renderer.enabled=false;
			bow6.renderer.enabled=false;
			GameController.bowStrength=4700;
		}
		else if(bno==5)
		{
			bow1.renderer.enabled=false;
			bow2.renderer.enabled=false;
			bow3.renderer.enabled=false;
			bow4.renderer.enabled=false;
			bow5.renderer.enabled=true;
			bow6.renderer.enabled=false;
			GameController.bowStrength=4900;

		}
				else if(bno==6)
				{
						bow1.renderer.enabled=false;
						bow2.renderer.enabled=false;
						bow3.renderer.enabled=false;
						bow4.renderer.enabled=false;
						bow5.renderer.enabled=false;
						bow6.renderer.enabled=true;
						GameController.bowStrength=4900;
		
				}
		else{
			bow1.renderer.enabled=true;
			bow2.renderer.enabled=false;
			bow3.renderer.enabled=false;
			bow4.renderer.enabled=false;
			bow5.renderer.enabled=false;
			bow6.renderer.enabled=false;
			GameController.bowStrength=5000; 
		}

}
	


}
