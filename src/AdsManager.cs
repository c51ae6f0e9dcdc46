/*
 * Keeps one shared instance that the game controller calls to show ads, and opens store links.
 * Unity Ads is tried first. When it has nothing ready, the call falls back to an interstitial or
 * rewarded video from the GoogleMobileAdsDemoScript object in the scene.
 */
using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
public class AdsManager : MonoBehaviour {

   public static AdsManager _adsManager;

	void Awake()
	{
		// Caches a Chartboost interstitial on load so that showChartboostAds has one ready.
		Chartboost.cacheInterstitial(CBLocation.Default);
		// Only the first instance to wake becomes the shared static one.
		if(_adsManager== null)
		{
			_adsManager = this;
		}
	}
	public void showUnityAds()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			// Requires a GoogleMobileAdsDemoScript in the open scene to serve as the fallback.
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}
	public void showRewardedVideoAds()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo");
		}
		else
		{
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowRewardBasedVideo();
		}

	}
	public void showChartboostAds()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}
	public void showFullScreenAds()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
	public void MarketLinks(string btnName)
	{
		// Only the exact string "Rate" opens the app page; any other name opens the developer
		// page.
		if(btnName=="Rate")
		{
			Application.OpenURL("https://store.example/app/ball-game/id0000000000");
		}
		else
		{
			Application.OpenURL ("https://store.example/developer/sample-studio/id0000000000");
		}
	}
}
