/*
 * Drag-and-drop for the stethoscope, usable only while CheckupScreenManager.processedTool is 4.
 * Starting a drag swaps to the large sprite, enables the collider and follows the pointer;
 * releasing early snaps it back to the bar. On the StethoToolCollider trigger it locks onto a
 * chest position for the chosen character and shows the heartbeat machine. It then returns, slides
 * the machine away and calls NextTool, which unlocks the X-ray head.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StethoTool : MonoBehaviour {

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
	public GameObject machineOfStethoTool;
	public GameObject finishParticle;
	/// <summary>
	/// Set false on a successful placement and never set back in this class, so the stethoscope can
	/// be placed only once.
	/// </summary>
	bool canMove = true;
	Vector2 moveRectSize = new Vector2 (553, 272);
	Vector2 stationaryRectSize = new Vector2 (182, 123);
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
		spriteOfMovableTool = Resources.Load<Sprite> ("Checkup_screen/stethoscope");
		spriteOfStationaryTool = Resources.Load<Sprite> ("Checkup_screen/bottom_bar/stetho_button");
		_rectTransform = GetComponent<RectTransform> ();
		_boxCollider2D = GetComponent<BoxCollider2D> ();
		// This local position is reused after reparenting to stationaryParent, so it matches only
		// when stationaryParent is the starting parent.
		stationartyPos = transform.localPosition;
	}

	public void EnableTween(){
		_tweenScaleOfTool.enabled = true;

	}


	void Update () {
		
	}

	IEnumerator LateRefrenceAssignerE(){
		yield return new WaitForSeconds (3f);
		// FindObjectOfType skips inactive objects, so this later lookup can find a SetExpression
		// activated after Start; it replaces the earlier reference.
		_setExpression = FindObjectOfType<SetExpression> ();
	}

	public void ObjectPointerDown(){
	}

	public void ObjectPointerUp() {

		// Not gated by processedTool, so a release during another tool's turn also snaps the
		// stethoscope back and restarts its pulse tween.
		if (canMove) {
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
			iTween.MoveTo (gameObject, iTween.Hash ("position", stationartyPos, "time", 1, "islocal", true));
			imgOfTool.sprite = spriteOfStationaryTool;
			_rectTransform.sizeDelta = stationaryRectSize;
			_boxCollider2D.enabled = false;
			hintGO.SetActive (false);
			_tweenScaleOfTool.enabled = true;
		}
	}

	public void ObjectBeginDrag() {
		if (canMove && _checkupScreenManager.processedTool ==4) {
			transform.parent = moveableParent.transform;
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			imgOfTool.sprite = spriteOfMovableTool;
			_rectTransform.sizeDelta = moveRectSize;
			// The off-centre pivot keeps that point of the enlarged sprite under the pointer.
			_rectTransform.pivot = new Vector2 (0.15f, 0.66f);
			// The collider is on only during a drag, so the trigger below can fire only from a
			// drag.
			_boxCollider2D.enabled = true;
			hintGO.SetActive (true);
			_tweenScaleOfTool.enabled = false;
		}
	}

	public void ObjectDrag() {
		if (canMove && _checkupScreenManager.processedTool ==4) {
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		}
	}

	public void ObjectEndDrag() {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "StethoToolCollider") {
			canMove = false;
			hintGO.SetActive (false);
			machineOfStethoTool.SetActive (true);
			_setExpression.Pain ();
			// Turning off the target's collider stops it from triggering again.
			other.GetComponent <BoxCollider2D> ().enabled = false;
			if (character == 1) {//Smittty
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (95f, 39, 0), "time", .4f, "islocal", true));
			} else if (character == 2) {//James
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (113, 43, 0), "time", .4f, "islocal", true));
			} else if (character == 3) {//Diana
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (123f, 39, 0), "time", .4f, "islocal", true));
			} else if (character == 4) {//Julie
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (130f, 39, 0), "time", .4f, "islocal", true));
			}
			StartCoroutine (MoveBackE());
		}
	}

	IEnumerator MoveBackE(){
		_soundController.PlayHeartbeatSound ();
		// After placement: 5.2 s of heartbeat, 2 s of finish particles, the return tween, 1 s,
		// then the machine slides off over 1 s before NextTool.
		yield return new WaitForSeconds (.2f);
		yield return new WaitForSeconds (5f);
		finishParticle.SetActive (true);
		yield return new WaitForSeconds (2f);
		finishParticle.SetActive (false);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", .5f, "islocal", true));
		transform.parent = stationaryParent.transform;
		_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", stationartyPos, "time", 1, "islocal", true));
		imgOfTool.sprite = spriteOfStationaryTool;
		_rectTransform.sizeDelta = stationaryRectSize;
		_boxCollider2D.enabled = false;
		yield return new WaitForSeconds (1f);
		_soundController.PlayDoneEffectSound ();
		iTween.MoveTo (machineOfStethoTool.gameObject, iTween.Hash ("position", new Vector3 (-7, -2.34f, 0), "time", 1, "islocal", true));
		yield return new WaitForSeconds (1f);
		machineOfStethoTool.SetActive (false);
		_tweenScaleOfTool.enabled = false;
		// This moves processedTool from 4 to 5, which passes NextTool's check for values above 4
		// and lets MachineTop move.
		_checkupScreenManager.NextTool ();
		_setExpression.Smile ();
	}
}
