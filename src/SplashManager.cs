/*
 * Seeds stored settings on the splash screen, then loads build index 1 after 3.5 s.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Until the first-launch key reads true, only Smith is stored as unlocked.
		if (!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME)) {
			MyUtils.SetBool (MyConstants.SMITH, true);
			MyUtils.SetBool (MyConstants.JAMES, false);
			MyUtils.SetBool (MyConstants.DIANA, false);
			MyUtils.SetBool (MyConstants.JULIE, false);
		}
		// The sound flags and the selected character are reset on every launch, not just the
		// first.
		MyUtils.SetBool(MyConstants.KEY_SOUND , true);
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND , true);
		MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, 1);

		StartCoroutine (SceneChange ());
	}

	// coroutine fro scene change.
	IEnumerator SceneChange(){
		yield return new WaitForSeconds (3.5f);
		Application.LoadLevel (1);
	}
	
}
