/*
 * Starts the screw's TweenRotation when an object tagged ScrewDriverTool enters this trigger,
 * switches it off 3.2 seconds later and hides the hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrewDriverCollider : MonoBehaviour {


    private BoxCollider2D _boxCollider2D;
    public GameObject screwGO;
    private TweenRotation _tweenRotationOfScrewGO;
    public GameObject hint;
    
	
	// Use this for initialization
	void Start ()
	{
	    _boxCollider2D = GetComponent<BoxCollider2D>();
	    _tweenRotationOfScrewGO = screwGO.GetComponent<TweenRotation>();
	    
	    
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ScrewDriverTool")
        {
            Debug.Log("Collided with screw driver");
            // Disabling this collider at once keeps later contacts from restarting the coroutine.
            _boxCollider2D.enabled = false;
            StartCoroutine(ScrewAnimationE());
            hint.SetActive(false);
            
            
            
        }
    }

    IEnumerator ScrewAnimationE()
    {
        _tweenRotationOfScrewGO.enabled = true;
        
        // The component stays enabled for exactly this wait, then is switched off.
        yield return new WaitForSeconds(3.2f);
        _tweenRotationOfScrewGO.enabled = false;

    }
    
    
}
