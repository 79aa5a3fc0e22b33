/*
 * Smoothly follows the target vertically, but only while its y lies strictly between 0 and 20;
 * outside that band the camera holds still.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	public Transform target;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	
	void Update () { 
		if (target) {
			if(target.position.y > 0){
				if(target.position.y < 20){
					Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
					// Gets the offset from the world point at the viewport centre to the target; x
					// is then pinned to 0, so only the height changes.
					Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(.5f, .5f, point.z));
					Vector3 destination = transform.position + delta;
					transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
					transform.position = new Vector3(0,transform.position.y,transform.position.z);
				}
			}
		}
	}
}
