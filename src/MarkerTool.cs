/*
 * Handles the marker the same way KnifeTool handles the knife: a drag from the tray, a landing on
 * a MarkerKnifeCollider that locks it and hands movement to the joystick, rotations driven by
 * MarkerKnifeManager, and a MoveBack to the tray. Dragging works only while the surgery manager's
 * objectToolCount is 2. An early release tweens the marker home. After landing, canMove stays
 * false, so pointer dragging is ignored for good. MoveBack hides the joystick, restores the tray
 * look and calls NextTool, handing control back to the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarkerTool : MonoBehaviour
{
    
    private SoundController _soundController;
    private BrainSurgeryManager _brainSurgeryManager;

    public GameObject moveableParent;
    public GameObject stationaryParent;
    
    /// <summary>
    /// True after landing; with canReactByJoystick it enables the joystick velocity in FixedUpdate.
    /// </summary>
    private bool marker = false;
    private Vector2 moveRectSize = new Vector2(86,153);
    private Vector2 stationaryRectSize =new Vector2(54,372);
    
    private bool canMove = true;

    private Image imgOfTool;
    private Sprite spriteOfMovableTool;
    private Sprite spriteOfStationaryTool;
    
    private Vector3 stationartyPos;
    
    private RectTransform _rectTransform;
    private BoxCollider2D _boxCollider2D;
    private CircleCollider2D _circleCollider2D;
    private Rigidbody2D _rigidbody2D;

    public float Speed;
    private float movex;
    private float movey;
    public GameObject joystick;
    
    private bool canReactByJoystick;
    
    /// <summary>
    /// Shown in place of the marker image while drawing; only this child is turned by the Rotate
    /// methods.
    /// </summary>
    public GameObject childMarkerGO;
    
    private Animator _anim;
    /// <summary>
    /// 1 after landing, 2 after the first tap, 3 after the second; any other value makes taps a
    /// no-op.
    /// </summary>
    private int pressedCount;
    private bool isAnimationRunning;
    
    private bool isRotate1;
    private bool isRotate2;
    private bool isRotate3;



    // Use this for initialization
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

        imgOfTool = GetComponent<Image>();
        
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/marker");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-marker");
        
        _rectTransform = GetComponent<RectTransform>();
        
        // Captured before any reparenting and reused as the local target of both return tweens.
        stationartyPos = transform.localPosition;

        _boxCollider2D = GetComponent<BoxCollider2D>();

        _circleCollider2D = GetComponent<CircleCollider2D>();

        _rigidbody2D = GetComponent<Rigidbody2D>();

        _anim = GetComponent<Animator>();


    }

    void FixedUpdate()
    {
        movex = Input.GetAxis ("Horizontal");
        movey = Input.GetAxis ("Vertical");
        
        movex = CnControls.CnInputManager.GetAxis("Horizontal");
        movey = CnControls.CnInputManager.GetAxis("Vertical");

        if (marker && canReactByJoystick)
        {
            // The velocity is axis times Speed, e.g. Speed 80 and a full push up (1) gives 80
            // units per second on y.
            GetComponent<Rigidbody2D>().velocity = new Vector2(movex * Speed, movey * Speed);
            
        }

    
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ObjectPointerDown()
    {
        // First tap starts Tap1 and locks input for 2 seconds via WaitE.
        if (pressedCount == 1 && !isAnimationRunning)
        {
            pressedCount = 2;
            _anim.SetBool("Tap1", true);
            isAnimationRunning = true;
            StartCoroutine(WaitE());
        }
       else if (pressedCount == 2  && !isAnimationRunning)
        {
            // The second tap switches to Tap2 and leaves pressedCount at 3, which no branch
            // accepts.
            pressedCount = 3;
            isAnimationRunning = true;
            _anim.SetBool("Tap1", false);
            _anim.SetBool("Tap2", true);
            
            //Wait for 2 secons Tap1: false,tap2:false
            StartCoroutine(WaitAnimationEndE());
        }
    }

    IEnumerator WaitAnimationEndE()
    {
        yield return new WaitForSeconds(2f);
        // The animator is turned off two seconds after Tap2, and both bools are reset.
        _anim.enabled = false;
        _anim.SetBool("Tap1", false);
        _anim.SetBool("Tap2", false);
    }

    IEnumerator WaitE()
    {
        yield return new WaitForSeconds(2f);
        isAnimationRunning = false;
    }

    public void ObjectPointerUp()
    {
        // Only before landing: a release sends the marker back within 0.4 seconds and restarts the
        // tool prompt.
        if (canMove)
        {
            transform.parent = stationaryParent.transform;
            
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        
            iTween.MoveTo(gameObject, iTween.Hash(
                "position",stationartyPos,
                "time",0.4f,
                "islocal",true));
        
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();
            
            _boxCollider2D.enabled = false;

            _brainSurgeryManager.anyToolSelected = false;
            
            _brainSurgeryManager.StartToolPopAnim();
            
            imgOfTool.enabled = true;
            childMarkerGO.SetActive(false);
        }
    }

    public void ObjectBeginDrag()
    {
        // The marker reacts only while objectToolCount is 2.
        if (canMove && _brainSurgeryManager.objectToolCount == 2)
        {
            transform.parent = moveableParent.transform;
            
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        
        
            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();
            
            // The pivot is at the top edge of the movable sprite, so that edge follows the
            // pointer.
            _rectTransform.pivot = new Vector2(0.5f, 1f);

            // The dragged marker needs this collider to reach OnCollisionEnter2D on the drawing
            // area.
            _boxCollider2D.enabled = true;
            
            _brainSurgeryManager.anyToolSelected = true;
            
            _brainSurgeryManager.StopToolPopAnim();

        }
     }
    
    

    public void ObjectDrag()
    {
        if (canMove && _brainSurgeryManager.objectToolCount == 2)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
         
        }
        
    }

    public void ObjectEndDrag()
    {
        
    }

    
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "MarkerKnifeCollider" && canMove)
        {
            _soundController.PlayPopupWooshSound();
            
            // Fixed local offset under moveableParent, the parent set during the drag.
            transform.localPosition = new Vector3(-157,0,0);


            _boxCollider2D.enabled = false;
            _circleCollider2D.enabled = true;
            
            canMove = false;

            marker = true;
            
            canReactByJoystick = true;
            
            imgOfTool.enabled = false;
            
            childMarkerGO.SetActive(true);
            
            // Arms the tap sequence and turns the animator on.
            pressedCount = 1;
            _anim.enabled = true;




        }
    }
    
    /// <summary>
    /// Marker fill above 0.35 triggers this; the child tweens to 109 degrees.
    /// </summary>
    public void Rotate1()
    {
        if (!isRotate1)
        {
            isRotate1 = true;
        
            iTween.RotateTo(childMarkerGO.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 109),
                "time",0.2f,
                "islocal",true));
        
            _soundController.PlayPopupWooshSound();
        }
    }
   
    /// <summary>
    /// Fill above 0.6; the child returns to 0 degrees.
    /// </summary>
    public void Rotate2()
    {
        if (!isRotate2)
        {
            isRotate2 = true;

            iTween.RotateTo(childMarkerGO.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0),
                "time",0.2f,
                "islocal",true));
            
            _soundController.PlayPopupWooshSound();
        }
    }
    
    /// <summary>
    /// Fill above 0.8; the child goes to 41 degrees.
    /// </summary>
    public void Rotate3()
    {
        if (!isRotate3)
        {
            isRotate3 = true;
            
            iTween.RotateTo(childMarkerGO.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 41),
                "time",0.2f,
                "islocal",true));

            _soundController.PlayPopupWooshSound();

        }
    }

    public void MoveBack()
    {
        
        StartCoroutine(MoveBackE());

    }

    IEnumerator MoveBackE()
    {
        // Colliders go off before the 1 second wait, so no further contact is counted.
        imgOfTool.enabled = true;
        childMarkerGO.SetActive(false);
        
        joystick.SetActive(false);
        _boxCollider2D.enabled = false;
        _circleCollider2D.enabled = false;
        yield return new WaitForSeconds(1f);
        // The whole marker is straightened and tweened home over 1 second while being reparented
        // to stationaryParent.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0),
            "time",0.2f,
            "islocal",true));
        
        iTween.MoveTo(gameObject, iTween.Hash(
            "position",stationartyPos,
            "time",1,
            "islocal",true));

        transform.parent = stationaryParent.transform;
        
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        
        canReactByJoystick = false;
        
        // Runs once the marker already shows its tray sprite.
        _brainSurgeryManager.NextTool();

        _soundController.PlayDoneEffectSound();

    }
    
}
