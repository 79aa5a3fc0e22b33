/*
 * A draggable sewing tool that works only while the manager's objectToolCount is 10. Dragging
 * reparents it under moveableParent to follow the pointer, and a release returns it to
 * stationartyPos. Each contact with a SewCollider-tagged object hides the tool image, shows
 * sewingGO at an offset from that target, and runs MoveBackE. That coroutine plays two woosh
 * sounds over 1.5 s, then hides sewingGO and slides the tool home. The thirteenth contact sets
 * toolProcessed, so NextTool and the done sound come at the end of that coroutine rather than at
 * the moment of contact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;

public class SewTool : MonoBehaviour {

    SoundController _soundController;
    BrainSurgeryManager _brainSurgeryManager;

    public GameObject moveableParent;

    public GameObject stationaryParent;

    bool marker;

    Image imgOfTool;

    Sprite spriteOfMovableTool;
    Sprite spriteOfStationaryTool;

    Vector3 stationartyPos;

    RectTransform _rectTransform;
    BoxCollider2D _boxCollider2D;

    bool isCollectedKhaal;

    int count;

    public GameObject sewingGO;

    bool canMove = true;

    /// <summary>
    /// Set on the thirteenth contact and read at the end of MoveBackE. It is never cleared.
    /// </summary>
    bool toolProcessed;

    Vector2 moveRectSize = new Vector2(56f, 55f);
    Vector2 stationaryRectSize = new Vector2(56f, 55f);

    void Start() {

        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

        //assigning image
        imgOfTool = GetComponent<Image>();

        //Assigning tool's sprite
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/sew");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-sew");

        _rectTransform = GetComponent<RectTransform>();

        //get initial position of the tool when it is stationary
        stationartyPos = transform.localPosition;

        _boxCollider2D = GetComponent<BoxCollider2D>();
    }

    private void FixedUpdate() {
    }

    void Update() {

    }

    public void ObjectPointerDown() {

    }

    public void ObjectPointerUp() {

        if (canMove) {
            //return tool to stationary state
            transform.parent = stationaryParent.transform;

            _rectTransform.pivot = new Vector2(0.5f, 0.5f);

            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 0.4f, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();

            _boxCollider2D.enabled = false;

            _brainSurgeryManager.StartToolPopAnim();

        }
    }

    public void ObjectBeginDrag() {

        // Picking up works only while objectToolCount is 10. ObjectDrag repeats the same check.
        if (canMove && _brainSurgeryManager.objectToolCount == 10) {
            //move image of tool
            transform.parent = moveableParent.transform;

            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));

            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();

            _rectTransform.pivot = new Vector2(0.5f, 0.5f);


            //BoxCollider enable
            _boxCollider2D.enabled = true;

            _brainSurgeryManager.StopToolPopAnim();
        }
    }

    public void ObjectDrag() {

        if (canMove && _brainSurgeryManager.objectToolCount == 10) {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void ObjectEndDrag() {

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "SewCollider") {
            // Disabling the collider and clearing canMove at once limits each drag to one target
            // and keeps a release from starting a second return.
            _boxCollider2D.enabled = false;
            canMove = false;

            count++;

            imgOfTool.enabled = false;

            sewingGO.SetActive(true);
            // Offsets the tool by (-53, -35) from the target's local position. For example, a
            // target at (100, 50, 0) puts the tool at (47, 15, 0).
            transform.localPosition = new Vector3(other.transform.localPosition.x - 53f, other.transform.localPosition.y - 35f, other.transform.localPosition.z);

            // Contacts one to twelve only run the return. Count 13 goes through ToolProcessed,
            // which calls the same MoveBack, so every contact starts exactly one coroutine.
            if (count < 13) {
                MoveBack();
            }


            if (count > 12) {
                ToolProcessed();

                Debug.Log("Finished");
            }
        }
    }

    public void MoveBack() {
        StartCoroutine(MoveBackE());
    }

    public void ToolProcessed() {
        canMove = false;

        toolProcessed = true;

        MoveBack();
    }

    /// <summary>
    /// The tool image stays hidden and sewingGO stays shown for the whole 1.5 s, made of a 0.7 s
    /// wait and a 0.8 s wait, each opened by a woosh sound.
    /// </summary>
    IEnumerator MoveBackE() {

        _boxCollider2D.enabled = false;

        _soundController.PlayPopupWooshSound();

        yield return new WaitForSeconds(0.7f);

        _soundController.PlayPopupWooshSound();

        yield return new WaitForSeconds(0.8f);

        imgOfTool.enabled = true;

        sewingGO.SetActive(false);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));

        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);

        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        // canMove is restored even after the last contact, so further drags depend only on the
        // objectToolCount check.
        canMove = true;

        if (toolProcessed) {
            _brainSurgeryManager.NextTool();

            _soundController.PlayDoneEffectSound();
        }
    }
}
