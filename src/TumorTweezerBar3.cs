/*
 * Controls the tweezer on the third bar, which can be dragged only while objectToolCount is 9.
 * Carried from its tray, it grabs on touching the object tagged KhaalCollectTray and delivers on
 * touching the object tagged KhaalCollider. isCollectedKhaal and khaalTransferedToTray mark those
 * two stages. After the grab canMove is false, so ObjectPointerUp leaves the tool alone, and
 * ObjectDrag follows the pointer through its second condition until the delivery. Delivery
 * triggers the manager's KhaalAttachToHead, and MoveBackE returns the tool and then calls
 * NextTool.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TumorTweezerBar3 : MonoBehaviour {

	private SoundController _soundController;
	private TumorSurgeryManager _tumorSurgeryManager;


	public GameObject moveableParent;
	public GameObject stationaryParent;

	bool marker= false;

	Image imgOfTool;
	Sprite spriteOfMovableTool;
	Sprite spriteOfStationaryTool;
	Sprite spriteOfTweezerWithKhaal;

	/// <summary>
	/// The resting spot inside the stationary parent, captured in Start; MoveBackE and
	/// ObjectPointerUp both tween back to it.
	/// </summary>
	Vector3 stationartyPos;
	RectTransform _rectTransform;
	BoxCollider2D _boxCollider2D;
	bool canMove = true;
	Vector2 moveRectSize = new Vector2 (321, 290);
	Vector2 stationaryRectSize = new Vector2 (98, 143);

	bool isCollectedKhaal;
	public GameObject khaalCollectTrayGO;
	TumorKhaalCollectTray _khaalCollectTray;
	bool khaalTransferedToTray;

	// Use this for initialization
	void Start () 
	{
		_soundController=FindObjectOfType<SoundController>();
		_tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager> ();
		imgOfTool=GetComponent<Image>();
		spriteOfMovableTool=Resources.Load<Sprite>("BrainSurgery/tweezer");
		spriteOfStationaryTool=Resources.Load<Sprite>("BrainSurgery/tray-tweezer");
		spriteOfTweezerWithKhaal=Resources.Load<Sprite>("BrainSurgery/tweezer-1");
		_rectTransform = GetComponent<RectTransform> ();
		stationartyPos = transform.localPosition;
		_boxCollider2D=GetComponent<BoxCollider2D>();
		_khaalCollectTray=khaalCollectTrayGO.GetComponent<TumorKhaalCollectTray>();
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
	/// Sends the tool home only while it holds nothing; once the grab has set canMove to false,
	/// releasing the pointer leaves it where it is.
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
	/// Runs only at tool count 9. The tool snaps to the pointer at depth 10 from the camera, and
	/// its collider is enabled so the grab and the delivery can fire.
	/// </summary>
	public void ObjectBeginDrag()
	{
		if (canMove == true && _tumorSurgeryManager.objectToolCount==9) 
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
		if (_tumorSurgeryManager.objectToolCount==9) 
		{
			if (canMove == true) {
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

			} 
			// After the grab and before the delivery, this keeps the tool under the pointer even
			// though canMove is false.
			if (isCollectedKhaal == true && khaalTransferedToTray == false) {
				transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
			}
		}
	}

	public void ObjectEndDrag ()
	{
		
	}

	/// <summary>
	/// The grab happens once, only while the tool is free. Because of the else-if, a delivery is
	/// checked only when the contact isn't a tray grab. MoveBack disables the collider right away,
	/// since the coroutine runs to its first wait within the call, so KhaalCollider can't retrigger
	/// the delivery.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "KhaalCollectTray" && isCollectedKhaal == false) 
		{
			if (canMove == true) 
			{
				isCollectedKhaal = true;
				imgOfTool.sprite = spriteOfTweezerWithKhaal;
				canMove = false;
				_soundController.PlaySkinSound();
			} 

		}
		else if (other.gameObject.tag == "KhaalCollider" && isCollectedKhaal == true) 
		{
			khaalTransferedToTray = true;

			imgOfTool.sprite = spriteOfStationaryTool;
			_tumorSurgeryManager.KhaalAttachToHead ();
			MoveBack ();
			_soundController.PlaySkinSound();
		}
	}

	public void MoveBack()
	{
		StartCoroutine (MoveBackE ());
	}

	/// <summary>
	/// After one second the tool rotates and moves home and shows the tray sprite. canMove isn't
	/// reset, so the tool stays locked. NextTool runs only after a delivery, moving the count from
	/// 9 to 10.
	/// </summary>
	IEnumerator MoveBackE()
	{
		_boxCollider2D.enabled = false;
		yield return new WaitForSeconds (1f);
		iTween.RotateTo(this.gameObject,iTween.Hash("rotation",new Vector3(0f,0f,0f),"time",0.2f,"islocal",true));
		iTween.MoveTo(this.gameObject,iTween.Hash("position",stationartyPos,"time",1,"islocal",true));
		this.transform.parent = stationaryParent.transform;
		_rectTransform.pivot = new Vector2 (0.5f, 0.5f);
		imgOfTool.sprite = spriteOfStationaryTool;
		imgOfTool.SetNativeSize ();
		if (khaalTransferedToTray == true) 
		{
			_tumorSurgeryManager.NextTool ();
			_soundController.PlayDoneEffectSound();
		}
	}
}
