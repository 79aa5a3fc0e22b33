/*
 * Makes a sprite blink by swapping three sprites, loaded from Resources paths set in the
 * inspector, in an endless coroutine.
 */
using UnityEngine;
using System.Collections;

public class SpriteRendererEyeBlink : MonoBehaviour {
	public string eyeFullOpenLocation;
	public string eyeHalfOpenLocation;
	public string eyeFullClosLocation;
	
	private SpriteRenderer srOfThis;
	private Sprite spriteEyeFullOpen;
	private Sprite spriteEyeHalfClose;
	private Sprite spriteEyeFullClosed;

	private int ran; 
	private int animExecution;

	// Use this for initialization
	void Start () { 
		srOfThis = GetComponent<SpriteRenderer> ();
		spriteEyeFullOpen = Resources.Load (eyeFullOpenLocation, typeof(Sprite)) as Sprite;
		spriteEyeHalfClose = Resources.Load (eyeHalfOpenLocation, typeof(Sprite)) as Sprite;
		spriteEyeFullClosed = Resources.Load (eyeFullClosLocation, typeof(Sprite)) as Sprite;

		StartCoroutine (EyeBlinkE ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator EyeBlinkE()
	{
		yield return new WaitForSeconds (2f);
		while (true) {

			// Integer ranges give a pause of 1 to 3 whole seconds and 1 or 2 blinks in a row.
			ran = Random.Range(1,4);
			animExecution = Random.Range(1,3);
			// One blink steps open, half, closed, half, open and lasts 0.4 s, so two blinks take
			// 0.8 s before the pause.
			for(int i = 0; i <animExecution; i++){
				srOfThis.sprite = spriteEyeFullOpen;
				yield return new WaitForSeconds (0.1f);
				srOfThis.sprite = spriteEyeHalfClose;
				yield return new WaitForSeconds (0.05f);
				srOfThis.sprite = spriteEyeFullClosed;
				yield return new WaitForSeconds (0.1f);
				srOfThis.sprite = spriteEyeHalfClose;
				yield return new WaitForSeconds (0.05f);
				srOfThis.sprite = spriteEyeFullOpen;
				yield return new WaitForSeconds (0.1f);
			}
			// Ends on the open sprite so the eye stays open through the pause.
			srOfThis.sprite = spriteEyeFullOpen;
			yield return new WaitForSeconds (ran);
		}
	}
}
