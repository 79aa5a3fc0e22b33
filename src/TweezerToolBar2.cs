/*
 * A second tweezer, used on manager step 9, takes the khaal from the collect tray and attaches it
 * to the head. Touching "KhaalCollectTray" while empty swaps to the loaded sprite, sets
 * isCollectedKhaal and sends the tray away. Touching "HeadKhaalAttach" while loaded clears both
 * flags, pops khaalGO in, shows headSewKhaal and starts the return. MoveBackE advances the manager
 * with NextTool and Bar3 only after khaalAttachedToHead has been set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TweezerToolBar2 : MonoBehaviour
{
    private SoundController _soundController;
    private BrainSurgeryManager _brainSurgeryManager;
    public GameObject moveableParent;
    public GameObject stationaryParent;
    bool marker = false;
    private Image imgOfTool;
    private Sprite spriteOfMovableTool;
    private Sprite spriteOfStationaryTool;
    private Sprite spriteOfTweezerWithKhaal;
    private Vector3 stationartyPos;
    private RectTransform _rectTransform;
    private BoxCollider2D _boxCollider2D;
    bool isCollectedKhaal = false;
    public GameObject khaalCollectTrayGO;
    private KhaalCollectTray _khaalCollectTray;
    private bool canMove = true;
    public GameObject khaalGO;
    public GameObject headSewKhaal;
    /// <summary>
    /// Set only by the head attach; MoveBackE reads it to decide whether to advance.
    /// </summary>
    bool khaalAttachedToHead = false;

    private Vector2 moveRectSize = new Vector2(321, 290f);
    private Vector2 stationaryRectSize = new Vector2(98, 143);
    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();
        imgOfTool = GetComponent<Image>();
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/tweezer");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-tweezer");
        spriteOfTweezerWithKhaal = Resources.Load<Sprite>("BrainSurgery/tweezer-1");
        _rectTransform = GetComponent<RectTransform>();
        stationartyPos = transform.localPosition;
        _boxCollider2D = GetComponent<BoxCollider2D>();
        _khaalCollectTray = khaalCollectTrayGO.GetComponent<KhaalCollectTray>();

    }

    private void FixedUpdate()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ObjectPointerDown()
    {

    }

    public void ObjectPointerUp()
    {
        // A release is ignored while the khaal is held, so the tool stays in hand between the tray
        // and the head.
        if (canMove && !isCollectedKhaal)
        {
            transform.parent = stationaryParent.transform;
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", .4f, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();
            _boxCollider2D.enabled = false;
            _brainSurgeryManager.anyToolSelected = false;
            _brainSurgeryManager.StartToolPopAnim();
        }
    }

    public void ObjectBeginDrag()
    {
        // A drag starts only on step 9, with the tool empty and still movable.
        if (canMove && !isCollectedKhaal && _brainSurgeryManager.objectToolCount == 9)
        {
            transform.parent = moveableParent.transform;
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            _boxCollider2D.enabled = true;
            _brainSurgeryManager.anyToolSelected = true;
            _brainSurgeryManager.StopToolPopAnim();
        }
    }

    public void ObjectDrag()
    {
        if (canMove && _brainSurgeryManager.objectToolCount == 9)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
        // While loaded, the tool follows the pointer with no step check.
        if (isCollectedKhaal)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void ObjectEndDrag()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "HeadKhaalAttach" && isCollectedKhaal)
        {
            // Clearing canMove here makes the attach one-shot. The tray branch below cannot fire
            // afterwards because MoveBack turns the collider off at once.
            if (canMove)
            {
                canMove = false;
                isCollectedKhaal = false;
                Debug.Log("Collided with head khaal attach");
                imgOfTool.sprite = spriteOfMovableTool;
                // Both coroutines run side by side: the khaal pop ends after about 0.19 seconds,
                // while the tool's return begins after 1 second.
                StartCoroutine(KhaalAttachToHeadE());
                MoveBack();
                headSewKhaal.SetActive(true);
                khaalAttachedToHead = true;

                _soundController.PlaySkinSound();
            }
        }
        else if (other.gameObject.tag == "KhaalCollectTray" && !isCollectedKhaal)
        {
            imgOfTool.sprite = spriteOfTweezerWithKhaal;
            Debug.Log("Khaal collect tray collision");
            isCollectedKhaal = true;
            _khaalCollectTray.MoveAwayWithoutKhaal();
            _soundController.PlaySkinSound();
        }
    }

    IEnumerator KhaalAttachToHeadE()
    {
        yield return new WaitForSeconds(0.05f);
        khaalGO.SetActive(true);
        // The pop shows khaalGO, scales it to 1.2 over 0.07 seconds, then back to 1.
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", .07f, "islocal", true));
        yield return new WaitForSeconds(0.07f);
        iTween.ScaleTo(khaalGO.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .07f, "islocal", true));
    }

    public void MoveBack()
    {
        StartCoroutine(MoveBackE());
    }

    IEnumerator MoveBackE()
    {
        // Disabled immediately when MoveBack is called, so no further trigger can start a second
        // return.
        _boxCollider2D.enabled = false;
        yield return new WaitForSeconds(1);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", .2f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();

        // MoveBack is public, and a call before the head attach returns the tool without advancing
        // the manager.
        if (khaalAttachedToHead)
        {
            _brainSurgeryManager.NextTool();
            _brainSurgeryManager.Bar3();
        }
    }
}
