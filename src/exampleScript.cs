using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


/// <summary>
/// Sample hooks for ads, purchases and leaderboards; as the IGSSInAppPurchases listener it receives
/// PurchaseSuccessful and PurchaseFailed for items bought through purchaseIAppItem.
/// </summary>
public class exampleScript : MonoBehaviour, IGSSInAppPurchases {


	/// <summary>
	/// Set only by PurchaseSuccessful; nothing here resets it, so once true it stays true for this
	/// component's life.
	/// </summary>
	private bool purchaseSuccess;

	/// <summary>
	/// The subscription added here is removed in OnDestroy.
	/// </summary>
	void Start () {

		// Subscribing to the rewarded video completed event to reward the user here
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoAdCompleted;

	}

	void OnDestroy () {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdCompleted;
	}

	//--------------------------------------------
	//sample methods for fuctionalities
	//--------------------------------------------


	// purchase id
	public void purchaseIAppItem()
	{
		//replace inappid with actual in app id
		PELDERIXInAppPurchases.PurchaseItem("com.pelderix.head.shooter.american.city.sniper.coin_pack1" , this);
	}
	/// <summary>
	/// Shows the banner.
	/// </summary>
	public void showBanner()
	{
		Debug.Log("Showing Banner.");
		ConsoliPELDERIXUtills.showBanner();
	}

	/// <summary>
	/// Hides the banner.
	/// </summary>
	public void hideBanner()
	{
		Debug.Log("Hiding Banner.");
		ConsoliPELDERIXUtills.hideBanner();
	}

	/// <summary>
	/// Shows the exit ad.
	/// </summary>
	public void showExitAd()
	{
		ConsoliPELDERIXUtills.showExitAd();
		ConsoliPELDERIXUtills.logScreen("showExitAd");
	}

	/// <summary>
	/// Shows the rewarded video.
	/// </summary>
	public void showRewardedVideo()
	{
		ConsoliPELDERIXUtills.showRewardedVideo();
	}
	/// <summary>
	/// Shows the pause ad.
	/// </summary>
	public void showPauseAd()
	{
		ConsoliPELDERIXUtills.showAd(AdLocations.showPause);
	}

	/// <summary>
	/// Shows the gameplay ad.
	/// </summary>
	public void showGamePlayAd()
	{
		ConsoliPELDERIXUtills.showAd(AdLocations.showInGame);
	}

	/// <summary>
	/// Shows the main menu ad.
	/// </summary>
	public void showMainMenu()
	{
		ConsoliPELDERIXUtills.showAd(AdLocations.showGameStart);
	}
	/// <summary>
	/// Logs the event.
	/// </summary>
	public void logEvent()
	{
		ConsoliPELDERIXUtills.logScreen("testScene");
	}

	/// <summary>
	/// Sends the feedback email.
	/// </summary>
	public void sendFeedbackEmail()
	{
		ConsoliPELDERIXUtills.sendFeedbackEmail();
	}

	/// <summary>
	/// Rates the app.
	/// </summary>
	public void rateApp()
	{
		ConsoliPELDERIXUtills.openRateApp();
	}

	/// <summary>
	/// Shows the Gamecenter Achievements.
	/// </summary>
	public void showAcievements()
	{
		GooglePlayCenterWrapper.showAcievements();
	}

	/// <summary>
	/// Shows the Gamecenter Leaderboard.
	/// </summary>
	public void showLeaderboard()
	{
		GooglePlayCenterWrapper.showLeaderboard(string.Empty);
	}

	/// <summary>
	/// Purchases the successful.
	/// </summary>
	/// <param name="sku">Sku.</param>
	public void PurchaseSuccessful(string sku)
	{
		// Only the flag is set and the sku logged; no item is granted here.
		purchaseSuccess = true;
		Debug.Log("Purchase Success with SKU::"+ sku);
	}

	/// <summary>
	/// Purchases the failed.
	/// </summary>
	/// <param name="sku">Sku.</param>
	public void PurchaseFailed(string sku)
	{
		// Reached for failures and cancellations alike, as the log text shows; nothing is retried.
		Debug.Log("Purchase Cancelled with SKU::"+ sku);
	}

	// Rewarding user after the rewarded video ad has been shown
	public void onRewardedVideoAdCompleted()
	{
		// Runs on every completed rewarded video while subscribed; any reward belongs here.
		Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");
	}

	// Google GameCenter SInged in
	public void signinSuccess()
	{
		Debug.Log("Google Game Center SIgned in Success Client.");
	}

	// Google GameCenter sign in fail
	public void signinFail()
	{
		Debug.Log("Google Game Center SIgned in FAIL Client.");
	}



}
