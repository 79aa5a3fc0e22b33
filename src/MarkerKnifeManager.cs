/*
 * Turns the contacts reported by MarkerKnifeCollider instances into fill progress for the marker
 * line and for the knife cut. Each step updates the mark images, fires each tool's three rotations
 * at fixed thresholds, and sends the tool back to its tray once the line is nearly full. The knife
 * fill also drives the katray image and, on completion, calls the surgery manager's FoldedKhaal.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarkerKnifeManager : MonoBehaviour {

    private BrainSurgeryManager _brainSurgeryManager;
    private SoundController _soundController;
    
    public GameObject markerMarkGO;
    private Image imgOfMarkerMark;
    private float markerFillAmount;

    public GameObject knifeMarkGO;
    private Image imgOfKnifeMark;
    private float knifeFillAmount;
    
    public GameObject markerTool;

    private MarkerTool _markerTool;
    
    public GameObject knifeTool;
    private KnifeTool _knifeTool;

    public GameObject katrayGO;
    private Image imgOfKatray;
    
    
    private bool isM1;
    private bool isM2;
    private bool isM3;
    private bool isK1;
    private bool isK2;
    private bool isK3;

	// Use this for initialization
	void Start ()
	{
	    _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();
	    _soundController = FindObjectOfType<SoundController>();
	    
	    imgOfMarkerMark = markerMarkGO.GetComponent<Image>();
	    imgOfKnifeMark = knifeMarkGO.GetComponent<Image>();
	    imgOfKatray = katrayGO.GetComponent<Image>();
	    
	    _markerTool = markerTool.GetComponent<MarkerTool>();
	    _knifeTool = knifeTool.GetComponent<KnifeTool>();
	}
	
	// Update is called once per frame
	void Update () { 
		
	}

    /// <summary>
    /// Each call adds 0.025, so 0.35, 0.6 and 0.8 are passed after about 14, 24 and 32 contacts.
    /// The else-if chain fires at most one rotation per call, and steps of 0.025 never jump two
    /// thresholds at once.
    /// </summary>
    public void MarkerFillAmountM()
    {
        if (markerFillAmount < 1f)
        {
            markerFillAmount += 0.025f;
            imgOfMarkerMark.fillAmount = markerFillAmount;
            
            if (markerFillAmount > 0.35f && !isM1)
            {
                isM1 = true;
                _markerTool.Rotate1();
            }
            else if (markerFillAmount > 0.6f && !isM2)
            {
                isM2 = true;
                _markerTool.Rotate2();


            }
            else if (markerFillAmount > 0.8f && !isM3)
            {
                isM3 = true;
                _markerTool.Rotate3();

            }
            
        }

        // Past 0.9, at about 37 contacts, the mark is drawn full even though the value itself
        // stops growing only at 1, after 40 steps.
        if (markerFillAmount > 0.9f)
        {
            imgOfMarkerMark.fillAmount = 1;
            _markerTool.MoveBack();
        }
        
        
        
    }
    
    public void KnifeFillAmountM()
    {
        if (knifeFillAmount < 1f)
        {
            knifeFillAmount += 0.025f;
            imgOfKnifeMark.fillAmount = knifeFillAmount;
            imgOfKatray.fillAmount = knifeFillAmount;

            
            if (knifeFillAmount > 0.35f && !isK1)
            {
                isK1 = true;

                _knifeTool.Rotate1();
            }
            else if (knifeFillAmount > 0.6f && !isK2)
            {
                isK2 = true;

                _knifeTool.Rotate2();


            }
            else if (knifeFillAmount > 0.8f && !isK3)
            {
                isK3 = true;

                _knifeTool.Rotate3();

            }
        }

        // Same thresholds as the marker; on completion the knife goes home and FoldedKhaal is
        // called.
        if (knifeFillAmount > 0.9f)
        {
            imgOfKnifeMark.fillAmount = 1;
            _knifeTool.MoveBack();

            _brainSurgeryManager.FoldedKhaal();
            

        }
    }
    
    
}
