/*
 * A clot image wiped away by repeated contact with an object tagged "CottonTool". Each contact
 * plays a cotton sound, and the eleventh ends it: the hint is hidden, the image fades, particles
 * appear, and the clot is counted in a counter shared by all clots before it destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BloodClot : MonoBehaviour {

	private SoundController _soundController;
	public GameObject hint;
	public GameObject finishParticles;
	private int count;
	private Image imgOfThis;
	private BloodClotRemoverTool _bloodClotRemoverTool;
	private bool isFinished;
	/// <summary>
	/// Static, so every clot adds to the same counter; each clot's Start sets it back to 0, so it
	/// counts clots finished since the clots started.
	/// </summary>
	private static int removeBloodCount = 0 ;

	// Use this for initialization
	void Start () {
		_soundController = FindObjectOfType<SoundController> ();
		imgOfThis = GetComponent<Image> ();
		_bloodClotRemoverTool = FindObjectOfType<BloodClotRemoverTool> ();
		removeBloodCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "CottonTool" && isFinished == false) {
			Debug.Log ("Collide with cotton remover tool");
			count++;
			_soundController.PlayCottonSingleSound ();
			// count > 10 means the eleventh contact finishes the clot; isFinished then makes every
			// later contact do nothing.
			if (count > 10) {
				isFinished = true;
				hint.SetActive (false);
				StartCoroutine (FadeOutE ());
				removeBloodCount ++;
				_soundController.PlayDoneEffectSound();
			}
		}

	}

	// coroutine to fadeOut
	IEnumerator FadeOutE()
	{
		yield return new WaitForSeconds (0.3f);
		imgOfThis.CrossFadeAlpha (0f, 1f, true);
		yield return new WaitForSeconds (1f);
		finishParticles.SetActive (true);
		// The shared count is read 1.3 s after this clot finished, and ToolProcessed is called
		// once it is 2 or more, e.g. by the second of two clots.
		if (removeBloodCount > 1) {
			Debug.Log ("Finished");
			_bloodClotRemoverTool.ToolProcessed ();
		}
		yield return new WaitForSeconds (2f);
		Destroy (gameObject);
	}

}
