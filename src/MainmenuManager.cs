/*
 * Runs the main menu. Start finds the SoundController and Fade in the scene, then starts the
 * background music, a repeating pulse on the play button and the main-menu interstitial. Tapping
 * play shows the loading object and the first loading ad, fades to black and loads
 * SelectionScreen. The other buttons open store or policy pages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ConsoliDLL;

public class MainmenuManager : MonoBehaviour {

	private SoundController _soundController;
	public GameObject playBtn;
	public GameObject loadingGO;
	private Fade _fade;
	// Use this for initialization
	void Start () {
		FlurryAnalyticsCheck.StartFlurry("Mainmenu");
		_soundController = FindObjectOfType<SoundController> ();
		_fade = FindObjectOfType<Fade> ();
		StartCoroutine (PlayButtonPopAnim ());
		_soundController.PlayBgMusic ();
		// Requires AdsController._AdsController to be set already, which happens only in that
		// object's Start.
		AdsController._AdsController.MAIN_MENU ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator PlayButtonPopAnim(){
		yield return new WaitForSeconds(2f);
		// Each cycle waits 3 s and then pulses twice to 1.2 scale, so after a 2 s delay the pulses
		// repeat every 3.45 s.
		while (true) {
			yield return new WaitForSeconds(3f);
			iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.15f);
			iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f,1f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.15f);
			iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.15f);
			iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f,1f), "time", 0.15f, "islocal", true));
		}
	}

	public void PlayButtonClick(){
		StartCoroutine (PlayButtonAnimE ());
		_soundController.PlayButtonTapSound ();
	}
	
	/// <summary>
	/// The time from tap to scene load is 0.15 + 2 + 1 = 3.15 s; the last 1 s wait lets the 1 s
	/// FadeIn finish, so the scene switch happens behind an opaque screen.
	/// </summary>
	IEnumerator PlayButtonAnimE(){
		Exit.stopAtLoading = true;
		iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
		yield return new WaitForSeconds (0.15f);
		iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f,1f), "time", 0.15f, "islocal", true));
		loadingGO.SetActive (true);
		AdsController._AdsController.LOADING_1 ();
		yield return new WaitForSeconds (2f);
		_fade.FadeIn();
		yield return new WaitForSeconds (1f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("SelectionScreen");
	}

	public void RateUsBtn(){
		_soundController.PlayButtonTapSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.Kids.brain.doctor.hospital");
	}

	public void MoreGames(){
		_soundController.PlayButtonTapSound ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		// Both pages open one after the other.
		Application.OpenURL("https://itunes.apple.com/us/artist/example-studio/id000000000");
	}

	public void Restart(){
		Application.LoadLevel ("Mainmenu");
	}

	public void PrivacyPolicy(){
		Application.OpenURL ("http://studio.example/privacy.html");
	}
}
