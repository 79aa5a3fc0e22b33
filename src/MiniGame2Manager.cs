/*
 * Runs the second mini game's countdown, whose length depends on the stored selected character,
 * and treats reaching zero as success. GameOver, which Bucket calls on a wrong catch, only shows a
 * popup and hides the timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MiniGame2Manager : MonoBehaviour {
	private int minute, second;
	private int timeLeft = 60;
	public Text timeLeftTxt;
	private int charac;
	public GameObject gameOverPopUp;
	
	void Start () {
		FlurryAnalyticsCheck.StartFlurry (Application.loadedLevelName);
		charac = MyUtils.GetInt(MyConstants.SELECTED_CHARACTER);
		// Character 3 gets 60 s and character 4 gets 90 s; any other value keeps the default of
		// 60.
		if(charac == 3)
			timeLeft = 60;
		else if(charac == 4)
			timeLeft = 90;
		StartCoroutine(CountDownE());
	}

	void Update () {
	
	}

	public void RestartLevel(){
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel("MiniGame-2");
	}

	/// <summary>
	/// Confirming the popup also runs Complete, so the unlock flag is stored after a loss as well.
	/// </summary>
	public void GameOverOk(){
		Complete ();
	}

	public void GameOver(){
		gameOverPopUp.SetActive (true);
		timeLeftTxt.enabled = false;
	}

	IEnumerator CountDownE(){
		while (timeLeft > 0) {
			minute = timeLeft / 60;
			second = timeLeft % 60;
			timeLeftTxt.text = string.Format ("{0:0}:{1:00}", minute , second);
			timeLeft--;
			yield return new WaitForSeconds (1f);
			if(timeLeft == 0){
				Complete();
			}
		}
	}
	/**charac == 3 for diana, charac == 4 for julie**/
	private void Complete(){
		if (charac == 3)
			MyUtils.SetBool (MyConstants.DIANA, true);
		else if (charac == 4)
			MyUtils.SetBool (MyConstants.JULIE, true);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("SelectionScreen");
	}
}
