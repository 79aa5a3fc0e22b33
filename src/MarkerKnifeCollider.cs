/*
 * Reports the marker or the knife passing over this spot to MarkerKnifeManager, each at most once
 * per instance, so each distinct spot adds one fill step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkerKnifeCollider : MonoBehaviour
{
    public GameObject markerKnifeManagerGO;

    private MarkerKnifeManager _markerKnifeManager;
    private bool isCollidedWithMarker;
    private bool isCollidedWithKnife;



    // Use this for initialization
    void Start ()
    {
        _markerKnifeManager = markerKnifeManagerGO.GetComponent<MarkerKnifeManager>();
    }
	
    // Update is called once per frame
    void Update () {
		
    }
	

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Separate flags let one spot count once for the marker and later once for the knife.
        if (other.gameObject.tag == "MarkerTool" && !isCollidedWithMarker)
        {
            _markerKnifeManager.MarkerFillAmountM();
            isCollidedWithMarker = true;
        }
        else if (other.gameObject.tag == "KnifeTool" && !isCollidedWithKnife)
        {
            _markerKnifeManager.KnifeFillAmountM();
            isCollidedWithKnife = true;
        }
    }
}
