/*
 * Drives a settings button that slides the home and music buttons out below it and back, plus a
 * music button that flips the stored KEY_SOUND flag and its icon. settingBtnClick switches between
 * opening and closing through settingClick and adds fresh position tweens each time. It disables
 * the settings button until the music button's tween calls settigAnimFinish, which removes both
 * tweens.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButtonsScript : MonoBehaviour {
	private SoundController _soundController;
	public GameObject settingBtn;
	public GameObject homeBtn;
	public GameObject musicBtn;
	private Image imgMusicBtn;
	
	/// <summary>
	/// True means the buttons are tucked in, so the first click opens them.
	/// </summary>
	private bool settingClick = true;
	private Sprite musicOnSprite;
	private Sprite musicOffSprite;
	public string musicOnLocation;
	public string musicOffLocation;

	// Use this for initialization
	void Start () {
		_soundController = FindObjectOfType<SoundController> ();
		// Sprite paths come from the inspector and are relative to a Resources folder; a path with
		// no matching sprite gives null.
		musicOnSprite = Resources.Load (musicOnLocation, typeof(Sprite)) as Sprite;
		musicOffSprite = Resources.Load (musicOffLocation, typeof(Sprite)) as Sprite;
		Debug.Log (musicOnSprite);
		imgMusicBtn = musicBtn.GetComponent<Image> ();
		imgMusicBtn = musicBtn.GetComponent<Image> ();
		// The icon follows the stored flag; a missing KEY_SOUND key reads false and shows the off
		// icon.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND) == true)
			imgMusicBtn.sprite = musicOnSprite;
		else if (MyUtils.GetBool (MyConstants.KEY_SOUND) == false)
			imgMusicBtn.sprite = musicOffSprite;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void settingBtnClick()
	{
		// Stays disabled until settigAnimFinish, so no second tween can be added while one is
		// running.
		settingBtn.GetComponent<Button> ().interactable = false;
		if (settingClick == true) {
			settingClick = false;
			homeBtn.AddComponent<TweenPosition> ();
			homeBtn.GetComponent<TweenPosition> ().from = homeBtn.transform.localPosition;
			// Opening drops home 107 units and music 212 below where they are, e.g. from y = 0 to
			// -107 and -212, so they stack under the settings button; music is delayed 0.2 s so
			// the two move one after the other.
			homeBtn.GetComponent<TweenPosition> ().to = new Vector2(homeBtn.transform.localPosition.x, homeBtn.transform.localPosition.y -107);
			homeBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition> ().enabled = true;
			
			musicBtn.AddComponent<TweenPosition> ();
			musicBtn.GetComponent<TweenPosition> ().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().to = new Vector2 (musicBtn.transform.localPosition.x, musicBtn.transform.localPosition.y - 212);
			musicBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition> ().delay = 0.2f;
			musicBtn.GetComponent<TweenPosition> ().enabled = true;

			// Only the music tween reports completion, because it is delayed longest and ends last
			// in both directions.
			musicBtn.GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
		} 
		else 
		{
			settingClick = true;
			homeBtn.AddComponent<TweenPosition> ();
			homeBtn.GetComponent<TweenPosition> ().from = homeBtn.transform.localPosition;
			// Closing sends both back to the settings button's own position, with music going
			// last.
			homeBtn.GetComponent<TweenPosition> ().to = settingBtn.transform.localPosition;
			homeBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition> ().delay = 0.2f;
			homeBtn.GetComponent<TweenPosition> ().enabled = true;
			
			musicBtn.AddComponent<TweenPosition> ();
			musicBtn.GetComponent<TweenPosition> ().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().to = settingBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition> ().delay = 0.4f;
			musicBtn.GetComponent<TweenPosition> ().enabled = true;
			
			musicBtn.GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
		}
	}

	public void settigAnimFinish()
	{
		_soundController.PlaySettingButtonClickedSound ();
		settingBtn.GetComponent<Button> ().interactable = true;
		// Removing the tweens lets the next click's AddComponent and GetComponent calls refer to
		// the one new tween on each button.
		Destroy (homeBtn.GetComponent<TweenPosition> ());
		Destroy (musicBtn.GetComponent<TweenPosition> ());
	}
	
	public void HomeButtonClick(string scene)
	{
		Exit.stopAtLoading = true;
		_soundController.PlayButtonTapSound ();
		// The scene name is the string argument set on the button's click event.
		Application.LoadLevel (scene);
	}

	public void MusicBtnClick()
	{
		// Only the flag and the icon change here; SoundController reads the flag the next time
		// PlayBgMusic is called.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND) == true) {
			imgMusicBtn.sprite = musicOffSprite;
			MyUtils.SetBool (MyConstants.KEY_SOUND, false);
		} else if (MyUtils.GetBool (MyConstants.KEY_SOUND) == false) {
			imgMusicBtn.sprite = musicOnSprite;
			MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		}
	}
}
