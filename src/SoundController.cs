/*
 * Holds one AudioSource per game sound and plays them on request, and stays alive across scene
 * loads so later screens can find it with FindObjectOfType. Two stored flags gate playback:
 * KEY_SOUND for the background music and SFX_KEY_SOUND for every effect. Each flag is read from
 * PlayerPrefs at the moment of the call, so a flag changed elsewhere applies to the next play.
 * Stop methods ignore the flags.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource _bgMusic;
	public AudioSource _BPcheckSound;
	public AudioSource _brainDiagnose;
	public AudioSource _BtnButtonTap;
	public AudioSource _catchingBugs;
	public AudioSource _characterSelection;
	public AudioSource _cottonSingle;
	public AudioSource _cream;
	public AudioSource _doneEffect;
	public AudioSource _dropper;
	public AudioSource _hairTrimmer;
	public AudioSource _heartbeat;
	public AudioSource _injection;
	public AudioSource _laser;
	public AudioSource _medicine;
	public AudioSource _oxygenMask;
	public AudioSource _popupWoosh;
	public AudioSource _puttingSkullBack;
	public AudioSource _removeSkullStiches;
	public AudioSource _screwDrill;
	public AudioSource _screws;
	public AudioSource _selectionScreenCharacter;
	public AudioSource _settingsClicked2;
	public AudioSource _settingsButtonClicked;
	public AudioSource _skin;
	public AudioSource _shower;


	void Awake(){
		// Keeps this object across scene loads, so one instance and its audio sources serve the
		// screens loaded after it.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Keyboard shortcuts: A plays the tap sound, S turns effects off and D turns them on.
		if (Input.GetKeyDown (KeyCode.A))
			PlayButtonTapSound ();
		if (Input.GetKeyDown (KeyCode.S)) {
			DisableSFXsound();
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			EnableSFXsound();
		}
	}

	/// <summary>
	/// Only the stored flag changes: an effect already playing goes on, and later Play calls are
	/// skipped.
	/// </summary>
	public void DisableSFXsound(){
		MyUtils.SetBool (MyConstants.SFX_KEY_SOUND, false);
	}

	public void EnableSFXsound(){
		MyUtils.SetBool (MyConstants.SFX_KEY_SOUND, true);
	}
	
	public void PlayBgMusic()
	{
		// With the flag off, or never set, nothing plays.
		if(MyUtils.GetBool(MyConstants.KEY_SOUND))
		_bgMusic.Play ();
	}
	
	public void StopBgMusic()
	{
		// Stops whatever the flag says, and leaves the flag as it is.
		_bgMusic.Stop ();
	}
	
	public void DisableBgMusic()
	{
		// Stops the music and stores the flag off, so later PlayBgMusic calls stay silent.
		_bgMusic.Stop ();
		MyUtils.SetBool (MyConstants.KEY_SOUND, false);
	}
	public void EnableBgMusic()
	{
		// The flag is written first because PlayBgMusic checks it.
		MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		PlayBgMusic ();
	}
	
	public void PlayBP_CheckSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_BPcheckSound.Play ();
	}

	public void PlayBrainDiagnoseSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_brainDiagnose.Play ();
	}

	public void PlayButtonTapSound()
	{
		// Every effect method has this shape: it plays only while SFX_KEY_SOUND is stored as 1,
		// and AudioSource.Play restarts a source that is already playing.
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_BtnButtonTap.Play ();
	}

	public void PlayCatchingBugsSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_catchingBugs.Play ();
	}

	public void PlayCharacterSelectionSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_characterSelection.Play ();
	}

	public void PlayCottonSingleSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
			_cottonSingle.Play ();
	}

	public void PlayCreamSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_cream.Play ();
	}

	public void PlayDoneEffectSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_doneEffect.Play ();
	}

	public void PlayDropperSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_dropper.Play ();
	}

	public void PlayHairTrimmerSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_hairTrimmer.Play ();
	}
	public void StopHairTrimmer()
	{
		// Effect stop methods exist only for the trimmer, laser, oxygen mask and shower sources,
		// and they do not check the flag.
		_hairTrimmer.Stop ();
	}

	public void PlayHeartbeatSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_heartbeat.Play ();
	}

	public void PlayInjectionSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_injection.Play ();
	}

	public void PlayLaserSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_laser.Play ();
	}
	public void StopLaserSound()
	{
		_laser.Stop ();
	}

	public void PlayMedicineSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_medicine.Play ();
	}

	public void PlayOxygenMaskSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_oxygenMask.Play ();
	}
	public void StopOxygenMaskSound()
	{
		_oxygenMask.Stop ();
	}

	public void PlayPopupWooshSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_popupWoosh.Play ();
	}

	public void PlayPuttingSkullBackSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_puttingSkullBack.Play ();
	}

	public void PlayRemoveSkullStichesSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_removeSkullStiches.Play ();
	}

	public void PlayScrewDrillSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_screwDrill.Play ();
	}

	public void PlayScrewsSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_screws.Play ();
	}

	public void PlaySelectionScreenCharacterSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_selectionScreenCharacter.Play ();
	}

	public void PlaySettingClicked2Sound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_settingsClicked2.Play ();
	}

	public void PlaySettingButtonClickedSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_settingsButtonClicked.Play ();
	}

	public void PlaySkinSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_skin.Play ();
	}

	public void PlayShowerSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		_shower.Play ();
	}
	public void StopShowerSound()
	{
		_shower.Stop ();
	}


}
