// Stand-ins for the Android plug-ins: the rating and text prompts (Etcetera), the ad banner (AdMob) and
// the feedback dialog (Lumos). These are outside services: each call only logs what it was asked, and
// the banner keeps whether it is shown. The host calls the scripts' handlers of the events directly.
using System;
using UnityEngine;

#pragma warning disable 67

public static class EtceteraAndroid
{
	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("Review prompt: " + title + " / " + message);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> promptFinishedWithTextEvent;
	public static event Action promptCancelledEvent;
}

public enum AdMobAndroidAd { BANNER, Home, Video }

public enum AdMobAdPlacement { BOTTOM_CENTER, HomeTop, VideoTopRight }

public static class AdMobAndroid
{
	public static bool bannerShown;
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("AdMob banner " + type + " at " + placement);
	}
	/// <summary>Logs when the banner's state changes.</summary>
	public static void hideBanner(bool shouldHide)
	{
		if (bannerShown == !shouldHide) return;
		bannerShown = !shouldHide;
		Debug.Log(shouldHide ? "AdMob banner hidden" : "AdMob banner shown");
	}
	public static void refreshAd() { Debug.Log("AdMob refresh"); }
}

public static class AdMobAndroidManager
{
	public static event Action leavingApplicationEvent;
}

public static class LumosFeedback
{
	public static void ShowDialog() { Debug.Log("Feedback dialog"); }
}
