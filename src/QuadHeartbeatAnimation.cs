/*
 * Scrolls this renderer's texture sideways for 5 seconds to show a moving trace. It then freezes
 * the trace, flashes the result object and leaves it shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuadHeartbeatAnimation : MonoBehaviour {
	
	private Renderer rend;
	public GameObject srOfNormalResult;
	public float scrollSpeed = -0.5f;
	private bool animateParallax = true;
	float blinkDelay = 0.1f;

	void Start () {
		rend = GetComponent<Renderer>();
		StartCoroutine (ParallaxAnimationDurationE ());
	}

	void Update () {
		if (animateParallax) {
			// The offset comes from Time.time, not from time since Start; with scrollSpeed -0.5,
			// at 4 seconds the offset is -2.
			float scrollOffSet = Time.time * scrollSpeed;
			rend.material.mainTextureOffset = new Vector2 (scrollOffSet, 0f);
		}

	}

	private IEnumerator ParallaxAnimationDurationE(){
		yield return new WaitForSeconds(5f);
		animateParallax = false;
		srOfNormalResult.SetActive(true);
		// Seven toggles 0.1 s apart give three off-on blinks and end with the result visible after
		// 0.6 s.
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(false);
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(true);
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(false);
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(true);
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(false);
		yield return new WaitForSeconds(blinkDelay);
		srOfNormalResult.SetActive(true);
	
	}
}
