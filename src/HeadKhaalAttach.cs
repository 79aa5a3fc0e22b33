using UnityEngine;

/// <summary>
/// Only logs contact with the second-bar tweezer.
/// </summary>
public class HeadKhaalAttach : MonoBehaviour {



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "TweezerToolBar2")
		{
			Debug.Log ("Collided with tweezerToolBar2");
		}
	}
}
