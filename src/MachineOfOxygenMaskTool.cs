/*
 * Animates a readout. After 1 second it counts up from 0 to a random target between 82 and 89,
 * slowing a little each step. It then starts a red light blinking and keeps nudging the value up
 * or down by 1 every half second, staying within 2 of the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MachineOfOxygenMaskTool : MonoBehaviour {

	private SoundController _soundController;
	public Text machineValueTxt;
	public GameObject redLightGO;

	void Start () {
		
		StartCoroutine (MachineValueTextE());
		_soundController = FindObjectOfType<SoundController> ();
	}
	
	
	void Update () {
		
	}

	IEnumerator MachineValueTextE(){
		int random = UnityEngine.Random.Range (82, 90);
		int max = random + 3;
		int min = random - 3;
		Debug.Log (random);
		float delayForTimeIncrease = .005f;
		yield return new WaitForSeconds (1f);
		for(int i=0; i<82; i++){
			machineValueTxt.text = i + "";
			yield return new WaitForSeconds (delayForTimeIncrease);
			// Step i waits 5 ms plus i ms, so the step showing 81 waits 86 ms, and the second loop
			// starts from 87 ms.
			delayForTimeIncrease += .001f;
		}

		for(int i=82; i<random; i++){
			machineValueTxt.text = i + "";
			yield return new WaitForSeconds (delayForTimeIncrease);
			delayForTimeIncrease += .003f;
		}

		StartCoroutine (RedLightBlinkE());

		while (true) {
			
			int r = UnityEngine.Random.Range (0, 2);
			// The bounds are exclusive. With target 85, max is 88 and min is 82, so the shown
			// value stays in 83–87. A step onto a bound is undone, and that tick shows nothing
			// new.
			if (r == 0) {
				random++;
				if (random < max)
					machineValueTxt.text = random + "";
				else
					random--;

			} else if (r == 1) {
				random--;
				if (random > min)
					machineValueTxt.text = random + "";
				else
					random++;
			}

			yield return new WaitForSeconds (.5f);
		
		}



	}

	IEnumerator RedLightBlinkE(){
		while (true) {
			redLightGO.SetActive (true);
			yield return new WaitForSeconds (.2f);
			redLightGO.SetActive (false);
			yield return new WaitForSeconds (.2f);
		}
	}
}
