/*
 * Makes a skull piece draggable, playing a sound as the drag starts and tweening it back to its
 * starting local position when dropped. Once it touches the object tagged SkullCollectTray, it
 * stops responding to drags and turns its collider off. It is then reparented under moveableParent
 * and moves with that parent from then on.
 */
using UnityEngine;

public class CrackSkull : MonoBehaviour {

	private SoundController _soundController;
	private BrainSurgeryManager _brainSurgeryManager;

	Vector3 actualPosition;

	public GameObject stationaryParent;
	public GameObject moveableParent;

	BoxCollider2D _boxCollider2D;
	bool canMove = true;

	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();
		_brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

		actualPosition = transform.localPosition;

		_boxCollider2D = GetComponent<BoxCollider2D>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ObjectBeginDrag()
	{
		if(canMove)
		{
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));


			_soundController.PlayRemoveSkullStichesSound();
		}
	}

	public void ObjectDrag()
	{
		if(canMove)
		{
		transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
		}
	}

	public void ObjectEndDrag()
	{
		if(canMove)
		{
			// A piece dropped anywhere but the tray returns over one second to the local position
			// recorded in Start.
			iTween.MoveTo(gameObject , iTween.Hash("position" , actualPosition , "time", 1f ,"islocal", true)) ;
		}
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "SkullCollectTray")
		{
			canMove = false;

			_boxCollider2D.enabled = false;
			Debug.Log ("collided");

			transform.parent = moveableParent.transform;
		}
	}








}
