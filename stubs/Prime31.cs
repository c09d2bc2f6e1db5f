// Stand-in for the Prime31 ad, analytics, rating and push plug-ins (Android only, can't be had here). These are ad
// services: each call prints what it was asked and no real ad is shown. The events are there for the game to
// subscribe to; nothing here raises them.
using System;
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		public static void init(string publisherId) { Debug.Log("AdMobAndroid.init " + publisherId); }
		public static void requestInterstital(string unitId) { Debug.Log("AdMobAndroid.requestInterstital " + unitId); }
		public static void displayInterstital() { Debug.Log("AdMobAndroid.displayInterstital"); }
	}

	public static class AdMobAndroidManager
	{
		public static event Action<string> failedToReceiveAdEvent;
		public static event Action interstitialDismissingScreenEvent;
		public static event Action interstitialReceivedAdEvent;
	}

	public static class ChartboostAndroid
	{
		public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Debug.Log("ChartboostAndroid.init " + appId); }
		public static void cacheInterstitial(string location) { Debug.Log("ChartboostAndroid.cacheInterstitial " + location); }
		public static void showInterstitial(string location) { Debug.Log("ChartboostAndroid.showInterstitial " + location); }
	}

	public static class ChartboostAndroidManager
	{
		public static event Action<string> didCacheInterstitialEvent;
		public static event Action<string> didFinishInterstitialEvent;
	}

	public static class FlurryAndroid
	{
		public static void logEvent(string eventName) { Debug.Log("FlurryAndroid.logEvent " + eventName); }
	}

	public static class RateMe
	{
		public static void setRemindMeDelay(TimeSpan delay) { Debug.Log("RateMe.setRemindMeDelay " + delay); }
		public static void askToRate(string appId, string title, string message, string rateButton, string remindButton, string cancelButton) { Debug.Log("RateMe.askToRate " + appId); }
	}

	public static class RateMeListener
	{
		public static event Action OnRateClickedEvent;
		public static event Action OnRemindMeClickedEvent;
	}

	public static class PushNotificationsAndroid
	{
		public static AndroidJavaObject pushwoosh = new AndroidJavaObject("pushwoosh");
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
