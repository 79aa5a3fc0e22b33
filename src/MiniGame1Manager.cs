/*
 * Runs a 180 s countdown for the first mini game, shows it as m:ss and reloads the scene when it
 * reaches zero. Complete stores an unlock flag for character 3 or 4 and returns to
 * SelectionScreen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MiniGame1Manager : MonoBehaviour {
	private int minute, second;
	private int timeLeft = 180;
	public Text timeLeftTxt;
	private int charac;
	
	void Start () {
		FlurryAnalyticsCheck.StartFlurry (Application.loadedLevelName);
		charac = MyUtils.GetInt(MyConstants.SELECTED_CHARACTER);
		StartCoroutine(CountDownE());
	}

	void Update () {
	
	}

	public void RestartLevel(){
		Application.LoadLevel("MiniGame-1");
	}

	IEnumerator CountDownE(){
		while (timeLeft > 0) {
			minute = timeLeft / 60;
			second = timeLeft % 60;
			// With 125 s left, minute is 2 and second is 5, shown as "2:05". The value is shown
			// before the decrement, so "0:00" never appears.
			timeLeftTxt.text = string.Format ("{0:0}:{1:00}", minute , second);
			timeLeft--;
			yield return new WaitForSeconds (1f);
			if(timeLeft == 0){
				GameOver();
			}
		}
	}

	private void GameOver(){
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel("MiniGame-1");
	}

	private void Complete(){
		if (charac == 3)
			MyUtils.SetBool (MyConstants.DIANA, true);
		else if (charac == 4)
			MyUtils.SetBool (MyConstants.JULIE, true);
		FlurryAnalyticsCheck.EndSessionFlurry ();
		Application.LoadLevel ("SelectionScreen");
	}
}
