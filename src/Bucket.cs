/*
 * Moves the catcher between three lanes in 2.5-unit tweened steps, driven by the arrow keys or a
 * horizontal mouse swipe, and ends the mini game when it touches a wrong item. Input handlers call
 * MoveRight or MoveLeft, which check a position limit and start a tween coroutine guarded by
 * canMove.
 */
using UnityEngine;
using System.Collections;

public class Bucket : MonoBehaviour {
	public float Speed;
	private float movex;
	private float movey;
	private Rigidbody2D _rigidbody2D;
	private float currentMousePosX,previousMousePosX;
	private MiniGame2Manager _miniGame2Manager;
	private bool canMove = true;
	void Start () {
		_rigidbody2D = GetComponent<Rigidbody2D>();
		_miniGame2Manager = FindObjectOfType<MiniGame2Manager>();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.RightArrow))
			MoveRight ();
		if (Input.GetKeyDown (KeyCode.LeftArrow))
			MoveLeft ();
		if(Input.GetMouseButtonDown(0))
			previousMousePosX = Input.mousePosition.x;
		if(Input.GetMouseButtonUp(0)){
			currentMousePosX = Input.mousePosition.x;
			SwipeDetect();
		}
	}
	
	 void FixedUpdate(){
	}

	/// <summary>
	/// A release at the same x as the press counts as a tap and moves nothing.
	/// </summary>
	private void SwipeDetect(){
		if(currentMousePosX > previousMousePosX)
			MoveRight();
		else if (currentMousePosX < previousMousePosX)
			MoveLeft();
	}

	public void MoveRight(){
		// The limit of ±2 lies between the lane centres 0 and ±2.5, so from 2.5 no further right
		// step starts.
		if(transform.position.x < 2)
			StartCoroutine(RightAnimE());
	}

	public void MoveLeft(){
		if(transform.position.x > -2)
			StartCoroutine(LeftAnimE());
	}

	IEnumerator RightAnimE(){
		if(canMove){
			// canMove stays false for 0.26 s, just past the 0.25 s tween, so presses made during a
			// step are dropped rather than queued.
			canMove = false;
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(transform.localPosition.x + 2.5f,transform.localPosition.y,0),"time",0.25f,"islocal",true));
			yield return new WaitForSeconds(0.26f);
			canMove = true;
		}
	}

	IEnumerator LeftAnimE(){
		if(canMove){
			canMove = false;
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(transform.localPosition.x - 2.5f,transform.localPosition.y,0),"time",0.25f,"islocal",true));
			yield return new WaitForSeconds(0.26f);
			canMove = true;
		}
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Mini2Target") {
			Destroy (other.gameObject);
		} else if (other.gameObject.tag == "Mini2NotTarget") {
			Destroy(other.gameObject);
			_miniGame2Manager.GameOver();
			Destroy(this.gameObject);
		}
	}

	void Restart(){
		Application.LoadLevel ("MiniGame-2");
	}

	IEnumerator RestartE(){
		yield return new WaitForSeconds (2f);
		Restart ();
	}
}
