/*
 * Character selection screen. On start it hides the Image on each mini object whose unlock flag is
 * stored true, and starts a pulse loop for the select logo. Tapping Smith, or an unlocked
 * character, stores SELECTED_CHARACTER (1 to 4), shows the loading object and loads the
 * CheckupScreen scene 5.5 s later. A locked character stores its number too, but opens its mini
 * game popup instead. Every character tap also calls the ad controller, and popup open and close
 * are tween coroutines that share the tween field and the TransBg backdrop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SelectionManager : MonoBehaviour {
	private SoundController _soundController;
	private AdsController _adsController;
	private Fade _fade;
	private string levelName;
	public GameObject selectLogo;
	public GameObject miniGame1;
	public GameObject miniGame2;
	public GameObject miniGame3;
	public GameObject loadingGO;
	/// <summary>
	/// Holds the unlock flag of the character tapped last.
	/// </summary>
	private bool unlock;
	/// <summary>
	/// Shared by both popup coroutines; each tween component is destroyed once its duration has
	/// passed, before the next one is added.
	/// </summary>
	private TweenScale tween;

	public GameObject jamesMini;
	public GameObject julieMini;
	public GameObject dianaMini;

	// Use this for initialization
	void Start () {
		//start flurry
		FlurryAnalyticsCheck.StartFlurry("SelectionScreen");
		_adsController = FindObjectOfType<AdsController> ();
		_soundController = FindObjectOfType<SoundController> ();
		_fade = FindObjectOfType<Fade> ();

		StartCoroutine (PopSelect ());

		// A stored true flag disables the Image on the matching mini object; a missing key reads
		// false and leaves it visible.
		if (MyUtils.GetBool (MyConstants.JAMES) == true) {
			jamesMini.GetComponent<Image>().enabled = false;
		} 
		if (MyUtils.GetBool (MyConstants.JULIE) == true)
			julieMini.GetComponent<Image>().enabled = false;
		if (MyUtils.GetBool (MyConstants.DIANA) == true)
			dianaMini.GetComponent<Image>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Player Smith(Central of the player) selected.
	public void Smith()
	{
		//set Stop at loading so that app wont quit or pause while loadig ads
		Exit.stopAtLoading = true;

		//button tap sound
		_soundController.PlaySettingClicked2Sound ();
		//load scene
		levelName = "BrainSurgerySmith";
		// LoadScene waits 5.5 s before loading, so the character number written just after it is
		// stored well before the scene changes.
		StartCoroutine (LoadScene ());
		//set player selected
		MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 1);
		
		//show ads
		_adsController.SHOW_ADMOB_INTERSTITIAL();
	}

	// Player James Selected.
	public void James()
	{
		Exit.stopAtLoading = true;
		_soundController.PlaySettingClicked2Sound ();
		unlock = MyUtils.GetBool (MyConstants.JAMES);
		if (unlock) {
			levelName = "TumorSurgeryJames";
			StartCoroutine (LoadScene ());
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 2);
		}
		else{
			// Locked: this character's mini game popup opens instead of the scene, yet
			// SELECTED_CHARACTER is still written as 2.
			StartCoroutine("ScaleUpPopup", miniGame1.gameObject);
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 2);
		}
		
		_adsController.SHOW_ADMOB_INTERSTITIAL();
	}

	// Player Diana Selected
	public void Diana()
	{
		Exit.stopAtLoading = true;
		_soundController.PlaySettingClicked2Sound ();
		unlock = MyUtils.GetBool (MyConstants.DIANA);
		if (unlock) {
			levelName = "BrainSurgeryDiana";
			StartCoroutine (LoadScene ());
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 3);
		} else {
			StartCoroutine("ScaleUpPopup", miniGame2.gameObject);
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 3);
		}
		
		_adsController.SHOW_ADMOB_INTERSTITIAL();
	}

	// Player Julie Selected
	public void Julie()
	{
		Exit.stopAtLoading = true;
		_soundController.PlaySettingClicked2Sound ();
		unlock = MyUtils.GetBool (MyConstants.JULIE);
		if (unlock) {
			levelName = "TumorSurgeryJulie";
			StartCoroutine (LoadScene ());
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 4);
		} else {
			StartCoroutine("ScaleUpPopup", miniGame3.gameObject);
			MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 4);
		}
		
		_adsController.SHOW_ADMOB_INTERSTITIAL();
	}

	// coroutine for loading scene. wait for the animation to complete and load the game scene.
	IEnumerator LoadScene()
	{
		loadingGO.SetActive (true);
		// The loading object shows for 4 s, then the fade starts and gets 1.5 s before the load,
		// 5.5 s in all.
		yield return new WaitForSeconds (4f);
		_fade.FadeIn ();
		yield return new WaitForSeconds (1.5f);
		//losing session
		FlurryAnalyticsCheck.EndSessionFlurry ();
		// The scene loaded is always CheckupScreen, whichever character was tapped.
		Application.LoadLevel ("CheckupScreen");
	}

	// player selectio text animation
	IEnumerator PopSelect()
	{
		yield return new WaitForSeconds (5f);
		while (true) {
			// Integer Random.Range excludes its max, so the pause is 1, 2 or 3 whole seconds.
			int ran = UnityEngine.Random.Range(1,4);
			yield return new WaitForSeconds(ran);
			// Two quick pulses to 1.2 and back, 0.15 s each with a 0.2 s gap. The loop never ends,
			// so it runs until the object is gone or the scene changes.
			iTween.ScaleTo (selectLogo.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.15f);
			iTween.ScaleTo (selectLogo.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.2f);
			iTween.ScaleTo (selectLogo.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
			yield return new WaitForSeconds (0.15f);
			iTween.ScaleTo (selectLogo.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
		}
	}

	//load scene 1
	public void MiniGame1(){
		// Each mini game button sets the loading flag, plays a tap sound and ends the analytics
		// session, then loads its scene at once with no loading delay.
		Exit.stopAtLoading = true;
		_soundController.PlayButtonTapSound ();
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("MiniGame-1");
	}
	//load scene 2
	public void MiniGame2(){
		Exit.stopAtLoading = true;
		FlurryAnalyticsCheck.EndSessionFlurry ();
		_soundController.PlayButtonTapSound ();
		Application.LoadLevel ("MiniGame-2");
	}
	//load scene 3
	public void MiniGame3(){
		Exit.stopAtLoading = true;
		_soundController.PlayButtonTapSound ();
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("MiniGame-2");
	}

	// popus scale for select the characters.
	IEnumerator ScaleUpPopup(GameObject image){
		
		yield return new WaitForSeconds (0.02f);
		// TransBg is looked up by name on each call; its Image is turned on here as a backdrop and
		// turned off again at the end of ScaleDownPopup.
		GameObject.Find ("TransBg").GetComponent<Image> ().enabled = true;
		// Pops from the current scale to 1.1 in 0.1 s, then from 1.1 back to 1 in 0.08 s; a popup
		// left at scale 0 by ScaleDownPopup grows from 0 to 1.1, then settles at 1.
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector3 (1.1f, 1.1f, 1.1f);
		tween.duration = 0.1f;
		tween.enabled = true;
		
		yield return new WaitForSeconds (0.1f);
		Destroy (tween);
		
		yield return new WaitForSeconds (0.01f);
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector3 (1f, 1f, 1f);
		tween.duration = 0.08f;
		tween.enabled = true;
		
		yield return new WaitForSeconds (0.08f);
		Destroy (tween);
	}

	public void CrossClicked(GameObject image){
		// Started by name so the coroutine receives the popup object passed in by the cross
		// button.
		StartCoroutine ("ScaleDownPopup", image.gameObject);
	}

	// down sclae for the popup panel before closing the popup. fo cross button press.
	IEnumerator ScaleDownPopup(GameObject image){
		yield return new WaitForSeconds (0.01f);
		// Swells to 1.1 in 0.08 s, then shrinks to 0 in 0.1 s; the zero scale left behind is where
		// the next ScaleUpPopup starts from.
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector3 (1.1f, 1.1f, 1.1f);
		tween.duration = 0.08f;
		tween.enabled = true;
		
		yield return new WaitForSeconds (0.08f);
		Destroy (tween);
		
		yield return new WaitForSeconds (0.01f);
		tween = image.AddComponent<TweenScale> ();
		tween.from = image.transform.localScale;
		tween.to = new Vector3 (0f, 0f, 0f);
		tween.duration = 0.1f;
		tween.enabled = true;
		
		yield return new WaitForSeconds (0.1f);
		Destroy (tween);

		// The backdrop goes off only after the shrink has had its full 0.1 s.
		GameObject.Find ("TransBg").GetComponent<Image> ().enabled = false;
	}
}
