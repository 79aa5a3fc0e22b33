/*
 * Hides its own GameObject five seconds after its Start runs.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	void Start () {
		StartCoroutine (SelfDisableE());
	}
	
	void Update () {
	
	}

	IEnumerator SelfDisableE(){
		yield return new WaitForSeconds (5f);
		this.gameObject.SetActive (false);
	}
}
