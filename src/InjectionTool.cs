/*
 * Handles the injection step. The syringe can only be picked up while objectToolCount is 1,
 * follows the pointer, and returns to its tray if released early. Touching the HeadLaali trigger
 * locks it in place at an angle. A tap then empties it in ten steps, closes the character's eyes,
 * shows a finish particle and sends it home, after which NextTool advances the bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InjectionTool : MonoBehaviour {


	private SoundController _soundController;
	BrainSurgeryManager _brainSurgeryManager;

	public GameObject moveableParent;
	public GameObject stationaryParent;

	Vector3 stationartyPos;

	public GameObject moveableInjection;
	public GameObject stationaryInjecion;


	Image imgOfSyrum;

	public GameObject syrumGO;

	public GameObject injectionHandle;

	public GameObject finishParticle;

	/// <summary>
	/// Stops a second tap from restarting the push, and tells MoveBackE whether to advance the
	/// tool.
	/// </summary>
	bool isInjected=false;

	bool canMove=true;

	/// <summary>
	/// Fill fraction of the syrum image, lowered by 0.1 per push step from 1 to about 0.
	/// </summary>
	float fillAmount=1f;

	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();
		_brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

		stationartyPos = transform.localPosition;

		imgOfSyrum = syrumGO.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ObjectBeginDrag()
	{
		if(canMove && _brainSurgeryManager.objectToolCount == 1)
		{
			transform.parent = moveableParent.transform;
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));

			moveableInjection.SetActive (true);
			stationaryInjecion.SetActive (false);
			_brainSurgeryManager.anyToolSelected = true;

			_brainSurgeryManager.StopToolPopAnim();

			// Shrunk while held; both return paths scale it back to 1.
			transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		}
	}

	public void ObjectDrag()
	{
		if(canMove )
		{
		transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
		}
	}

	public void ObjectEndDrag()
	{

	}

	public void ObjectPointerUp()
	{
		if(canMove)
		{
			iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,0f), "time",1 ,"islocal", true));
			transform.parent	=	 stationaryParent.transform;
			moveableInjection.SetActive (false);
			stationaryInjecion.SetActive (true);
			iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time" ,1, "islocal", true)) ;
			_brainSurgeryManager.anyToolSelected = false;
			_brainSurgeryManager.StartToolPopAnim();

			iTween.ScaleTo (gameObject , iTween.Hash("scale" , new Vector3(1,1,1) , "time" ,1, "islocal", true));
		}
	}

	public void ObjectPointerDown()
	{
		// Acts only once the syringe is locked on the head (canMove false) and has not yet been
		// pushed.
		if(!canMove && !isInjected)
		{
			isInjected=true;
			StartCoroutine (InjectionPushAnimE ());
			_soundController.PlayInjectionSound();
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "HeadLaali")
		{
			_soundController.PlayButtonTapSound();

			canMove = false;
			// Snaps to a fixed local offset and tilts to -25 degrees, the same angle
			// InjectionPushAnimE sets again before pushing.
			transform.localPosition = new Vector3(-57f , -87f , 0f);
			iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,-25f), "time",1 ,"islocal", true));


		}
	}

	IEnumerator InjectionPushAnimE()
	{
		iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,-25f), "time",1 ,"islocal", true));

		yield return new WaitForSeconds (1f);

		yield return new WaitForSeconds (0.1f);

		// Ten steps 0.05 s apart each lower the fill by 0.1 and raise the handle 10 units. After
		// 0.5 s the fill is near 0 and the handle has moved 100 units.
		for(int i=0;i<10;i++)
		{
		fillAmount -= 0.1f;

		injectionHandle.transform.localPosition = new Vector3(injectionHandle.transform.localPosition.x , injectionHandle.transform.localPosition.y + 10 , injectionHandle.transform.localPosition.z);
		imgOfSyrum.fillAmount = fillAmount;
		yield return new WaitForSeconds (0.05f);
		}

		_brainSurgeryManager.EyeClose();

		finishParticle.SetActive (true);

		yield return new WaitForSeconds (2f);

		finishParticle.SetActive (false);

		StartCoroutine(MoveBackE());
	}

	IEnumerator MoveBackE()
	{
		_soundController.PlayDoneEffectSound();
		yield return new WaitForSeconds(1f);
		iTween.RotateTo (gameObject , iTween.Hash("rotation" , new Vector3(0f,0f,0f), "time",1 ,"islocal", true));
		iTween.ScaleTo (gameObject , iTween.Hash("scale" , new Vector3(1,1,1) , "time" ,1, "islocal", true));

		transform.parent	=	 stationaryParent.transform;
		moveableInjection.SetActive (false);
		stationaryInjecion.SetActive (true);
		iTween.MoveTo(gameObject , iTween.Hash("position" , stationartyPos , "time" ,1, "islocal", true)) ;
		// Waits for the one-second return tweens to finish before clearing the selection and
		// advancing.
		yield return new WaitForSeconds (1f);
		_brainSurgeryManager.anyToolSelected = false;

		if(isInjected)
		{
			_brainSurgeryManager.NextTool();
		}
	}


}
