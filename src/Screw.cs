/*
 * Reveals a screw image the first time an object tagged ScrewTool touches it, and plays a short
 * scale pop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Screw : MonoBehaviour {

    private Image imgOfScrew;
    private bool isCollidedWithScrew;
    private BoxCollider2D _boxCollider2D;
	
	
	// Use this for initialization
	void Start ()
	{
	    imgOfScrew = GetComponent<Image>();
	    _boxCollider2D = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The flag and the disabled collider together limit this to a single reveal.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ScrewTool" && !isCollidedWithScrew)
        {
            imgOfScrew.enabled = true;
            StartCoroutine(ScrewCollideAnimE());
            isCollidedWithScrew = true;
            Debug.Log("collided with screwTool");
            _boxCollider2D.enabled = false;

        }
    }

    /// <summary>
    /// Grows to 1.3 over 0.1 seconds; the shrink back to 1 over 0.07 seconds starts only after the
    /// wait, once the first tween is done.
    /// </summary>
    IEnumerator ScrewCollideAnimE()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", new Vector3(1.3f, 1.3f, 1.3f), 
            "time",0.1f,
            "islocal",true));
		
        yield return new WaitForSeconds(0.1f);
		
        iTween.ScaleTo(gameObject, iTween.Hash(
            "scale", new Vector3(1, 1, 1), 
            "time",0.07f,
            "islocal",true));

    }
    
    
    
}
