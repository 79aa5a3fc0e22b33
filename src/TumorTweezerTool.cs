/*
 * A UI tweezer is dragged with the pointer to pick up a khaal and drop it into a collect tray.
 * Before the pickup, dragging works only while canMove is true and the manager's objectToolCount
 * equals 3, and releasing the pointer snaps the tweezer back to its tray. Touching a
 * "KhaalCollider" clears canMove and sets isCollectedKhaal, so ObjectDrag's second branch keeps
 * the tool under the pointer. Touching the "KhaalCollectTray" then starts MoveBackE, which returns
 * the tool and advances the manager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TumorTweezerTool : MonoBehaviour
{
    private SoundController _soundController;
    private TumorSurgeryManager _tumorSurgeryManager;
    public GameObject moveableParent;
    public GameObject stationaryParent;

    bool marker;
    Image imgOfTool;
    Sprite spriteOfMovableTool;
    Sprite spriteOfStationaryTool;
    Sprite spriteOfTweezerWithKhaal;
    /// <summary>
    /// Local position captured in Start; both return tweens move back to it with islocal set.
    /// </summary>
    Vector3 stationartyPos;
    Vector2 moveRectSize = new Vector2(321f, 290f);
    Vector2 stationaryRectSize = new Vector2(98f, 143f);
    RectTransform _rectTransform;
    BoxCollider2D _boxCollider2D;

    /// <summary>
    /// True from khaal pickup until tray contact; lets ObjectDrag keep following the pointer after
    /// canMove is cleared.
    /// </summary>
    bool isCollectedKhaal;
    public GameObject khaalCollectTrayGO;

    /// <summary>
    /// Cleared on the first khaal contact and never set back here, so afterwards ObjectPointerUp
    /// and ObjectBeginDrag do nothing.
    /// </summary>
    bool canMove = true;
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager>();
        imgOfTool = GetComponent<Image>();
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/tweezer");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-tweezer");
        spriteOfTweezerWithKhaal = Resources.Load<Sprite>("BrainSurgery/tweezer-1");
        _rectTransform = GetComponent<RectTransform>();
        stationartyPos = transform.localPosition;
        _boxCollider2D = GetComponent<BoxCollider2D>();
        // khaalCollectTrayGO must be assigned; MoveIn is called on this component when the khaal
        // is picked up.
        _khaalCollectTray = khaalCollectTrayGO.GetComponent<TumorKhaalCollectTray>();
    }
    void FixedUpdate()
    {

    }
    void Update()
    {
    }

    public void ObjectPointerDown()
    {

    }

    public void ObjectPointerUp()
    {
        // Restores the resting state: tray sprite at native size, a 0.4 s tween home, and the
        // collider off so no trigger fires while resting.
        if (canMove)
        {
            transform.parent = stationaryParent.transform;
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 0.4f, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();
            _boxCollider2D.enabled = false;
            _tumorSurgeryManager.StartToolPopAnim();
        }
    }
    public void ObjectBeginDrag()
    {
        if (canMove && _tumorSurgeryManager.objectToolCount == 3)
        {
            transform.parent = moveableParent.transform;
            // The z of 10 puts the point 10 world units in front of the main camera, under the
            // pointer.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            // The collider is on only while dragging, so khaal and tray triggers fire only during
            // a drag.
            _boxCollider2D.enabled = true;
            _tumorSurgeryManager.StopToolPopAnim();
        }
    }
    public void ObjectDrag()
    {
        // At most one branch runs, because pickup sets isCollectedKhaal and clears canMove
        // together; the second branch skips the objectToolCount check.
        if (canMove && _tumorSurgeryManager.objectToolCount == 3)
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        if (isCollectedKhaal)
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
    }
    public void ObjectEndDrag()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {


        // The khaal branch runs once, because it clears canMove; the tray branch needs the khaal
        // to be carried.
        if (other.gameObject.tag == "KhaalCollider")
        {
            if (canMove)
            {
                canMove = false;
                isCollectedKhaal = true;
                Debug.Log("Collided with khaal");
                imgOfTool.sprite = spriteOfTweezerWithKhaal;
                _tumorSurgeryManager.KhaalCollectedByTweezer();
                _khaalCollectTray.MoveIn();
                _soundController.PlaySkinSound();
            }

        }
        else if (other.gameObject.tag == "KhaalCollectTray" && isCollectedKhaal)
        {
            imgOfTool.sprite = spriteOfMovableTool;
            isCollectedKhaal = false;
            MoveBack();
            Debug.Log("Khaal collect tray collision");
            // Set after MoveBack starts, yet still in time: MoveBackE pauses at its 1 s wait
            // before it reads this flag.
            khaalTransferedToTray = true;
            _soundController.PlaySkinSound();
        }
    }
    public void MoveBack()
    {
        StartCoroutine(MoveBackE());
    }

    public GameObject cutKnifeGO, markerMarkGO;
    bool khaalTransferedToTray;
    private TumorKhaalCollectTray _khaalCollectTray;

    void DisableCutAndMarkerMark()
    {
        cutKnifeGO.SetActive(false);
        markerMarkGO.SetActive(false);
    }
    IEnumerator MoveBackE()
    {
        // Turned off at once so no further trigger fires during the one-second pause.
        _boxCollider2D.enabled = false;
        yield return new WaitForSeconds(1);

        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.2f, "islocal", true));
        iTween.MoveTo(this.gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
        this.transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        // Only a khaal delivered to the tray runs the completion steps.
        if (khaalTransferedToTray)
        {
            DisableCutAndMarkerMark();
            _tumorSurgeryManager.NextTool();
            _tumorSurgeryManager.Bar2();
            _tumorSurgeryManager.BugCollectTrayIn();
            _soundController.PlayDoneEffectSound();
        }
    }

}
