// Stand-in for the MoPub ads plug-in: there is no ad network here, so each call prints the banner or
// interstitial it would set up, show, hide or load.
using System;

public enum MoPubAdPosition { Bottom }

public static class MoPubAds {
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public static void initBanner (string adUnitId, MoPubAdPosition position) {
		Console.WriteLine ("[ads] banner " + adUnitId + " set up at the " + position);
	}

	public static void showBanner () {
		Console.WriteLine ("[ads] banner shown");
	}

	public static void hideBanner () {
		Console.WriteLine ("[ads] banner hidden");
	}

	public static void loadAd (string adUnitId) {
		Console.WriteLine ("[ads] " + adUnitId + " loaded");
	}

	public static void showAd (string adUnitId) {
		Console.WriteLine ("[ads] " + adUnitId + " shown");
	}
}
