/*
 * Acts as a persistent hub for ads, rating and analytics on Android. Awake keeps the object alive
 * across scene loads and exposes it as mee. Start, when LoadXML.ForMobile is set, initialises the
 * AdMob and Chartboost plugins, requests the first interstitial and subscribes to their events. It
 * then seeds PlayerPrefs defaults and, when popUpRequire is set, downloads a promo image.
 * runActions maps a page name from LoadXML to an action list, which loadActions runs to show ads,
 * the rate dialog or a promo prefab, and it logs the page to Flurry and Analytics. Update handles
 * the back key and clicks on the promo image.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class gameConfigs : MonoBehaviour
{
	public static bool isLoggedinOnFacebook;
	public static bool haspublishpermissions;
	public static gameConfigs mee;
	static AndroidJavaObject pushwoosh;
	public static bool rateClickedOnce = false;
	public static bool promoteClickOnce = false;
	static bool mgClickedOnce = false;
	static bool FbClickedOnce = false;
	static bool buyProClickedOnce = false;
	static bool gamePromoClickedOnce = false;
	static bool gamePromoClickedOnce2 = false;

	public static int adMobsCount = 0;
	public static bool AdmobReady;
	public static bool rated = false;
	public static bool backClicked = false;
	/// <summary>
	/// Starting at -120 lets the first ad pass the timer check at once whenever AdmobTimer is 120
	/// or less. For example, with a timer of 60 the threshold is -60.
	/// </summary>
	public static float adShownAt = -120;
	
	public static string APP_ID = "com.daldalor.appleshooter";
	/// <summary>
	/// Used as the loop counter in loadActions.
	/// </summary>
	int k=0;
	public AndroidJavaClass jo;

	string action = string.Empty;

	//----------------------------------------------------------
	GameObject menuImg; 
	
	void Awake()
	{
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Kept alive across scene loads. mee gives static code a way to reach this instance.
		GameObject.DontDestroyOnLoad(gameObject);
		mee = this;
	}
	
	// Use this for initialization
	void Start()
	{
		if (LoadXML.ForMobile) {
			AdMobAndroid.init ("YOUR_ADMOB_PUBLISHER_ID");
			AdMobAndroid.requestInterstital (LoadXML.ADMOB_ID);
			AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
			AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			ChartboostAndroid.init(LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2, true);
			ChartboostAndroid.cacheInterstitial("splash-screen");
			ChartboostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
			ChartboostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
			RateMeListener.OnRateClickedEvent += OnRateClicked;
			RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
			// The "remind me" delay is set to one second.
			RateMe.setRemindMeDelay (new TimeSpan (0, 0, 0, 1));
		}


		// Defaults are written only when the key is missing, so stored values survive restarts.
		if (!PlayerPrefs.HasKey ("newgamename")) {
			PlayerPrefs.SetString ("newgamename", "somegame");
		}
		if (!PlayerPrefs.HasKey ("oldgames")) {
			PlayerPrefs.SetString ("oldgames", "alloldgames");
		}
		if (LoadXML.ForMobile) {
		}
		// NoAds is stored as a string, and ads are skipped only when it equals "true".
		if(!PlayerPrefs.HasKey(gameEnum.NoAds)){
			PlayerPrefs.SetString(gameEnum.NoAds,"false");
		}

		
		Debug.Log (LoadXML.popUpRequire);
		if (LoadXML.popUpRequire) {
			Debug.Log ("Loaded Small Adss");
			StartCoroutine (LoadPopup ());
		} else {
			Debug.Log ("Small Ad is Off");
		}
	}
	void runloc(){
		PushNotificationsAndroid.pushwoosh.Call("scheduleLocalNotification","testing code..",10);
	}
	void ResetAllPLayerPrefs(){
	}
	void UnlockAllPlayerPrefs(){

	}
	void didCacheInterstitialEvent( string location )
    {
        Debug.Log( "didCacheInterstitialEvent: " + location );
    }
    
    
    void didFinishInterstitialEvent( string param )
    {
        Debug.Log( "didFinishInterstitialEvent: " + param );
    }

	/// <summary>
	/// Clears the click-once flags other than promoteClickOnce, so those links can open again.
	/// OnDisable calls it.
	/// </summary>
	public static void resetAll(){
		rateClickedOnce = false;
		mgClickedOnce = false;
		FbClickedOnce = false;
		buyProClickedOnce = false;
		gamePromoClickedOnce = false;
		gamePromoClickedOnce2 = false;
	}
	public static void postOnFacebook(){
		Facebook_Temp.fbTemp.CallFBLogin ();
	}
	public static void completionHandler(string error, object result)
	{
		if (error != null) {
			Debug.LogError(error);
		} else {
			Prime31.Utils.logObject(result);
		}	
	}
	public static void moreGames()
	{
		if(!mgClickedOnce){
			WebViewTest.mee.myStart ();
		}
	}
	/// <summary>
	/// Opens the store page only once, and later calls do nothing until resetAll clears the flag.
	/// </summary>
	public static void rateUs()
	{
		if(!rateClickedOnce){
			Application.OpenURL("market://details?id=com.daldalor.appleshooter");

			rateClickedOnce = true;

		}

	}
	public static void buyPro()
	{
		if(!buyProClickedOnce){
			Application.OpenURL("market://details?id=com.daldalor.appleshooter");
			buyProClickedOnce = true;
		}
	}
	public static void promoUs()
	{
		if(!promoteClickOnce){
			Application.OpenURL(LoadXML.imgLinkTo);
			promoteClickOnce = true;
		}
	}

	void failedToReceiveAdEvent(string error)
	{
		AdmobReady = true;
		Debug.Log("failedToReceiveAdEvent: " + error);
	}
	
	
	/// <summary>
	/// Waits 40 seconds after an interstitial closes before requesting the next one.
	/// </summary>
	void interstitialDismissingScreenEvent()
	{
		Invoke ("loadnextad", 40);
	}
	
	
	void interstitialReceivedAdEvent()
	{
		AdmobReady = true;
		Debug.Log("interstitialReceivedAdEvent");
	}

	void loadnextad(){

		AdMobAndroid.requestInterstital (LoadXML.ADMOB_ID);
		print ("after 30sec. request for next add..");
	}
	
	/// <summary>
	/// Shows an ad only when Time.time has passed adShownAt + AdmobTimer and NoAds is not "true".
	/// Once adMobsCount exceeds AdmobMaxReq, Chartboost is shown instead and adShownAt is not
	/// updated. For example, with AdmobMaxReq 3, counts 0 to 3 show AdMob and count 4 goes to
	/// Chartboost.
	/// </summary>
	void showAdMobAd(){
	
		Debug.Log ("---------------- showAdmobAd ------------------");	
		Debug.Log ("---time::::" + Time.time + "---- delay time----" + (adShownAt + LoadXML.AdmobTimer));
		if (Time.time > (adShownAt + LoadXML.AdmobTimer) && PlayerPrefs.GetString (gameEnum.NoAds) != "true") {

			if(adMobsCount > LoadXML.AdmobMaxReq){
				ChartboostAndroid.showInterstitial ("splash-screen");
			}else{
				Debug.Log("------------ show ad from game configs --------------");	
				adShownAt = Time.time;
				AdMobAndroid.displayInterstital ();
				if (Analytics.Instance) {
					Analytics.gua.sendEventHit ("pages", "Admobt displayedInterstital", null, -1);
				}
			}	
			
			adMobsCount +=1;
			print ("adMobsCount" + adMobsCount);
				
			}
		else {
			Debug.Log("----------- ad display timeer is low so dont display");
				}

	}

	/// <summary>
	/// Handles the back key: it hides the more-games web view if it is showing, and otherwise calls
	/// myStart2. backClicked records the press for OnRemindMeClicked.
	/// </summary>
	void forRateCheck()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			UnityEngine.Debug.Log("unity Clicked...onEscp");
			backClicked = true;
			if(WebViewTest.ismoreGamesShowing)
			{
				UnityEngine.Debug.Log("unity Hidinggg clicked hidWebView");
				WebViewTest.mee.hidWebView();
				
			}

			else 
			{
				
				UnityEngine.Debug.Log("unity EEEEEEEEEEEEEscape clicked");
				WebViewTest.mee.myStart2();
				
			}


		}
	}
	
	public void OnRateClicked()
	{
		backClicked = false;
		Debug.Log( "RateMePluginExample - Rate button clicked" );
	}
	
	public void OnRemindMeClicked()
	{
		Debug.Log( "Rate RemindMe button clicked backClicked"+ backClicked.ToString());
		if (backClicked) 
		{
		}
		backClicked = false;

	} 
	
	
	void OnDisable()
	{
		resetAll ();
	}

	// Update is called once per frame
	void Update ()
	{	
		// Runs on mouse release, so a tap on the promo image opens its link.
		if (Input.GetMouseButtonUp(0)) {
			MovementControl(Input.mousePosition);
		}
		forRateCheck ();
	}
	
	//----------------------------------------------------------
	public void runActions(string action, int levelNo){
		// Off mobile it returns early, so nothing is shown or logged.
		if(!LoadXML.ForMobile)
		{ print ("runActions..You Don't Have Mobile..?" + action);
			return;
		}
		
		Debug.Log ("Unittyy Running ADActions" + action);
		if (action == LoadXML.MENU_page) {
			loadActions (LoadXML.MENUfs);	
			FlurryAndroid.logEvent ("Menu");
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "Menu", null, -1);
			}
			if (menuImg != null) {
				menuImg.SetActive (false);
			}
		
			// The GPLUS argument depends on the page. Menu and InGame pass "f", LevelFail passes
			// "true", and LevelComplete passes "true" except in the Menu scene.
			jo = new AndroidJavaClass ("com.example.passmsg.MainActivity");
			jo.CallStatic ("GPLUS", "f");
			
		} else if (action == LoadXML.INGAME_page) {
			print ("balatm InGame request Add..");
			FlurryAndroid.logEvent ("InGame "+(1));
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "InGame "+(1), null, -1);
			}
			loadActions (LoadXML.INGAMEfs);
			jo = new AndroidJavaClass ("com.example.passmsg.MainActivity");
			jo.CallStatic ("GPLUS", "f");
			
			if (menuImg != null) {
				menuImg.SetActive (false);
			}
		} else if (action == LoadXML.LEVELCOMPLETE_page) {
			
			loadActions (LoadXML.LEVELCOMPLETEfs);
			FlurryAndroid.logEvent ("LevelComplete "+(1));
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "LevelComplete "+(1), null, -1);
			}
			// The promo image is placed differently on level complete and on level fail.
			if (menuImg) {
				menuImg.SetActive (true);
				menuImg.transform.position = new Vector3 (0.84f, 0.21f, 20);
			}
			
			if (Application.loadedLevelName == "Menu") {
				if (menuImg != null) {
					menuImg.SetActive (false);
					
				}
				
				jo = new AndroidJavaClass ("com.example.passmsg.MainActivity");
				jo.CallStatic ("GPLUS", "f");
				
				
			} else {
				jo = new AndroidJavaClass ("com.example.passmsg.MainActivity");
				jo.CallStatic ("GPLUS", "true");
			}
		} else if (action == LoadXML.LEVELFAIL_page) {
			loadActions (LoadXML.LEVELFAILfs);
			FlurryAndroid.logEvent ("LevelFail "+(levelNo));
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "LevelFail "+(levelNo), null, -1);
			}
			if (menuImg) {
				menuImg.SetActive (true);
				menuImg.transform.position = new Vector3 (0.84f, 0.01f, 11);
			}
			
			jo = new AndroidJavaClass ("com.example.passmsg.MainActivity");
			jo.CallStatic ("GPLUS", "true");
		} else {
			// An unknown page is logged as "Action_<action>_1".
			FlurryAndroid.logEvent ("Action_"+action+"_"+(1));
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("Action ", action, null, -1);
			}
		}
	}
	
	/// <summary>
	/// Actions run in list order, so a list holding ACTION_Admob and then ACTION_Rate shows an
	/// interstitial and then the rate dialog. Strings that match no action are ignored.
	/// </summary>
	void loadActions(List<string> allActions){
		for (k=0; k<allActions.Count; k++) {
			  action = allActions [k];
			
			Debug.Log ("unity Run Action****************" + action);
			print ("chart boost should come 1.................." + MenuManager.showedtimes);
			if (action == LoadXML.ACTION_Admob) {
				showAdMobAd ();
			
			} else if (action == LoadXML.ACTION_Chart) {
				// Chartboost is shown only once MenuManager.showedtimes exceeds 2.
				if (MenuManager.showedtimes > 2 && PlayerPrefs.GetString (gameEnum.NoAds) != "true") {
					ChartboostAndroid.showInterstitial ("splash-screen");	
					print ("chart boost should come 2.................." + MenuManager.showedtimes);
				}
			} else if (action == LoadXML.ACTION_Rate) {
				RateMe.askToRate (gameConfigs.APP_ID, "Congratulationsss..", "Please rate 3D BALL BALANCE and Play Next Level!", "Rate", null, "Cancle");
			} else if (action == LoadXML.ACTION_Promo) {
				print ("can load Promo Img");
				Instantiate (Resources.Load ("PromoSet"));
			}
		}
	}
	IEnumerator LoadPopup()
	{
		Debug.Log ("----- IEnumerator LoadImage----:imgg");
	
		Debug.Log (LoadXML.imgPromoPath);
		
		WWW www = new WWW (LoadXML.imgPromoPath);		
	
		// Yielding the WWW suspends the coroutine until the download finishes or fails.
		yield return www;

		if(www.error==null){
			// The image object survives scene loads. A zero scale lets pixelInset alone set its
			// size, a square 28% of the screen height. It starts hidden until runActions shows it.
			menuImg = new GameObject();
			GameObject.DontDestroyOnLoad(menuImg);
			menuImg.AddComponent("GUITexture");
			menuImg.transform.localScale = Vector3.zero;
			menuImg.guiTexture.pixelInset = new Rect(0,0,Screen.height*0.28f,Screen.height*0.28f);
			menuImg.transform.position = new Vector3(0.84f,0.01f,11.0f);
			menuImg.guiTexture.texture = www.texture;
			menuImg.SetActive(false);

		}else {
			print ("balatm popup png NOT loaded=");
		}
}
void OnLevelWasLoaded(int level) {
		
		// The promo image is hidden in these three scenes.
		if(Application.loadedLevelName == "Loading" || Application.loadedLevelName == "Menu" || Application.loadedLevelName == "InGame"){
			if(menuImg!=null)
			{
				menuImg.SetActive(false);
				
			}
		}

}
	//-------------------------------------------
	private void MovementControl(Vector2 position)
	{
		
		// Only an active image takes clicks. GetScreenRect is in pixels, like Input.mousePosition,
		// so the two can be compared directly.
		if (menuImg && menuImg.guiTexture && menuImg.activeInHierarchy) {
			if(menuImg.guiTexture.GetScreenRect().Contains(position)){
				Analytics.gua.sendEventHit ("pages", "popupadclick", null, -1);
				Application.OpenURL(LoadXML.imgPromoLinkTo);
			}
		}
	}
}
