/*
 * Controls a draggable tweezer on the second bar. It picks up objects tagged Insect1 or Insect2
 * and carries each one to the object tagged BugCollectTray. Dragging works only while the
 * manager's objectToolCount is 4. While a bug is held, canMove is false, so releasing the pointer
 * doesn't send the tool home, and ObjectDrag follows the pointer through its isCollectedBug
 * branch. The GameObject's name also serves as state: renaming it to Bug1 or Bug2 blocks a second
 * pickup and marks a carried bug, and MoveBackE restores the name. After a second delivered bug
 * the tool stays locked, the cotton tool hints appear and the manager moves on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class TumorTweezerBar2 : MonoBehaviour {

	private SoundController _soundController;
	private TumorSurgeryManager _tumorSurgeryManager;


	public GameObject moveableParent;
	public GameObject stationaryParent;
	bool marker=     false;

	Image imgOfTool;
	Sprite spriteOfMovableTool;
	Sprite spriteOfStationaryTool;
	Sprite spriteOfTweezerWithBug1;
	Sprite spriteOfTweezerWithBug2;

	Vector3 stationartyPos;
	RectTransform _rectTransform;
	BoxCollider2D _boxCollider2D;
	bool canMove = true;
	Vector2 moveRectSize = new Vector2 (321, 290);
	Vector2 stationaryRectSize = new Vector2 (98, 143);

	bool isCollectedKhaal;
	bool khaalTransferedToTray;

	bool isCollectedBug;

	public GameObject finishParticle;
	/// <summary>
	/// Bugs picked up so far; MoveBackE ends the step once this exceeds one.
	/// </summary>
	int bugCount;

	public GameObject hint1OfCottonTool;
	public GameObject hint2OfCottonTool;

	// Use this for initialization
	void Start () 
	{
		_soundController=FindObjectOfType<SoundController>();
		_tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager> ();
		imgOfTool=GetComponent<Image>();
		spriteOfMovableTool=Resources.Load<Sprite>("BrainSurgery/tweezer");
		spriteOfStationaryTool=Resources.Load<Sprite>("BrainSurgery/tray-tweezer");
		spriteOfTweezerWithBug1=Resources.Load<Sprite>("Tumor_gameplay/insect_tweezer");
		spriteOfTweezerWithBug2=Resources.Load<Sprite>("Tumor_gameplay/insect_tweezer2");
		_rectTransform = GetComponent<RectTransform> ();
		// The resting spot inside the stationary parent is captured once here; every return
		// animation tweens back to it.
		stationartyPos = transform.localPosition;
		_boxCollider2D=GetComponent<BoxCollider2D>();
	}
	
	void FixedUpdate () {
	
	}

	void Update()
	{

	}



	public void ObjectPointerDown()
	{
	}

	/// <summary>
	/// Runs only while the tool isn't holding a bug. It reparents the tool to the tray, tweens it
	/// home in 0.4 s and shows the tray sprite. The collider is disabled so the resting tool fires
	/// no triggers, and the manager's pulse resumes.
	/// </summary>
	public void ObjectPointerUp()
	{
		if (canMove == true) 
		{
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
			iTween.MoveTo(this.gameObject,iTween.Hash("position",stationartyPos,"time",0.4f,"islocal",true));
			imgOfTool.sprite = spriteOfStationaryTool;
			imgOfTool.SetNativeSize ();
			_boxCollider2D.enabled = false;
			_tumorSurgeryManager.StartToolPopAnim();
		}

	}

	/// <summary>
	/// Runs only at tool count 4. The tool snaps to the pointer, converted at depth 10 from the
	/// camera, and its collider is enabled so pickups and deliveries can fire during the drag.
	/// </summary>
	public void ObjectBeginDrag()
	{
		if (canMove == true && _tumorSurgeryManager.objectToolCount==4) 
		{
			transform.parent = moveableParent.transform;
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
			imgOfTool.sprite = spriteOfMovableTool;
			imgOfTool.SetNativeSize ();
			_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
			_boxCollider2D.enabled = true;
			_tumorSurgeryManager.StopToolPopAnim();
		}
	}

	public void ObjectDrag ()
	{
		if (_tumorSurgeryManager.objectToolCount==4)
		{
			if (canMove == true) {
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

			} 
			// While a bug is held, canMove is false and this branch alone keeps the tool under the
			// pointer until delivery.
			if (canMove == false && isCollectedBug == true) 
			{
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

			}
		}
	}

	public void ObjectEndDrag ()
	{
		
	}

	/// <summary>
	/// A pickup needs the original name, so a tweezer that already holds a bug ignores further
	/// insects. The insect object is destroyed and the sprite shows it held.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Insect1" && this.gameObject.name == "TweezerToolBar2") 
		{
			imgOfTool.sprite=spriteOfTweezerWithBug1;
			Destroy (other.gameObject);
			canMove = false;
			isCollectedBug = true;
			bugCount++;
			this.gameObject.name ="Bug1";
			_soundController.PlayCatchingBugsSound();

		}

		if (other.gameObject.tag == "Insect2" && this.gameObject.name == "TweezerToolBar2") 
		{
			imgOfTool.sprite=spriteOfTweezerWithBug2;
			Destroy (other.gameObject);
			canMove = false;
			isCollectedBug = true;
			bugCount++;
			this.gameObject.name ="Bug2";
			_soundController.PlayCatchingBugsSound();


		}

		// On delivery the collider goes off at once, so the tray can't trigger again. The particle
		// shows for 1.5 s while MoveBackE waits 2 s before returning the tool.
		if (other.gameObject.tag == "BugCollectTray") 
		{
			if (this.gameObject.name == "Bug1" || this.gameObject.name == "Bug2") 
			{
				_boxCollider2D.enabled = false;
				imgOfTool.sprite=spriteOfMovableTool;
				isCollectedBug = false;

				StartCoroutine (BugCollectedMoveBackE());
				MoveBack ();
				_soundController.PlayDoneEffectSound();

			} 
		}
	}

	public void MoveBack()
	{
		StartCoroutine (MoveBackE ());
	}

	IEnumerator BugCollectedMoveBackE()
	{
		finishParticle.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		finishParticle.SetActive (false);

	}

	/// <summary>
	/// Restores the name, rotation, position (over 1 s) and sprite, and frees the tool. Example:
	/// after the first delivery bugCount is 1 and the tool can be dragged again. After the second,
	/// 2 &gt; 1 locks it, shows both hints and advances the count from 4 to 5.
	/// </summary>
	IEnumerator MoveBackE()
	{
		_boxCollider2D.enabled = false;
		yield return new WaitForSeconds (2f);
		this.gameObject.name = "TweezerToolBar2";
		iTween.RotateTo(this.gameObject,iTween.Hash("rotation",new Vector3(0f,0f,0f),"time",0.2f,"islocal",true));
		iTween.MoveTo(this.gameObject,iTween.Hash("position",stationartyPos,"time",1,"islocal",true));
		this.transform.parent = stationaryParent.transform;
		_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
		imgOfTool.sprite = spriteOfStationaryTool;
		imgOfTool.SetNativeSize ();
		canMove = true;
		if (bugCount > 1) 
		{
			canMove = false;
			hint1OfCottonTool.SetActive (true);
			hint2OfCottonTool.SetActive (true);
			_tumorSurgeryManager.NextTool ();
		}

		
	}


}
