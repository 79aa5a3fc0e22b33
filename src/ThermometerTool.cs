/*
 * Lets the player drag the thermometer from the bottom bar onto the patient, but only while
 * CheckupScreenManager.processedTool equals 2. Dragging reparents the tool under moveableParent,
 * swaps its sprite, size and pivot, and enables its collider; releasing restores the bar look.
 * Touching the ThermometerCollider trigger locks the tool and snaps it to a per-character spot.
 * MoveBackE then plays the measurement, returns the tool and the machine, and calls NextTool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ThermometerTool : MonoBehaviour {
	private SoundController _soundController;
	private CheckupScreenManager _checkupScreenManager;
	private SetExpression _setExpression;
	public GameObject moveableParent;
	public GameObject stationaryParent;
	private Image imgOfTool;
	private Sprite spriteOfMovableTool,spriteOfStationaryTool;
	private Vector3 stationartyPos;
	private RectTransform _rectTransform;
	private BoxCollider2D _boxCollider2D;
	public GameObject hintGO;
	public GameObject machineOfThermometer;
	public GameObject finishParticle;
	private bool canMove = true;
	/// <summary>
	/// moveRectSize applies while the tool is dragged, and stationaryRectSize applies while it sits
	/// on the bar.
	/// </summary>
	private Vector2 moveRectSize = new Vector2(102,57);
	private Vector2 stationaryRectSize = new Vector2(146,154);
	private int character;
	private TweenScale _tweenScaleOfTool;

	void Start(){
		_tweenScaleOfTool = GetComponent<TweenScale>();
		_soundController = FindObjectOfType<SoundController> ();
		_checkupScreenManager = FindObjectOfType<CheckupScreenManager> ();
		_setExpression = FindObjectOfType<SetExpression> ();
		StartCoroutine (LateRefrenceAssignerE ());
		character = MyUtils.GetInt(MyConstants.SELECTED_CHARACTER);
		imgOfTool = GetComponent<Image>();
		spriteOfMovableTool = Resources.Load<Sprite>("Checkup_screen/temperature");
		spriteOfStationaryTool = Resources.Load<Sprite>("Checkup_screen/bottom_bar/temp_button");
		_rectTransform = GetComponent<RectTransform>();
		_boxCollider2D = GetComponent<BoxCollider2D>();
		// The bar position is captured once, in local space, and every return tween sends the tool
		// back to it.
		stationartyPos = transform.localPosition;
	}

	public void EnableTween(){
		_tweenScaleOfTool.enabled = true;
	}

	void Update () {
	
	}

	/// <summary>
	/// Replaces the lookup from Start with whatever SetExpression exists 3 s later; if none exists
	/// the field becomes null, and OnTriggerEnter2D needs it non-null.
	/// </summary>
	IEnumerator LateRefrenceAssignerE(){
		yield return new WaitForSeconds (3f);
		_setExpression = FindObjectOfType<SetExpression> ();
	}

	public void ObjectPointerDown(){
	}

	/// <summary>
	/// Skipped once canMove is false, so a release cannot undo the snap to the patient. It does not
	/// check processedTool, so a release on any turn restores the bar look.
	/// </summary>
	public void ObjectPointerUp(){
		if (canMove) {
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot = new Vector2(0.5f,0.5f);
			iTween.MoveTo(gameObject,iTween.Hash("position",stationartyPos,"time",0.4f,"islocal",true));
			imgOfTool.sprite = spriteOfStationaryTool;
			_rectTransform.sizeDelta = stationaryRectSize;
			_boxCollider2D.enabled = false;
			hintGO.SetActive(false);
			_tweenScaleOfTool.enabled = true;
		}
	}

	public void ObjectBeginDrag(){
		if(canMove && _checkupScreenManager.processedTool == 2){
			transform.parent = moveableParent.transform;
			// The z of 10 is the distance from the camera used for the screen-to-world conversion.
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
			imgOfTool.sprite = spriteOfMovableTool;
			_rectTransform.sizeDelta = moveRectSize;
			// The pivot set here is the point of the tool that follows the pointer.
			_rectTransform.pivot = new Vector2(0.11f,0.8f);
			_boxCollider2D.enabled = true;
			hintGO.SetActive(true);
			_tweenScaleOfTool.enabled = false;
		}
	}

	public void ObjectDrag(){
		if(canMove && _checkupScreenManager.processedTool == 2){
			transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		}
	}

	public void ObjectEndDrag(){
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "ThermometerCollider") {
			_soundController.PlayButtonTapSound();
			// canMove never returns to true, so the tool cannot be dragged again in this scene.
			canMove = false;
			hintGO.SetActive(false);
			machineOfThermometer.SetActive(true);
			_setExpression.EyeBlink();
			// Characters 1 to 4 each have their own target position; any other value leaves the
			// tool where it touched.
			if(character == 1)
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-6,264,0),"time",0.4f,"islocal",true));
			else if (character == 2)
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(10,250,0),"time",0.4f,"islocal",true));
			else if (character == 3)
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-13,266,0),"time",0.4f,"islocal",true));
			else if (character == 4)
				iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(4.3f,252.8f,0),"time",0.4f,"islocal",true));
			StartCoroutine(MoveBackE());
		}
	}

	/// <summary>
	/// The measurement lasts 7 s and the particle 2 s, then the tool takes 1 s to return and the
	/// machine 1 s to slide off, so NextTool runs 11 s after contact.
	/// </summary>
	IEnumerator MoveBackE(){
		yield return new WaitForSeconds(7f);
		finishParticle.SetActive(true);
		yield return new WaitForSeconds(2f);
		_soundController.PlayDoneEffectSound();
		finishParticle.SetActive(false);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 0), "time", 0.5f, "islocal", true));
		this.transform.parent = stationaryParent.transform;
		_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
		iTween.MoveTo (gameObject,iTween.Hash("position",stationartyPos,"time",1,"islocal",true));
		imgOfTool.sprite = spriteOfStationaryTool;
		_rectTransform.sizeDelta = stationaryRectSize;
		_boxCollider2D.enabled = false;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(machineOfThermometer.gameObject,iTween.Hash("position",new Vector3(-790,90,0),"time",1,"islocal",true));
		yield return new WaitForSeconds (1f);
		machineOfThermometer.SetActive (false);
		_tweenScaleOfTool.enabled = false;
		_checkupScreenManager.NextTool ();
	}
}
