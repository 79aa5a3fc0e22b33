/*
 * Each public method turns all three face objects off, then turns on only its own, so the last
 * call decides the shown face.
 */
using UnityEngine;

public class SetExpression : MonoBehaviour {

	public GameObject eyeBlink;
	public GameObject pain;
	public GameObject smile;

	void Start () {
		
	}
	
	
	void Update () {
		
	}

	void DisableAll(){
		eyeBlink.SetActive (false);
		pain.SetActive (false);
		smile.SetActive (false);
	}

	public void EyeBlink(){
		DisableAll ();
		eyeBlink.SetActive (true);
	
	}

	public void Pain(){
		DisableAll ();
		pain.SetActive (true);
	}

	public void Smile(){
		DisableAll ();
		smile.SetActive (true);
	}
}
