/*
 * Lets the player drag the cotton swab out of its tray, but only while
 * BrainSurgeryManager.objectToolCount is 5, and snaps it back when released. While dragged it
 * shows the loose cotton sprite and has its collider on, so BloodCollider can count touches. When
 * BloodCollider calls ToolProcessed, the swab locks, returns to the tray and advances the manager
 * to the next tool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CottonTool : MonoBehaviour {

	private SoundController _soundController;
	BrainSurgeryManager _brainSurgeryManager;

	public GameObject moveableParent;
	public GameObject stationaryParent;

	bool marker=false;

	Image imgOfTool;

	Sprite spriteOfMovableTool;
	Sprite spriteOfStationaryTool;

	Vector3 stationartyPos;

	Vector2 moveRectSize = new Vector2 (100f,180f);
	Vector2 stationaryRectSize = new Vector2 (102f,144f);

	RectTransform _rectTransform;
	bool canMove=true;

	BoxCollider2D _boxCollider2D;

	bool isCollectedKhaal;


	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();

		_brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

		imgOfTool = GetComponent<Image>();

		spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/cotton");
		spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-cotton");

		_rectTransform = GetComponent<RectTransform>();

		// Home position in the stationary parent's local space, captured before any drag so both
		// return paths tween back to it.
		stationartyPos = transform.localPosition;

		_boxCollider2D = GetComponent<BoxCollider2D>();
	
	}

	void FixedUpdate () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ObjectPointerDown()
	{

	}

	public void ObjectPointerUp()
	{
		if(canMove)
		{
			// An early release reparents the swab to the tray and restores the tray sprite. It
			// also turns the collider off so a resting swab counts no touches, and restarts the
			// bar pulse.
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);
			iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time",0.4f ,"islocal", true)) ;

			imgOfTool.sprite = spriteOfStationaryTool;
			imgOfTool.SetNativeSize();

			_boxCollider2D.enabled = false;

			_brainSurgeryManager.StartToolPopAnim();
		}

	}

	public void ObjectBeginDrag()
	{
		if(canMove  && _brainSurgeryManager.objectToolCount==5)
		{
			transform.parent = moveableParent.transform;
			// The z of 10 is the camera distance used to turn the pointer position into a world
			// point.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));

			imgOfTool.sprite = spriteOfMovableTool;
			imgOfTool.SetNativeSize();

			_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);

			_boxCollider2D.enabled = true;

			_brainSurgeryManager.StopToolPopAnim();

		}
	}

	public void ObjectDrag()
	{
		if(canMove && _brainSurgeryManager.objectToolCount==5)
		{
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
		}
	}

	public void ObjectEndDrag()
	{

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "BloodCollider")
		{
		
		}
	}

	public void MoveBack()
	{
		StartCoroutine(MoveBackE());
	}

	/// <summary>
	/// canMove is cleared first, so drag and pointer-up events do nothing while the swab returns.
	/// </summary>
	public void ToolProcessed()
	{
		canMove = false;
		MoveBack();
		_brainSurgeryManager.NextTool();
	}

	IEnumerator MoveBackE()
	{
		// The collider is turned off at once, so no more blood touches register during the
		// one-second wait.
		_boxCollider2D.enabled=false;
		yield return new WaitForSeconds(1f);
		iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,0f), "time",0.2f ,"islocal", true));


		iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time" ,1, "islocal", true)) ;
		transform.parent	=	 stationaryParent.transform;
		_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);

		imgOfTool.sprite = spriteOfStationaryTool;
		imgOfTool.SetNativeSize();
	}






}
