// Stand-in of the AdMob plug-in for Android: banner and full-screen ads; each call prints what was asked.
using UnityEngine;

public enum AdMobAndroidAd
{
	Standard_Banner
}

public enum AdMobAdPlacement
{
	Bottom_Center
}

public static class AdMobAndroid
{
	public static void init(string publisherId)
	{
		Debug.Log("[ads] admob started for " + publisherId);
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("[ads] banner created: " + type + " at " + placement);
	}

	public static void requestInterstital(string publisherId)
	{
		Debug.Log("[ads] interstitial requested");
	}

	public static void refreshAd()
	{
		Debug.Log("[ads] banner refreshed");
	}

	public static void hideBanner(bool hide)
	{
		Debug.Log(hide ? "[ads] banner hidden" : "[ads] banner shown");
	}

	public static void displayInterstital()
	{
		Debug.Log("[ads] interstitial shown");
	}
}
