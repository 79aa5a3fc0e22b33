/*
 * Moves the cotton swab in answer to pointer calls, but only while canMove holds; the drag calls
 * also need the manager's objectToolCount to equal 5. A drag reparents it under moveableParent,
 * makes it follow the mouse and enables its collider. Pointer-up returns it to stationaryParent
 * with the collider off. ToolProcessed locks it, advances the manager, and after one second tweens
 * it home for good.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Cotton tool of the tumour surgery: draggable only at step 5, it wipes the blood clots and goes
/// back to the tray once BloodClot reports them cleared.
/// </summary>
public class BloodClotRemoverTool : MonoBehaviour {

	TumorSurgeryManager _tumorSurgeryManager;

	public GameObject moveableParent;
	public GameObject stationaryParent;

	Image imgOfTool;

	Sprite spriteOfMovableTool;
	Sprite spriteOfStationaryTool;

	Vector3 stationartyPos;

	RectTransform _rectTransform;
	bool canMove=true;

	BoxCollider2D _boxCollider2D;

	// Use this for initialization
	void Start () {

		_tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager>();

		imgOfTool = GetComponent<Image>();

		spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/cotton");
		spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-cotton");

		_rectTransform = GetComponent<RectTransform>();

		// Recorded at Start, so the return tweens aim at wherever the builder placed the tool on
		// its bar. The target is local, so it fits only after the tool is reparented back to
		// stationaryParent.
		stationartyPos = transform.localPosition;

		_boxCollider2D = GetComponent<BoxCollider2D>();
	
	}

	public void ObjectPointerDown()
	{

	}

	public void ObjectPointerUp()
	{
		// This runs even when the drag was refused because the step was not 5, so a tap at another
		// step still replays the return move and restarts the manager's pop animation.
		if(canMove)
		{
			// Releasing before the clots are cleared sends the cotton back to the tray.
			transform.parent = stationaryParent.transform;
			_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);
			iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time",0.4f ,"islocal", true)) ;

			imgOfTool.sprite = spriteOfStationaryTool;
			imgOfTool.SetNativeSize();

			_boxCollider2D.enabled = false;

			_tumorSurgeryManager.StartToolPopAnim();
		}

	}

	public void ObjectBeginDrag()
	{
		if(canMove  && _tumorSurgeryManager.objectToolCount==5)
		{
			transform.parent = moveableParent.transform;
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));

			imgOfTool.sprite = spriteOfMovableTool;
			imgOfTool.SetNativeSize();

			_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);

			_boxCollider2D.enabled = true;

			_tumorSurgeryManager.StopToolPopAnim();

		}
	}

	public void ObjectDrag()
	{
		if(canMove && _tumorSurgeryManager.objectToolCount==5)
		{
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
		}
	}

	public void ObjectEndDrag()
	{

	}

	public void ToolProcessed()
	{
		// Cleared first so that pointer and drag calls during MoveBackE's one-second wait do
		// nothing.
		canMove = false;
		StartCoroutine(MoveBackE());
		_tumorSurgeryManager.NextTool();
	}

	IEnumerator MoveBackE()
	{
		_boxCollider2D.enabled=false;
		yield return new WaitForSeconds(1f);
		iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,0f), "time",0.2f ,"islocal", true));

		transform.parent	=	 stationaryParent.transform;
		iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time" ,1, "islocal", true)) ;
		_rectTransform.pivot	=	new Vector2(0.5f , 0.5f);

		imgOfTool.sprite = spriteOfStationaryTool;
		imgOfTool.SetNativeSize();
	}
}
