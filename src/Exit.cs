using UnityEngine;

/// <summary>
/// In every scene: the back key shows the exit ad and quits, going to the background shows the
/// pause ad; neither while stopAtLoading is set, which a new scene's Start clears.
/// </summary>
public class Exit : MonoBehaviour {

	public static bool stopAtLoading;

	void Start () {
		stopAtLoading = false;
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !stopAtLoading) {
			AdsController._AdsController.ON_EXIT ();
			Application.Quit ();
		}
	}

	void OnApplicationPause (bool pauseStatus) {
		if (pauseStatus && !stopAtLoading)
			AdsController._AdsController.ON_PAUSE ();
	}
}
