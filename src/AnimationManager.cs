/*
 * Plays a looping splash-screen animation by swapping sprites loaded from Resources on two UI
 * Images and flashing a third. Start caches the Images, loads the sprites, then starts one endless
 * coroutine that alternates a shock phase with a blinking phase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnimationManager : MonoBehaviour {

	private Image imgOfCharacter;
	public GameObject character;
	private Sprite spriteSimple,spriteShock1,spriteShock2;
	private Image imgOfDoctor;
	public GameObject doctor;
	private Sprite spriteEyeopened,spriteEyeHalfClosed,spriteEyeFullClosed;
	public GameObject doctorLight;
	private Sprite spriteLightDoctor;
	void Start () {
		imgOfCharacter = character.GetComponent<Image> ();
		imgOfDoctor = doctor.GetComponent<Image> ();
		spriteSimple = Resources.Load<Sprite>("Splash_Screen/char_1");
		spriteShock1 = Resources.Load<Sprite>("Splash_Screen/char_2");
		spriteShock2 = Resources.Load<Sprite>("Splash_Screen/char_3");
		spriteEyeopened = Resources.Load<Sprite>("Splash_Screen/doctor_1");
		spriteEyeHalfClosed = Resources.Load<Sprite>("Splash_Screen/doctor_eyeclose_1");
		spriteEyeFullClosed = Resources.Load<Sprite>("Splash_Screen/doctor_eyeclose_2");
		spriteLightDoctor = Resources.Load<Sprite> ("Splash_Screen/docto_light");
		StartCoroutine (AnimationE ());
	}
	

	void Update () {
	
	}

	/// <summary>
	/// Never ends by itself; it stops only when its GameObject is deactivated or destroyed.
	/// </summary>
	IEnumerator AnimationE(){
		while (true) {
			// Integer Range excludes the maximum, so there are 7 to 14 flashes of 0.2 s each; a
			// value of 7 gives 1.4 s of flashing.
			int random = Random.Range (7, 15);
			for (int i = 0; i < random; i++) {
				imgOfCharacter.sprite = spriteShock1;
				// The light shows only during the first half of each flash.
				doctorLight.GetComponent<Image>().enabled = true;
				yield return new WaitForSeconds (0.1f);
				imgOfCharacter.sprite = spriteShock2;
				imgOfDoctor.sprite = spriteEyeopened;
				doctorLight.GetComponent<Image>().enabled = false;
				yield return new WaitForSeconds (0.1f);
			}
			// Gives 1 to 3 blinks, each lasting 0.1 + 0.05 + 0.2 + 1.5 = 1.85 s, followed by the 1
			// s pause.
			int blinkCount = Random.Range(1,4);
			for (int j = 0; j < blinkCount; j++) {
				imgOfCharacter.sprite = spriteSimple;
				imgOfDoctor.sprite = spriteEyeopened;
				yield return new WaitForSeconds (0.1f);
				imgOfDoctor.sprite = spriteEyeHalfClosed;
				yield return new WaitForSeconds (0.05f);
				imgOfDoctor.sprite = spriteEyeFullClosed;
				yield return new WaitForSeconds (0.2f);
				imgOfDoctor.sprite = spriteEyeopened;
				yield return new WaitForSeconds (1.5f);
			}
			yield return new WaitForSeconds (1f);
		}
	}
}
