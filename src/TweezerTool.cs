/*
 * A UI tweezer, usable on BrainSurgeryManager step 4, is dragged to a "HeadLaali" trigger to pick
 * up the khaal and then to the collect tray to drop it. The pickup sets canMove false and
 * isCollectedKhaal true. After that the normal drag branch stops, and the second branch keeps the
 * tool following the pointer while KhaalCollectTray.MoveIn brings the tray in. The tray contact
 * sets khaalTransferedToTray, and MoveBackE checks it after a one-second delay before calling
 * UnFoldedKhaal and NextTool and hiding the cut and marker objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TweezerTool : MonoBehaviour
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
    /// <summary>
    /// Captured in Start as a local position. The return tweens move to it after reparenting to
    /// stationaryParent.
    /// </summary>
    private Vector3 stationartyPos;
    private RectTransform _rectTransform;
    private BoxCollider2D _boxCollider2D;
    bool isCollectedKhaal = false;
    public GameObject khaalCollectTrayGO;
    private KhaalCollectTray _khaalCollectTray;
    bool khaalTransferedToTray;
    private bool canMove = true;
    public GameObject cutKnifeGO;
    public GameObject markerMarkGO;
    public GameObject cut1GO;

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
        // After the pickup canMove stays false, so a release no longer sends the tool home; only
        // MoveBack does.
        if(canMove)
        {
            transform.parent = stationaryParent.transform;
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", .4f, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();
            _boxCollider2D.enabled = false;
            // Clears the manager's selection flag and restarts its tool pop animation, mirroring
            // what ObjectBeginDrag turns off.
            _brainSurgeryManager.anyToolSelected = false;
            _brainSurgeryManager.StartToolPopAnim();
        }
    }

    public void ObjectBeginDrag()
    {
        // Dragging starts only on manager step 4 and only before the pickup.
        if (canMove && _brainSurgeryManager.objectToolCount == 4)
        {
            transform.parent = moveableParent.transform;
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            imgOfTool.sprite = spriteOfMovableTool;
            // SetNativeSize resizes the rect to the new sprite's own pixel size.
            imgOfTool.SetNativeSize();
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            _boxCollider2D.enabled = true;
            _brainSurgeryManager.anyToolSelected = true;
            _brainSurgeryManager.StopToolPopAnim();
        }
    }

    public void ObjectDrag()
    {
        if (canMove && _brainSurgeryManager.objectToolCount == 4)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
        // canMove and isCollectedKhaal are changed together at pickup. Only this branch moves the
        // tool once the khaal is held.
        if(isCollectedKhaal && _brainSurgeryManager.objectToolCount == 4)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void ObjectEndDrag()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "HeadLaali")
        {
            // The skin sound plays on every HeadLaali entry, but the pickup happens once because
            // it clears canMove.
            _soundController.PlaySkinSound();
            if (canMove)
            {
                canMove = false;
                isCollectedKhaal = true;
                Debug.Log("Collided with khaal");
                _brainSurgeryManager.KhaalCollectedByTweezer();
                imgOfTool.sprite = spriteOfTweezerWithKhaal;
                _khaalCollectTray.MoveIn();
            }
        }
        else if(other.gameObject.tag == "KhaalCollectTray" && isCollectedKhaal)
        {
            imgOfTool.sprite = spriteOfMovableTool;
            MoveBack();
            Debug.Log("Khaal collect tray collision");
            khaalTransferedToTray = true;
            _soundController.PlaySkinSound();
        }
    }

    public void MoveBack()
    {
        StartCoroutine(MoveBackE());
    }

    void DisableCutAndMarkerMark()
    {
        cut1GO.SetActive(false);
        cutKnifeGO.SetActive(false);
        markerMarkGO.SetActive(false);
    }

    IEnumerator MoveBackE()
    {
        // This line runs right away when StartCoroutine is called, so the collider is off before
        // MoveBack returns and no second tray contact can start another return.
        _boxCollider2D.enabled = false;
        yield return new WaitForSeconds(1);
        // The rotation and position tweens start together, and the tool is reparented in the same
        // frame.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", .2f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        // The step advances only when the khaal reached the tray, so a MoveBack call without the
        // drop just returns the tool.
        if (khaalTransferedToTray)
        {
            _brainSurgeryManager.UnFoldedKhaal();
            _brainSurgeryManager.NextTool();
            DisableCutAndMarkerMark();
            _soundController.PlayDoneEffectSound();
        }
    }
}
