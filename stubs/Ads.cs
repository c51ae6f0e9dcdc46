// Stand-ins for the ad SDKs (Unity Ads, Chartboost, Google Mobile Ads), which cannot run here: no ad is
// fetched or shown, each call prints what the player would see.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		// ADS_READY=0 runs the branches taken when no ad is ready.
		public static bool ready = Environment.GetEnvironmentVariable ("ADS_READY") != "0";
		public static bool IsReady (string placementId = null) {
			return ready;
		}
		public static void Show (string placementId = "video") {
			Console.WriteLine ("Unity Ads: " + placementId);
		}
	}
}

namespace ChartboostSDK {
	public enum CBLocation { Default }
	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) {
			Console.WriteLine ("Chartboost: interstitial cached");
		}
		public static void showInterstitial (CBLocation location) {
			Console.WriteLine ("Chartboost: interstitial");
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial () {
		Console.WriteLine ("AdMob: interstitial");
	}
	public void ShowRewardBasedVideo () {
		Console.WriteLine ("AdMob: rewarded video");
	}
}
