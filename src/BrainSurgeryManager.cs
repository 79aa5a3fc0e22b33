/*
 * Runs the surgery scene around objectToolCount, the index of the bottom-bar tool the player
 * should use now. Tool scripts read that index to decide whether they may be dragged, and call
 * NextTool when their step is done. Each advance moves the scale pulse from the previous bar item
 * to the new one. From index 11 on, the stitches are removed, the eyes reopen, and the done popup
 * and an ad follow. The popup button loads the selection screen. The class also swaps the Khaal
 * sprite, slides the three bar panels and zooms the character's head.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BrainSurgeryManager : MonoBehaviour {


	private AdsController _adsController;

	private SoundController _soundController;

	public string foldedKhaalLocation;
	public string unFoldedKhaalLocation;
	public GameObject khaalGO;
	Image imgOfKhaal;

	Sprite spriteOfFoldedKhaal;
	Sprite spriteOfUnfoldedKhaal;

	public GameObject headLaaliGO;

	public GameObject eyeBlinkGO;
	public GameObject eyeCloseGO;


	public GameObject bar1;
	public GameObject bar2;
	public GameObject bar3;

	public GameObject[] bottomBarItems;

	/// <summary>
	/// Defaults to 2 and is only raised by NextTool. Each tool compares it to its own fixed index:
	/// InjectionTool drags only at 1 and CottonTool only at 5.
	/// </summary>
	public int objectToolCount=2;

	/// <summary>
	/// Set by a tool while it is held, and cleared on release and by NextTool.
	/// </summary>
	[HideInInspector]public bool anyToolSelected=false;

	/// <summary>
	/// The pulse currently in use. StartToolPopAnim and StopToolPopAnim toggle whichever component
	/// NextTool or Start last assigned here.
	/// </summary>
	TweenScale _tweenScaleOfTool;

	public GameObject characterForHeadZoom;

	public GameObject popUpDone;

	public GameObject[] stitchesGO;
	public GameObject timer;
	public GameObject timerParent;

	Image imgOfTool;

	// Use this for initialization
	void Start () {

		FlurryAnalyticsCheck.StartFlurry (Application.loadedLevelName);

		_adsController = FindObjectOfType<AdsController> ();

		_soundController = FindObjectOfType<SoundController>();

		imgOfKhaal = khaalGO.GetComponent<Image>();

		// Both sprite paths come from the inspector strings, and the unfolded sprite is shown
		// first.
		spriteOfFoldedKhaal = Resources.Load<Sprite> (foldedKhaalLocation);
		spriteOfUnfoldedKhaal = Resources.Load<Sprite> (unFoldedKhaalLocation);


		imgOfKhaal.sprite = spriteOfUnfoldedKhaal;

		// The initial tool pulses from the start, so the player can see which one to pick.
		_tweenScaleOfTool = bottomBarItems[objectToolCount].GetComponent<TweenScale>();
		_tweenScaleOfTool.enabled= true;

		EyeBlink ();
		Bar1 ();
	}

	// Update is called once per frame
	void Update () {

		// Z zooms the head in and X zooms it back out.
		if (Input.GetKeyDown (KeyCode.Z)) 
		{
			HeadZoomIn();
		}

		if (Input.GetKeyDown (KeyCode.X)) 
		{
			HeadZoomOut();
		}
	}




	public void FoldedKhaal()
	{
		StartCoroutine(FoldedKhaalAnimE());
	}

	public void UnFoldedKhaal()
	{
		imgOfKhaal.sprite = spriteOfUnfoldedKhaal;
	}

	IEnumerator FoldedKhaalAnimE()
	{
		// Waits one second before showing the folded sprite, then pops the image to 1.1 and back,
		// 0.06 s each way.
		yield return new WaitForSeconds (1f);


		imgOfKhaal.sprite = spriteOfFoldedKhaal;

		iTween.ScaleTo (khaalGO.gameObject, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.06f, "islocal", true));
		yield return new WaitForSeconds (0.06f);
		iTween.ScaleTo (khaalGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.06f, "islocal", true));
	}

	public void KhaalCollectedByTweezer()
	{
		khaalGO.SetActive (false);

		headLaaliGO.SetActive (false);
	}

	/// <summary>
	/// With objectToolCount at 5, the count becomes 6. Item 5's pulse is stopped, and item 6 starts
	/// pulsing and is made fully opaque. Once the count reaches 11 or more, the stitch removal
	/// starts instead of waiting for another tool.
	/// </summary>
	public void NextTool()
	{
		anyToolSelected = false;

		objectToolCount++;

		Debug.Log ("I am running ,my count " + objectToolCount);

		// After the increment the previous item is at count-1, so its pulse has to be stopped
		// before the field is pointed at the new item.
		_tweenScaleOfTool = bottomBarItems[objectToolCount-1].GetComponent<TweenScale>();
		_tweenScaleOfTool.enabled= false;



		_tweenScaleOfTool = bottomBarItems[objectToolCount].GetComponent<TweenScale>();
		_tweenScaleOfTool.enabled= true;

		imgOfTool = bottomBarItems[objectToolCount].GetComponent<Image>();
		imgOfTool.color = new Color (1f,1f,1f,1f);

		if(objectToolCount < 11)
		{
		}

		else
		{
			StitchesRemove();
		}
	}

	public void StartToolPopAnim()
	{
		_tweenScaleOfTool.enabled= true;
	}

	public void StopToolPopAnim()
	{
		_tweenScaleOfTool.enabled= false;
	}

	/// <summary>
	/// While no tool is selected, pulses the item just before the current index twice, to 1.1 and
	/// back at 0.15 s per step, then rests two seconds.
	/// </summary>
	IEnumerator ToolPopAnimE()
	{
		while(true){
			if(!anyToolSelected)
			{
				iTween.ScaleTo (bottomBarItems[objectToolCount-1].gameObject, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.15f, "islocal", true));
				yield return new WaitForSeconds (0.15f);
				iTween.ScaleTo (bottomBarItems[objectToolCount-1].gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
				yield return new WaitForSeconds (0.15f);
				iTween.ScaleTo (bottomBarItems[objectToolCount-1].gameObject, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.15f, "islocal", true));
				yield return new WaitForSeconds (0.15f);
				iTween.ScaleTo (bottomBarItems[objectToolCount-1].gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
				yield return new WaitForSeconds (2f);
			}
		}
	}


	public void Bar1()
	{
		StartCoroutine(Bar1AnimE());
	}

	public void Bar2()
	{
		StartCoroutine(Bar2AnimE());
	}

	public void Bar3()
	{
		StartCoroutine(Bar3AnimE());
	}


	/// <summary>
	/// Each Bar coroutine slides the other two bars down to y = -300 over 0.7 s. It waits a full
	/// second so they have finished moving, then brings its own bar to the origin.
	/// </summary>
	IEnumerator Bar1AnimE()
	{
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (bar2.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));
		iTween.MoveTo (bar3.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));

		yield return new WaitForSeconds (1f);

		iTween.MoveTo (bar1.gameObject, iTween.Hash ("position", new Vector3 (0f,0f, 0f), "time", 0.7f, "islocal"  , true));
	}

	IEnumerator Bar2AnimE()
	{
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (bar1.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));
		iTween.MoveTo (bar3.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));

		yield return new WaitForSeconds (1f);

		iTween.MoveTo (bar2.gameObject, iTween.Hash ("position", new Vector3 (0f,0f, 0f), "time", 0.7f, "islocal"  , true));
	}

	IEnumerator Bar3AnimE()
	{
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (bar1.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));
		iTween.MoveTo (bar2.gameObject, iTween.Hash ("position", new Vector3 (0f,-300f, 0f), "time", 0.7f, "islocal"  , true));

		yield return new WaitForSeconds (1f);

		iTween.MoveTo (bar3.gameObject, iTween.Hash ("position", new Vector3 (0f,0f, 0f), "time", 0.7f, "islocal"  , true));
	}


	public void EyeBlink()
	{
		eyeCloseGO.SetActive (false);
		eyeBlinkGO.SetActive (true);
	}

	public void EyeClose()
	{
		eyeBlinkGO.SetActive (false);
		eyeCloseGO.SetActive (true);
	}

	public void GamePlayEnd()
	{
		EyeBlink();
		StartCoroutine (GamePlayEndE ());
	}

	/// <summary>
	/// The popup and the Unity ad appear two seconds after the eyes reopen.
	/// </summary>
	IEnumerator GamePlayEndE()
	{
		yield return new WaitForSeconds (2f);

		popUpDone.SetActive(true);

		_adsController.SHOW_UNITY();
	}

	public void PopUpButton()
	{
		Exit.stopAtLoading = true;

		// Ends the analytics session begun in Start before this scene is replaced.
		FlurryAnalyticsCheck.EndSessionFlurry ();

		Application.LoadLevel ("SelectionScreen");
	}

	public void HeadZoomIn()
	{
		// Scale to 1.8 and the move to local (83, -254) run together over one second. HeadZoomOut
		// runs the reverse pair.
		iTween.ScaleTo (characterForHeadZoom.gameObject, iTween.Hash ("scale", new Vector3 (1.8f, 1.8f, 1.8f), "time", 1f, "islocal", true));
		iTween.MoveTo (characterForHeadZoom.gameObject, iTween.Hash ("position", new Vector3 (83f,-254f, 0f), "time", 1f, "islocal"  , true));
	}

	public void HeadZoomOut()
	{
		iTween.MoveTo (characterForHeadZoom.gameObject, iTween.Hash ("position", new Vector3 (0f,0f, 0f), "time", 1f, "islocal"  , true));
		iTween.ScaleTo (characterForHeadZoom.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 1f, "islocal", true));
	}

	public void StitchesRemove()
	{
		StartCoroutine(StitchesRemoveE());
	}

	/// <summary>
	/// Shows the timer, waits six seconds in total, then slides the timer to x = -506. It then
	/// hides each stitch in array order with a skin sound, 0.2 s apart, so eight stitches take 1.6
	/// s before GamePlayEnd.
	/// </summary>
	IEnumerator StitchesRemoveE()
	{
		timerParent.SetActive(true);

		yield return new WaitForSeconds(1f);

		yield return new WaitForSeconds(5f);

		iTween.MoveTo (timer.gameObject, iTween.Hash ("position", new Vector3 (-506f,0f, 0f), "time", 1f, "islocal"  , true));

		for(int i=0;i<stitchesGO.Length;i++)
		{
			stitchesGO[i].SetActive(false);
			_soundController.PlaySkinSound();
			yield return new WaitForSeconds(0.2f);
		}

		GamePlayEnd();
	}


}
