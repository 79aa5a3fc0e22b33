/*
 * Drives a full-screen UI Image through alpha cross-fades for scene transitions. ScreenLoad and
 * FadeInFadeOut disable the Image once their fade-out ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fade : MonoBehaviour {

	private Image imgOfFade;

	void Start () {
		imgOfFade = GetComponent<Image>();
		// A zero-duration CrossFadeAlpha sets alpha at once, and the true flag makes the fade
		// ignore Time.timeScale.
		imgOfFade.CrossFadeAlpha (0f,0f,true);
		ScreenLoad ();
	}
	
	void Update () {
	
	}

	public void ScreenLoad(){
		imgOfFade.CrossFadeAlpha (1,0f,true);
		imgOfFade.CrossFadeAlpha (0, 2f, true);
		StartCoroutine (DisableFadeImage());
	}
	
	IEnumerator DisableFadeImage(){
		yield return new WaitForSeconds (2f);
		imgOfFade.enabled = false;
	}

	/// <summary>
	/// Leaves the Image opaque and enabled, covering the screen until the next scene loads or
	/// FadeOut runs.
	/// </summary>
	public void FadeIn(){
		imgOfFade.enabled = true;
		imgOfFade.CrossFadeAlpha (0f, 0f, true);
		imgOfFade.CrossFadeAlpha (1, 1f, true);
	}

	public void FadeOut(){
		imgOfFade.CrossFadeAlpha (1f, 0f, true);
		imgOfFade.CrossFadeAlpha (0, 1f, true);
	}

	public void FadeInFadeOut(){
		imgOfFade.enabled = true;
		StartCoroutine (FadeInThenFadeOutAnimE ());
	}

	IEnumerator FadeInThenFadeOutAnimE(){
		imgOfFade.CrossFadeAlpha (0f, 0f, true);
		imgOfFade.CrossFadeAlpha (1, 1f, true);
		yield return new WaitForSeconds (1.2f);
		imgOfFade.CrossFadeAlpha (0, 1f, true);
		yield return new WaitForSeconds (1f);
		imgOfFade.enabled = false;
	}
}
