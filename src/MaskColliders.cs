using UnityEngine;

/// <summary>
/// Mask piece removed on first contact with the trimmer.
/// </summary>
public class MaskColliders : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TrimmerTool")
        {
            Destroy(gameObject);
        }
        
    }
    
    
}
