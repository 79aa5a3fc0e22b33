/*
 * Drag-and-drop for the oxygen mask, usable only while CheckupScreenManager.processedTool is 1.
 * Starting a drag swaps the small bar icon for the large mask sprite, enables the collider and
 * follows the pointer; releasing early snaps the mask back to the bar. When it hits the
 * OxygenMaskCollider trigger, the mask locks onto a face position for the chosen character and
 * plays particles and sound. It then returns to the bar, slides the oxygen machine away and calls
 * NextTool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OxygenMaskTool : MonoBehaviour {

	private SoundController _soundController;
	private CheckupScreenManager _checkupScreenManager;
	private SetExpression _setExpression;
	public GameObject moveableParent;
	public GameObject stationaryParent;

	private Image imgOfTool;
	private Sprite spriteOfMovableTool;
	private Sprite spriteOfStationaryTool;
	private Vector3 stationartyPos;
	private RectTransform _rectTransform;
	private BoxCollider2D _boxCollider2D;
	public GameObject hintGO;
	public GameObject oxygenParticle;
	public GameObject oxygenMachine;
	public GameObject finishParticle;
	/// <summary>
	/// Set false on a successful placement and never set back in this class, so the mask can be
	/// placed only once.
	/// </summary>
	bool canMove = true;
	Vector2 moveRectSize = new Vector2 (422, 494);
	Vector2 stationaryRectSize = new Vector2 (209, 176);
	int character;
	TweenScale _tweenScaleOfTool;

	void Start () {
		_tweenScaleOfTool = GetComponent <TweenScale> ();
		_soundController = FindObjectOfType<SoundController> ();
		_checkupScreenManager = FindObjectOfType<CheckupScreenManager> ();
		_setExpression = FindObjectOfType<SetExpression> ();
		StartCoroutine (LateRefrenceAssignerE ());
		character = MyUtils.GetInt (MyConstants.SELECTED_CHARACTER);

		imgOfTool = GetComponent<Image> ();
		spriteOfMovableTool = Resources.Load<Sprite> ("Checkup_screen/oxygen_mask");
		spriteOfStationaryTool = Resources.Load<Sprite> ("Checkup_screen/bottom_bar/oxygen_button");
		_rectTransform = GetComponent<RectTransform> ();
		_boxCollider2D = GetComponent<BoxCollider2D> ();
		// This local position is reused after reparenting to stationaryParent, so it matches only
		// when stationaryParent is the mask's starting parent.
		stationartyPos = transform.localPosition;
	}

	public void EnableTween(){
		_tweenScaleOfTool.enabled = true;
	
	}
	
	
	void Update () {
		
	}

	IEnumerator LateRefrenceAssignerE(){
		yield return new WaitForSeconds (3f);
		// FindObjectOfType skips inactive objects, so this second lookup can find a SetExpression
		// that became active after Start; the result replaces the earlier reference.
		_setExpression = FindObjectOfType<SetExpression> ();
	}

	public void ObjectPointerDown(){
	}

	public void ObjectPointerUp() {

		// Not gated by processedTool, so a release during another tool's turn also snaps the mask
		// back and restarts its pulse tween.
		if (canMove) {
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationartyPos, "time", .4f, "islocal", true));
			imgOfTool.sprite = spriteOfStationaryTool;
			_rectTransform.sizeDelta = stationaryRectSize;
			_boxCollider2D.enabled = false;
			hintGO.SetActive (false);
			_tweenScaleOfTool.enabled = true;
		}
	}

	public void ObjectBeginDrag() {
		if (canMove && _checkupScreenManager.processedTool == 1) {
			transform.parent = moveableParent.transform;
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			imgOfTool.sprite = spriteOfMovableTool;
			_rectTransform.sizeDelta = moveRectSize;
			// The pivot near the mask's upper left keeps that point under the pointer while the
			// enlarged sprite is shown.
			_rectTransform.pivot = new Vector2 (0.11f, .8f);
			// The collider is on only during a drag, so the trigger below can fire only from a
			// drag.
			_boxCollider2D.enabled = true;
			hintGO.SetActive (true);
			_tweenScaleOfTool.enabled = false;
		}
	}

	public void ObjectDrag() {
		if (canMove && _checkupScreenManager.processedTool == 1) {
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	public void ObjectEndDrag() {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "OxygenMaskCollider") {
			canMove = false;
			hintGO.SetActive (false);
			oxygenParticle.SetActive (true);
			oxygenMachine.SetActive (true);
			_setExpression.Pain ();
			// Turning off the target's collider stops it from triggering again.
			other.GetComponent <BoxCollider2D> ().enabled = false;
			Debug.Log ("Character" + character);
			if (character == 1) {//Smittty
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-4, 243, 0), "time", .4f, "islocal", true));
			} else if (character == 2) {//James
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (9f, 226, 0), "time", .4f, "islocal", true));
			} else if (character == 3) {//Diana
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-16f, 249, 0), "time", .4f, "islocal", true));
			} else if (character == 4) {//Julie
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-1, 243, 0), "time", .4f, "islocal", true));
			}
			StartCoroutine (MoveBackE());
		}
	}

	IEnumerator MoveBackE(){
		_soundController.PlayOxygenMaskSound ();
		// After placement: 7 s of oxygen, 3 s of finish particles, the return tween, 2 s, then the
		// machine slides off over 1 s, about 13 s before NextTool.
		yield return new WaitForSeconds (7f);
		finishParticle.SetActive (true);
		yield return new WaitForSeconds (3f);
		finishParticle.SetActive (false);
		oxygenParticle.SetActive (false);
		_soundController.StopOxygenMaskSound ();
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", .5f, "islocal", true));
		transform.parent = stationaryParent.transform;
		_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", stationartyPos, "time", 1, "islocal", true));
		imgOfTool.sprite = spriteOfStationaryTool;
		_rectTransform.sizeDelta = stationaryRectSize;
		_boxCollider2D.enabled = false;
		yield return new WaitForSeconds (2);
		_soundController.PlayDoneEffectSound ();
		iTween.MoveTo (oxygenMachine.gameObject, iTween.Hash ("position", new Vector3 (828, -121, 0), "time", 1, "islocal", true));
		yield return new WaitForSeconds (1f);
		oxygenMachine.SetActive (false);
		_tweenScaleOfTool.enabled = false;
		// This moves processedTool from 1 to 2 and starts the next slot's tween.
		_checkupScreenManager.NextTool ();
		_setExpression.Smile ();
	}
}
