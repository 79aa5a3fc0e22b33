/*
 * Counts a temperature readout up from 50 by 1 every 0.1 seconds to a random target from 98 to
 * 103. It then pulses its own scale and sets the patient's face: a smile below 100, pain at 100 or
 * above.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MachineOfThermometer : MonoBehaviour {

	private SoundController _soundController;
	private SetExpression _setExpression;
	public Text txtValue;
	int random;
	int value = 50;

	void Start () {
		random = Random.Range(98,104);
		StartCoroutine (TemperatureValueE());
		_soundController = FindObjectOfType<SoundController> ();
		_setExpression = FindObjectOfType<SetExpression> ();
	}
	
	
	void Update () {
		
	}

	IEnumerator TemperatureValueE(){
		// For example, target 101 takes 51 steps, about 5.1 seconds; the text updates after each
		// wait.
		while (value < random) {
			value++;
			yield return new WaitForSeconds (.1f);
			txtValue.text = value+"";
		}

		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", .15f, "islocal", true));
		yield return new WaitForSeconds (.15f);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", .15f, "islocal", true));


		if (value < 100) {
			_setExpression.Smile ();
		} else if (value > 99) {
			_setExpression.Pain ();
		}
	}
}
