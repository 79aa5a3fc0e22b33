// Stand-in for the ad, billing and sign-in SDK: ads print what is asked with the placement's
// name and a rewarded video raises its completed event; a purchase is answered unpaid unless a
// test's own call set PaidForTest; sign-in is never signed in. No ad, store or sign-in service is
// reached. Written from how the game's scripts call it.
using System;
using ConsoliDLL;
using UnityEngine;

namespace ConsoliDLL
{
	public enum AdsPlacement { MAIN_MENU, LOADING_1, LOADING_2, ON_PAUSE, ON_SUCCESS, ON_FAIL, REWARDED_VIDEO, ON_EXIT }
}

public enum AdLocations { showGameStart, showInGame, showPause }

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public static event Action onRewardedVideoAdCompletedEvent;

	public void ShowInterstitial(int sceneIndex) { Debug.Log("ConsoliAds interstitial " + (AdsPlacement)sceneIndex); }

	public void ShowRewardedVideo(int sceneIndex)
	{
		Debug.Log("ConsoliAds rewarded video " + (AdsPlacement)sceneIndex);
		if (onRewardedVideoAdCompletedEvent != null)
			onRewardedVideoAdCompletedEvent();
	}

	internal static void Reset()
	{
		onRewardedVideoAdCompletedEvent = null;
		PELDERIXInAppPurchases.PaidForTest = false;
	}
}

public static class ConsoliPELDERIXUtills
{
	public static void showBanner() { Debug.Log("ConsoliAds banner shown"); }
	public static void hideBanner() { Debug.Log("ConsoliAds banner hidden"); }
	public static void showExitAd() { ConsoliAds.Instance.ShowInterstitial((int)AdsPlacement.ON_EXIT); }
	public static void showRewardedVideo() { ConsoliAds.Instance.ShowRewardedVideo((int)AdsPlacement.REWARDED_VIDEO); }
	public static void showAd(AdLocations location) { Debug.Log("ConsoliAds ad " + location); }
	public static void logScreen(string screen) { Debug.Log("ConsoliAds log " + screen); }
	public static void sendFeedbackEmail() { Debug.Log("ConsoliAds feedback email"); }
	public static void openRateApp() { Debug.Log("ConsoliAds rate app"); }
}

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}

public static class PELDERIXInAppPurchases
{
	// Only a test's own call sets this; the store itself is never reached.
	public static bool PaidForTest;

	public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
	{
		Debug.Log("Purchase requested " + sku);
		if (PaidForTest)
			listener.PurchaseSuccessful(sku);
		else
			listener.PurchaseFailed(sku);
	}
}

public static class GooglePlayCenterWrapper
{
	public static void showAcievements() { Debug.Log("Game center achievements: not signed in"); }
	public static void showLeaderboard(string id) { Debug.Log("Game center leaderboard: not signed in"); }
}
