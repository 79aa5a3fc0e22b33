using UnityEngine;
using System.Collections;

/// <summary>
/// Tray that slides in to local (0, 0, 0) to take the insects from the bar-2 tweezer.
/// </summary>
public class BugCollectTray : MonoBehaviour {

	private SoundController _soundController;

	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();
	
	}

	public void MoveIn()
	{
		_soundController.PlayPopupWooshSound();

		StartCoroutine (MoveInE());
	}

	IEnumerator MoveInE()
	{
		yield return new WaitForSeconds (1f);

		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0f, 0f, 0f), "time", 1f, "islocal", true));
	}
}
