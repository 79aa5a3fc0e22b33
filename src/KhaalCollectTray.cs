/*
 * Slides a collection tray between the local origin and x = 830, and shows or hides its khaalTray
 * child. When the object tagged TweezerTool enters, khaalTray is shown. Two seconds later the tray
 * slides away, and one second after that SkullCollectTray.MoveIn brings in the next tray. An
 * object tagged TweezerToolBar2 entering hides khaalTray again.
 */
using UnityEngine;
using System.Collections;

public class KhaalCollectTray : MonoBehaviour {

	public GameObject khaalTray;

	public GameObject skullCollectTrayGO;
	SkullCollectTray _skullCollectTray;

	private SoundController _soundController;

	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();
		_skullCollectTray = skullCollectTrayGO.GetComponent<SkullCollectTray>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "TweezerTool")
		{
			khaalTray.SetActive(true);
			StartCoroutine(MoveAwayE());

		}

		else if(other.gameObject.tag == "TweezerToolBar2")
		{
			khaalTray.SetActive(false);
		}
	}


	public void MoveIn()
	{
		_soundController.PlayPopupWooshSound();

		StartCoroutine (MoveInE());
	}

	IEnumerator MoveInE()
	{
		// The one-second slide to the origin starts a second after the whoosh sound.
		yield return new WaitForSeconds (1f);

		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0f, 0f, 0f), "time", 1f, "islocal", true));
	}

	IEnumerator MoveAwayE()
	{
		yield return new WaitForSeconds (2f);

		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (830, 0f, 0f), "time", 1f, "islocal", true));

		yield return new WaitForSeconds (1f);

		_skullCollectTray.MoveIn();
	}


	public void MoveInWithKhaal()
	{
		_soundController.PlayPopupWooshSound();

		khaalTray.SetActive(true);
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0f, 0f, 0f), "time", 1f, "islocal", true));
	}

	public void MoveAwayWithoutKhaal()
	{
		_soundController.PlayPopupWooshSound();

		_soundController.PlayPopupWooshSound();
		khaalTray.SetActive(false);
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (830, 0f, 0f), "time", 1f, "islocal", true));
	}

}
