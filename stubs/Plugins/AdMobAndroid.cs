// Stand-in for the AdMob Android plug-in: no ad is fetched; it keeps whether the banner exists and shows.
using UnityEngine;

public enum AdMobAndroidAd
{
	SMART_BANNER,
}

public enum AdMobAdPlacement
{
	BOTTOM_CENTER,
}

public static class AdMobAndroid
{
	public static bool BannerCreated;
	public static bool BannerVisible;

	public static void init(string publisherId)
	{
		Debug.Log("[AdMob] init " + publisherId);
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("[AdMob] createBanner " + type + " " + placement);
		BannerCreated = true;
		BannerVisible = true;
	}

	public static void hideBanner(bool shouldHide)
	{
		Debug.Log("[AdMob] hideBanner " + shouldHide);
		BannerVisible = BannerCreated && !shouldHide;
	}

	/// <summary>
	/// Test only: no banner, not initialised.
	/// </summary>
	public static void ResetStandIn()
	{
		BannerCreated = false;
		BannerVisible = false;
	}
}
