/*
 * Moves the tablet by setting its Rigidbody2D velocity from the CnControls axes on each physics
 * step, and tints it red while it touches any PipeCollider object. Passing y 26.5 stores the JAMES
 * flag and loads SelectionScreen.
 */
using UnityEngine;
using CnControls;

public class Tablet : MonoBehaviour {

	public Rigidbody2D _rigidbody2D;
	public float Speed;
	private float movex;
	private float movey;
	private SpriteRenderer srOfTablet;

	// Use this for initialization
	void Start () {
		_rigidbody2D = GetComponent<Rigidbody2D> ();
		srOfTablet = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		movex = CnInputManager.GetAxis ("Horizontal");
		movey = CnInputManager.GetAxis ("Vertical");
		// Velocity is replaced rather than added to, so axes at zero stop the tablet at once.
		GetComponent<Rigidbody2D>().velocity = new Vector2 (movex * Speed,movey * Speed);
		if (transform.position.y > 26.5) {
			MyUtils.SetBool(MyConstants.JAMES,true);
			Application.LoadLevel("SelectionScreen");
		}
	}

	/// <summary>
	/// The collision and trigger handlers both tint the tablet, so it works whether the pipe
	/// collider is a trigger or not.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "PipeCollider")
			srOfTablet.color = new Color (1f,0f,0f);
	}

	void OnCollisionExit2D(Collision2D other){
		if (other.gameObject.tag == "PipeCollider")
			srOfTablet.color = new Color (1f,1f,1f);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "PipeCollider") {
			Debug.Log ("Collided with Pipe");
			srOfTablet.color = new Color (1f, 0f, 0f);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "PipeCollider") {
			Debug.Log ("exit");
			srOfTablet.color = new Color (1f, 1f, 1f);
		}
	}

}
