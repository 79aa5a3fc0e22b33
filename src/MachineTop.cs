/*
 * Lets the player drag the X-ray head onto the patient once CheckupScreenManager sets canMove.
 * While dragged, it is reparented to moveableParent and follows the pointer. Touching the
 * HeadMachineCollider trigger locks it, tweens it to a fixed local spot and runs a 6-second
 * red-light scan with sound. It then shows the green light and tells the manager the gameplay has
 * ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineTop : MonoBehaviour {

	private SoundController _soundController;
	[HideInInspector]
	public bool canMove;
	public GameObject moveableParent;
	private CheckupScreenManager _checkupScreenManager;
	public GameObject greenLight;
	public GameObject redLight;

	void Start () {
		_soundController = FindObjectOfType<SoundController> ();
		_checkupScreenManager = FindObjectOfType<CheckupScreenManager> ();

	
		redLight.SetActive (false);
		canMove = false;
	}
	
	
	void Update () {
		
	}

	public void ObjectPointerUp() {

		if (canMove) {
		}
	}

	public void ObjectBeginDrag() {
		if (canMove) {

			transform.parent = moveableParent.transform;
		}
	}

	public void ObjectDrag() {
		if (canMove) {
			// The z of 10 is the distance from the camera at which the pointer is placed in world
			// space.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}



	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "HeadMachineCollider") {
			print ("IsC");
			_checkupScreenManager.DisableXrayHint ();
			// Locking here stops further drags from pulling the head off while the scan runs.
			canMove = false;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (2, 665, 0), "time", 1, "islocal", true));
			StartCoroutine (RedGreenAnimE ());
		}
	}

	IEnumerator RedGreenAnimE(){
		_soundController.PlayBrainDiagnoseSound ();
		greenLight.SetActive (false);
		redLight.SetActive (true);
		yield return new WaitForSeconds (6f);
		redLight.SetActive (false);
		greenLight.SetActive (true);
		_checkupScreenManager.GamePlayEnd ();
		_soundController.PlayDoneEffectSound ();
	}
}
