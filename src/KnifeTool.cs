/*
 * Moves the knife from its tray slot by drag onto the incision area, then through a
 * joystick-steered cutting phase, and back to the tray. Dragging works only while the surgery
 * manager's objectToolCount is 3. Releasing early tweens the knife home. Touching a collider
 * tagged MarkerKnifeCollider instead locks the knife in place, swaps its box collider for a circle
 * collider and hands movement to the joystick. MarkerKnifeManager then calls Rotate1, Rotate2 and
 * Rotate3 as the cut fills, and finally MoveBack. MoveBack returns the knife and asks the manager
 * for the next tool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KnifeTool : MonoBehaviour
{

    private SoundController _soundController;
    private BrainSurgeryManager _brainSurgeryManager;

    public GameObject moveableParent;
    public GameObject stationaryParent;
    
    /// <summary>
    /// Set once the knife lands on the cut area; together with canReactByJoystick it lets
    /// FixedUpdate steer the rigidbody.
    /// </summary>
    private bool marker = false;
    private Vector2 moveRectSize = new Vector2(27,324);
    private Vector2 stationaryRectSize =new Vector2(64,148);
    
    /// <summary>
    /// True until the first hit on a MarkerKnifeCollider; nothing in this class sets it back, so
    /// after landing the knife ignores drag and release.
    /// </summary>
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
    /// Shown in place of the knife image while cutting; the Rotate methods turn this child, not the
    /// knife itself.
    /// </summary>
    public GameObject childMarkerGO;
    
    private Animator _anim;
    /// <summary>
    /// Tap stage: 1 after landing, 2 after the first tap, 3 after the second; any other value makes
    /// ObjectPointerDown do nothing.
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
        
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/knife");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-knife");
        
        _rectTransform = GetComponent<RectTransform>();
        
        // Saved before any drag reparents the object; every return tween uses it as a local
        // target.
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
        
        // The CnControls reads are the values left in movex and movey for the velocity below.
        movex = CnControls.CnInputManager.GetAxis("Horizontal");
        movey = CnControls.CnInputManager.GetAxis("Vertical");

        if (marker && canReactByJoystick)
        {
            // Each axis is multiplied by Speed: with Speed 100 and the stick half right (0.5), the
            // knife moves at 50 units per second on x.
            GetComponent<Rigidbody2D>().velocity = new Vector2(movex * Speed, movey * Speed);

            
        }
  
    
    }

    // Update is called once per frame
    void Update()
    {

    }
    
        public void ObjectPointerDown()
    {
        // First tap after landing sets Tap1 and blocks taps for 2 seconds through WaitE.
        if (pressedCount == 1 && !isAnimationRunning)
        {
            pressedCount = 2;
            _anim.SetBool("Tap1", true);
            isAnimationRunning = true;
            StartCoroutine(WaitE());
        }
       else if (pressedCount == 2  && !isAnimationRunning)
        {
            // Second tap, allowed once WaitE clears the lock, switches to Tap2; pressedCount is
            // now 3, so later taps are ignored.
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
        // Two seconds after Tap2 the animator is switched off and both bools are cleared.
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
        // Only before landing: a release mid-drag sends the knife back to the tray and restarts
        // the tool prompt.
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
            
            // With the box collider off, the resting knife cannot hit the cut area.
            _boxCollider2D.enabled = false;

            _brainSurgeryManager.anyToolSelected = false;
            
            _brainSurgeryManager.StartToolPopAnim();
            
            imgOfTool.enabled = true;
            childMarkerGO.SetActive(false);
        }
    }

    public void ObjectBeginDrag()
    {
        if (canMove && _brainSurgeryManager.objectToolCount == 3)
        {
            transform.parent = moveableParent.transform;
            
            // The screen point at depth 10 from the main camera puts the knife under the pointer
            // as the drag starts.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        
        
            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();
            
            // The pivot sits near the top of the movable sprite, so the pointer holds the knife at
            // that point.
            _rectTransform.pivot = new Vector2(0.5f, 0.9f);

            _boxCollider2D.enabled = true;
            
            _brainSurgeryManager.anyToolSelected = true;
            
            _brainSurgeryManager.StopToolPopAnim();

        }
     }
    
    

    public void ObjectDrag()
    {
        if (canMove && _brainSurgeryManager.objectToolCount == 3)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
         
        }
        
    }

    public void ObjectEndDrag()
    {
        
    }

    
    private void OnCollisionEnter2D(Collision2D other)
    {
        // The canMove check makes landing happen at most once.
        if (other.gameObject.tag == "MarkerKnifeCollider" && canMove)
        {
            _soundController.PlayPopupWooshSound();
            
            // Snaps to a fixed offset under the current parent, which is moveableParent after a
            // drag.
            transform.localPosition = new Vector3(-157,0,0);
            
            _boxCollider2D.enabled = false;
            _circleCollider2D.enabled = true;
            
            canMove = false;

            marker = true;
            
            canReactByJoystick = true;
            
            imgOfTool.enabled = false;
            
            childMarkerGO.SetActive(true);
            
            // Arms the tap sequence in ObjectPointerDown and turns the animator on.
            pressedCount = 1;
            _anim.enabled = true;




        }
    }
    
    /// <summary>
    /// Called by MarkerKnifeManager once the knife fill passes 0.35; turns the child to 109 degrees
    /// on z over 0.2 seconds.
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
    /// Called once the fill passes 0.6; brings the child back to 0 degrees.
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
    /// Called once the fill passes 0.8; turns the child to 41 degrees.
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
        // The knife image comes back and both colliders go off, so no further contact counts
        // during the 1 second pause.
        imgOfTool.enabled = true;
        childMarkerGO.SetActive(false);
        
        joystick.SetActive(false);
        _boxCollider2D.enabled = false;
        _circleCollider2D.enabled = false;
        yield return new WaitForSeconds(1f);
        // After the pause the whole knife is turned upright and tweened over 1 second to its saved
        // local position, while it is reparented to stationaryParent.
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
        // Stops FixedUpdate from writing velocity.
        canReactByJoystick = false;
        
        // Called last, once the knife is already back in its tray state.
        _brainSurgeryManager.NextTool();

        _soundController.PlayDoneEffectSound();

    }
}
