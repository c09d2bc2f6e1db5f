// Stand-ins for the other plug-ins that can't be had here: Google Universal Analytics (Analytics), FXMaker's
// particle component (NcParticleSystem), the more-games web view (WebViewTest) and Facebook sign-in and share
// (Facebook_Temp). Each prints what it is asked; nothing is shown or sent.
using UnityEngine;

public class GoogleUniversalAnalytics
{
	public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue) { Debug.Log("Analytics " + eventCategory + ": " + eventAction); }
}

public class Analytics : MonoBehaviour
{
	public static Analytics Instance;
	public static GoogleUniversalAnalytics gua = new GoogleUniversalAnalytics();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}

public class NcParticleSystem : MonoBehaviour { }

public class WebViewTest : MonoBehaviour
{
	public static WebViewTest mee;
	public static bool ismoreGamesShowing;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void myStart()
	{
		ismoreGamesShowing = true;
		Debug.Log("WebViewTest.myStart: more games shown");
	}

	public void myStart2() { Debug.Log("WebViewTest.myStart2"); }

	public void hidWebView()
	{
		ismoreGamesShowing = false;
		Debug.Log("WebViewTest.hidWebView: more games hidden");
	}
}

public class Facebook_Temp : MonoBehaviour
{
	public static Facebook_Temp fbTemp;

	void Awake()
	{
		fbTemp = this;
		DontDestroyOnLoad(gameObject);
	}

	public void CallFBLogin() { Debug.Log("Facebook_Temp.CallFBLogin: sign in and share"); }
}
