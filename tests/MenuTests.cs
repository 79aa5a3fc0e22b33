/*
 * Covers the splash, main menu, settings buttons, sound flags, character selection, ad hooks,
 * purchase reply and language list. Each test starts a fresh run with Game.Play, adds steps with
 * Game.More and reads flags through Game.Pref. Every Play or More call returns only the output of
 * its own commands, so each text assertion refers to the call just made.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashStoresDefaultsAnimatesAndLoadsTheMenuAfterThreeAndAHalfSeconds()
	{
		// Half a second into the splash the defaults exist: Smith unlocked, the other three flags
		// summing to zero, both sound flags on and character 1 selected.
		Game.Play("wait 0.5\n");
		Assert.Equal(1, Game.Pref("Smith"));
		Assert.Equal(0, Game.Pref("James") + Game.Pref("Diana") + Game.Pref("Julie"));
		Assert.Equal(1, Game.Pref("keysound"));
		Assert.Equal(1, Game.Pref("SfxKeySound"));
		Assert.Equal(1, Game.Pref("SelectedCharacter"));
		Assert.StartsWith("char_", Game.Get<Image>("Character").sprite.name);
		// At 3.4 seconds the splash is still loaded and by 3.6 seconds the menu has loaded, so the
		// switch falls between them.
		Game.More("wait 2.9\n");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("Loaded level Mainmenu", Game.More("wait 0.2\n"));
	}

	[Fact]
	public void MainMenuPlaysMusicAdsPulseAndPlayLeadsToSelection()
	{
		string output = Game.Play(Game.ToMenu);
		Assert.Contains("Play _bgMusic", output);
		Assert.Contains("ConsoliAds interstitial MAIN_MENU", output);
		// About 8.66 seconds into the run the play button is scaled above 1.05, which shows its
		// pulse.
		Game.More("wait 4.66\n");
		Assert.True(Game.Find("PlayBtn").transform.localScale.x > 1.05f);
		output = Game.More("wait 1\nsend MainmenuManager PlayButtonClick\nwait 0.2\n");
		Assert.Contains("Play _BtnButtonTap", output);
		Assert.Contains("ConsoliAds interstitial LOADING_1", output);
		Assert.True(Game.Find("Loading").activeSelf);
		// Three seconds after the click the fade is on and past half opacity; the selection screen
		// loads by 3.5 seconds.
		Game.More("wait 2.8\n");
		Assert.True(Game.Get<Image>("Fade").enabled);
		Assert.True(Game.Get<Image>("Fade").alpha > 0.5f);
		Assert.Contains("Loaded level SelectionScreen", Game.More("wait 0.5\n"));
		output = Game.Play(Game.ToMenu + "send MainmenuManager RateUsBtn\nsend MainmenuManager MoreGames\nsend MainmenuManager PrivacyPolicy\nsend MainmenuManager Restart\n");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.Kids.brain.doctor.hospital", output);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains("OpenURL https://itunes.apple.com/us/artist/example-studio/id000000000", output);
		Assert.Contains("OpenURL http://studio.example/privacy.html", output);
		// After cuts the output at the first "privacy", so the menu reload from Restart must come
		// after that line; if the marker were absent, IndexOf would give -1 and Substring would
		// throw.
		Assert.Contains("Loaded level Mainmenu", output.After("privacy"));
	}

	[Fact]
	public void SettingsSlideTheButtonsOutAndBackFlipMusicAndGoHome()
	{
		Game.Play(Game.ToMenu + "send SettingButtonsScript settingBtnClick\n");
		Assert.False(Game.Get<Button>("SettingBtn").interactable);
		// The settings button is disabled while its buttons slide and enabled again once they
		// settle; positions are compared to one decimal place, 193 and 88 when open and 300 for
		// both when closed.
		Game.More("wait 0.5\n");
		Assert.Equal(193f, Game.Find("HomeBtn").transform.localPosition.y, 1);
		Assert.Equal(88f, Game.Find("MusicBtn").transform.localPosition.y, 1);
		Assert.True(Game.Get<Button>("SettingBtn").interactable);
		Game.More("send SettingButtonsScript settingBtnClick\nwait 0.3\n");
		Assert.False(Game.Get<Button>("SettingBtn").interactable);
		Game.More("wait 0.5\n");
		Assert.Equal(300f, Game.Find("HomeBtn").transform.localPosition.y, 1);
		Assert.Equal(300f, Game.Find("MusicBtn").transform.localPosition.y, 1);
		Assert.True(Game.Get<Button>("SettingBtn").interactable);
		Assert.Equal("music_on", Game.Get<Image>("MusicBtn").sprite.name);
		// Each click flips keysound between 1 and 0 and swaps the sprite between music_on and
		// music_off.
		Game.More("send SettingButtonsScript MusicBtnClick\n");
		Assert.Equal(0, Game.Pref("keysound"));
		Assert.Equal("music_off", Game.Get<Image>("MusicBtn").sprite.name);
		Game.More("send SettingButtonsScript MusicBtnClick\n");
		Assert.Equal(1, Game.Pref("keysound"));
		Assert.Equal("music_on", Game.Get<Image>("MusicBtn").sprite.name);
		Assert.Contains("Loaded level Splash", Game.More("send SettingButtonsScript HomeButtonClick Splash\n"));
	}

	[Fact]
	public void EffectsPlayOnlyWhileOnAndMusicFollowsItsFlag()
	{
		Assert.Contains("Play _BtnButtonTap", Game.Play("wait 1\nkey A\n"));
		// Key S turns sound effects off, so key A and the two effect sends print no line
		// containing "Play"; key D turns them back on.
		string output = Game.More("key S\nkey A\nsend SoundController PlayLaserSound\nsend SoundController PlayDoneEffectSound\n");
		Assert.Equal(0, Game.Pref("SfxKeySound"));
		Assert.DoesNotContain("Play", output);
		Assert.Contains("Play _laser", Game.More("key D\nsend SoundController PlayLaserSound\n"));
		// With music disabled, PlayBgMusic adds nothing, so the whole output is the stop line;
		// carriage returns are stripped so the comparison also holds with Windows line endings.
		output = Game.More("send SoundController DisableBgMusic\nsend SoundController PlayBgMusic\n");
		Assert.Equal("Stop _bgMusic\n", output.Replace("\r", ""));
		Assert.Equal(0, Game.Pref("keysound"));
		Assert.Contains("Play _bgMusic", Game.More("send SoundController EnableBgMusic\n"));
		// StopBgMusic stops the track but leaves keysound at 1.
		Assert.Contains("Stop _bgMusic", Game.More("send SoundController StopBgMusic\n"));
		Assert.Equal(1, Game.Pref("keysound"));
	}

	[Fact]
	public void SmithGoesToCheckupAndLockedCharactersOpenTheirMiniGame()
	{
		string output = Game.Play(Game.ToSelection + "send SelectionManager Smith\nwait 6\n");
		Assert.Contains("ConsoliAds interstitial LOADING_2", output);
		Assert.Contains("CheckupScreen", output);
		Assert.Equal(1, Game.Pref("SelectedCharacter"));
		// Diana is locked, so choosing her opens the mini-game popup at full scale over an enabled
		// backdrop, while SelectedCharacter still becomes 3.
		output = Game.Play(Game.ToSelection + "send SelectionManager Diana\nwait 1\n");
		Assert.Equal(1f, Game.Find("MiniGame2Popup").transform.localScale.x, 2);
		Assert.True(Game.Get<Image>("TransBg").enabled);
		Assert.Equal(3, Game.Pref("SelectedCharacter"));
		Game.More("send SelectionManager CrossClicked MiniGame2Popup\nwait 1\n");
		Assert.Equal(0f, Game.Find("MiniGame2Popup").transform.localScale.x, 2);
		Assert.False(Game.Get<Image>("TransBg").enabled);
		Assert.Contains("MiniGame-1", Game.More("send SelectionManager MiniGame1\n"));
		Assert.Contains("MiniGame-2", Game.Play(Game.ToSelection + "send SelectionManager MiniGame2\n"));
	}

	[Fact]
	public void UnlockedCharacterSkipsItsPopupAndHidesItsOverlay()
	{
		Game.Play(Game.ToSelection);
		PlayerPrefs.SetInt("James", 1);
		// Reloading the selection screen after setting the pref makes it treat James as unlocked:
		// his overlay is hidden while Julie's stays, and choosing him skips the popup.
		Game.More("send SettingButtonsScript HomeButtonClick SelectionScreen\n");
		Assert.False(Game.Get<Image>("JamesMini").enabled);
		Assert.True(Game.Get<Image>("JulieMini").enabled);
		Game.More("send SelectionManager James\nwait 1\n");
		Assert.Equal(0f, Game.Find("MiniGame1Popup").transform.localScale.x);
		Assert.Contains("CheckupScreen", Game.More("wait 5\n"));
		Assert.Equal(2, Game.Pref("SelectedCharacter"));
	}

	[Fact]
	public void EveryPlacementReachesTheAdsAndBackKeyAndPauseAdsWaitForLoading()
	{
		// Each placement is sent by name; LOADING_2 and ON_SUCCESS are not, yet the loop below
		// expects their lines in this output too.
		string output = Game.Play(Game.ToMenu + "send AdsController MAIN_MENU\nsend AdsController LOADING_1\nsend AdsController SHOW_ADMOB_INTERSTITIAL\n"
			+ "send AdsController ON_PAUSE\nsend AdsController SHOW_UNITY\nsend AdsController ON_FAIL\nsend AdsController REWARDED_VIDEO\nsend AdsController ON_EXIT\n");
		foreach (string placement in new[] { "MAIN_MENU", "LOADING_1", "LOADING_2", "ON_PAUSE", "ON_SUCCESS", "ON_FAIL", "ON_EXIT" })
			Assert.Contains("ConsoliAds interstitial " + placement, output);
		Assert.Contains("ConsoliAds rewarded video REWARDED_VIDEO", output);
		Assert.Contains("ConsoliAds interstitial ON_PAUSE", Game.More("pause\n"));
		// The exit ad line must come directly before the quit line, and the engine must record the
		// quit request.
		output = Game.More("key Escape\nwait 1\n");
		Assert.Contains("ConsoliAds interstitial ON_EXIT\nApplication.Quit", output.Replace("\r", ""));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PauseAndBackKeyShowNoAdWhileASceneIsLoading()
	{
		// The pause and back key arrive while the selection screen is loading, so neither an ad
		// nor a quit appears; after the 4 second wait, pausing shows the ad.
		string output = Game.Play(Game.ToMenu + "send MainmenuManager PlayButtonClick\npause\nkey Escape\nwait 4\n");
		Assert.DoesNotContain("ON_PAUSE", output);
		Assert.DoesNotContain("Quit", output);
		Assert.Contains("ConsoliAds interstitial ON_PAUSE", Game.More("pause\n"));
	}

	[Fact]
	public void SampleHooksReachTheirStandIns()
	{
		string output = Game.Play("send AdsController showRewardedVideo\nsend AdsController showBanner\nsend AdsController hideBanner\n"
			+ "send AdsController showExitAd\nsend AdsController showPauseAd\nsend AdsController showGamePlayAd\nsend AdsController showMainMenu\n"
			+ "send AdsController logEvent\nsend AdsController sendFeedbackEmail\nsend AdsController rateApp\n"
			+ "send AdsController showAcievements\nsend AdsController showLeaderboard\n");
		foreach (string line in new[] { "Rewarded Video Ad Shown", "Showing Banner.", "ConsoliAds banner shown", "ConsoliAds banner hidden",
			"ConsoliAds interstitial ON_EXIT", "ConsoliAds log showExitAd", "ConsoliAds ad showPause", "ConsoliAds ad showInGame",
			"ConsoliAds ad showGameStart", "ConsoliAds log testScene", "ConsoliAds feedback email", "ConsoliAds rate app",
			"achievements: not signed in", "leaderboard: not signed in" })
			Assert.Contains(line, output);
	}

	[Fact]
	public void PurchaseIsAnsweredUnpaid()
	{
		// The purchase hook answers with a cancelled line for its product id and never with
		// success.
		string output = Game.Play("wait 1\nsend AdsController purchaseIAppItem\n");
		Assert.Contains("Purchase Cancelled with SKU::com.pelderix.head.shooter.american.city.sniper.coin_pack1", output);
		Assert.DoesNotContain("Purchase Success", output);
	}

	[Fact]
	public void LanguageListOffersKnownLanguagesAndButtonActivateSetsItsTarget()
	{
		Game.Play(Game.ToMenu);
		UIPopupList list = Game.Get<UIPopupList>("LanguageList");
		Assert.Equal(new[] { "English", "Deutsch" }, list.items);
		Assert.Equal("English", list.value);
		Assert.Contains("Localization.language = Deutsch", Game.More("pick LanguageList Deutsch\n"));
		// An unknown language is refused with a "cannot do" line, and the list keeps Deutsch.
		Assert.Contains("cannot do", Game.More("pick LanguageList Klingon\n"));
		Assert.Equal("Deutsch", list.value);
		Game.More("send ButtonActivate OnClick\n");
		Assert.False(Game.Find("Panel").activeSelf);
	}
}
