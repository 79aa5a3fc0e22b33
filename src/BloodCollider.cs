/*
 * Fades the blood image each time an object tagged CottonTool enters this trigger. On the eleventh
 * touch it hides the blood, shows the finish particle and hides the hint. It then calls
 * CottonTool.ToolProcessed, which returns the swab to its tray and moves BrainSurgeryManager on to
 * the next tool. An object tagged SteelCapTool entering instead gives the steel cap a short
 * pop-in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BloodCollider : MonoBehaviour {

	private SoundController _soundController;

	int count=0;

	public GameObject bloodGO;
	Image imgOfBlood;

	float fadeAmount=1f;

	public GameObject finishParticle;

	public GameObject cottonTool;
	CottonTool _cottonTool;

	public GameObject steelCapGO;

	public GameObject bloodHint;
	
	// Use this for initialization
	void Start () {

		_soundController = FindObjectOfType<SoundController>();

		imgOfBlood = bloodGO.GetComponent<Image>();

		_cottonTool = cottonTool.GetComponent<CottonTool>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "CottonTool")
		{
			_soundController.PlayCottonSingleSound();
			Debug.Log("cotton tool");
			count++;
			// Alpha drops by 0.05 per touch, so after 11 touches it is 0.45, and the image is
			// hidden at that point rather than faded to zero.
			fadeAmount -= 0.05f;
			imgOfBlood.color = new Color(1f,1f,1f,fadeAmount);

			if(count > 10)
			{
				bloodGO.SetActive(false);
				finishParticle.SetActive(true);
				_cottonTool.ToolProcessed();
				bloodHint.SetActive(false);
				_soundController.PlayDoneEffectSound();
			}
		}

		else if(other.gameObject.tag == "SteelCapTool")
		{
			StartCoroutine(SteelCapAnimE());
		}
	}

	IEnumerator SteelCapAnimE()
	{
		yield return new WaitForSeconds(0.1f);

		steelCapGO.SetActive (true);
		iTween.ScaleTo (steelCapGO.gameObject, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1.2f), "time", 0.07f, "islocal", true));
		yield return new WaitForSeconds (0.07f);
		iTween.ScaleTo (steelCapGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.07f, "islocal", true));
	}
}
