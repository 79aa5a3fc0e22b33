/*
 * Runs the checkup screen. Start shows the character saved in settings and starts the pulse tween
 * on tool slot 1. Each tool script calls NextTool when it finishes, which moves processedTool on
 * and pulses the next slot. Once the count passes 4, the X-ray head (MachineTop) is unlocked.
 * MachineTop later calls DisableXrayHint and GamePlayEnd, and FinihGamePlay fades out and loads
 * the surgery scene for the same character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckupScreenManager : MonoBehaviour {

	private SoundController _soundController;
	public int processedTool;
	private MachineTop _machineTop;
	public GameObject hintForXray;
	private int character;
	public GameObject character1;
	public GameObject character2;
	public GameObject character3;
	public GameObject character4;
	private Fade _fade;
	public GameObject xRayPopup;
	public GameObject[] toolsGO;

	void Start () {
		FlurryAnalyticsCheck.StartFlurry ("CheckupScreen");
		// processedTool is the turn counter that the tool scripts check before they allow a drag;
		// starting at 1 gives the oxygen mask the first turn.
		processedTool = 1;

		character = MyUtils.GetInt (MyConstants.SELECTED_CHARACTER);

		if (character == 1) {
			character1.SetActive (true);
		} else if (character == 2) {
			character2.SetActive (true);
		} else if (character == 3) {
			character3.SetActive (true);
		} else if (character == 4) {
			character4.SetActive (true);
		}

		_soundController = FindObjectOfType<SoundController> ();
		_machineTop = FindObjectOfType<MachineTop> ();
		_fade = FindObjectOfType<Fade> ();
		toolsGO [processedTool].GetComponent<TweenScale> ().enabled = true;
	}
	
	
	void Update () {
		
	}

	public void NextTool(){
		processedTool++;
		// toolsGO needs an element at every index processedTool reaches, including index 5,
		// because this lookup runs before the check below.
		toolsGO [processedTool].GetComponent <TweenScale>().enabled = true;
		if (processedTool > 4) {
			_machineTop.canMove = true;
			hintForXray.SetActive (true);
		}
	}


	void XrayMachine(){
		_machineTop.canMove = true;
	
	}

	public void GamePlayEnd(){
		xRayPopup.SetActive (true);
	
	}

	public void FinihGamePlay(){

		StartCoroutine (FinishGameE ());
	
	}

	IEnumerator FinishGameE(){
		_fade.FadeIn();
		// The one-second wait lets the fade play before the scene is replaced.
		yield return new WaitForSeconds (1f);
		print ("Gameplay End");
		SwitchToNextGamePlay ();
	
	}

	public void DisableXrayHint(){
		hintForXray.SetActive (false);
	}

	public void SwitchToNextGamePlay(){
		_soundController.PlayButtonTapSound ();
		FlurryAnalyticsCheck.EndSessionFlurry ();
		// A character value outside 1–4 loads no scene.
		if (character == 1) {
			Application.LoadLevel ("BrainSurgerySmith");
		} else if (character == 2) {
			Application.LoadLevel ("TumorSurgeryJames");
		} else if (character == 3) {
			Application.LoadLevel ("BrainSurgeryDiana");
		} else if (character == 4) {
			Application.LoadLevel ("TumorSurgeryJulie");
		}

	}
}
