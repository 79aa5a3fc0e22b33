/*
 * A draggable steel cap usable only while the manager's objectToolCount is 6. Dragging reparents
 * it under moveableParent to follow the pointer, and a release returns it to stationartyPos. A
 * contact with a BloodCollider-tagged object hides the image, calls NextTool and plays the
 * putting-back sound. MoveBackE then waits 1 s, slides the cap home, shows it again and plays the
 * done sound. canMove is cleared on that contact and nothing here sets it again, so the cap works
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;

public class SteelCapTool : MonoBehaviour {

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

    bool canMove = true;

    Vector2 moveRectSize = new Vector2(100f, 180f);
    Vector2 stationaryRectSize = new Vector2(102f, 144f);

    void Start() {

        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

        //assigning image
        imgOfTool = GetComponent<Image>();

        //Assigning tool's sprite
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/steal");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-cap");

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

        // This is skipped after the contact, because canMove is then false and MoveBackE handles
        // the return.
        if (canMove) {
            //return tool to stationary state
            transform.parent = stationaryParent.transform;

            _rectTransform.pivot = new Vector2(0.5f, 0.5f);

            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 0.4f, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            imgOfTool.SetNativeSize();

            _boxCollider2D.enabled = false;

            _brainSurgeryManager.anyToolSelected = false;
            _brainSurgeryManager.StartToolPopAnim();
        }
    }

    public void ObjectBeginDrag() {

        // ObjectDrag repeats this gate, so the cap follows the pointer only while the count is 6.
        if (canMove && _brainSurgeryManager.objectToolCount == 6) {
            //move image of tool
            transform.parent = moveableParent.transform;

            // Depth 10 converts the pointer to a world point 10 units in front of the main camera.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));

            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();

            _rectTransform.pivot = new Vector2(0.5f, 0.5f);


            //BoxCollider enable
            _boxCollider2D.enabled = true;

            _brainSurgeryManager.anyToolSelected = true;
            _brainSurgeryManager.StopToolPopAnim();
        }
    }

    public void ObjectDrag() {

        if (canMove && _brainSurgeryManager.objectToolCount == 6) {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void ObjectEndDrag() {

    }


    /// <summary>
    /// MoveBackE disables the collider before its first yield, so only one contact is handled.
    /// NextTool runs inside ToolProcessed before the sound below plays.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "BloodCollider") {
            imgOfTool.enabled = false;

            ToolProcessed();
            _soundController.PlayPuttingSkullBackSound();
        }
    }


    public void MoveBack() {
        StartCoroutine(MoveBackE());
    }

    public void ToolProcessed() {
        canMove = false;

        _brainSurgeryManager.NextTool();

        MoveBack();
    }


    /// <summary>
    /// The image stays hidden through the 1 s wait. It reappears at the contact point as the 1 s
    /// move home begins.
    /// </summary>
    IEnumerator MoveBackE() {

        _boxCollider2D.enabled = false;

        yield return new WaitForSeconds(1f);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));

        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);

        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();

        imgOfTool.enabled = true;

        _soundController.PlayDoneEffectSound();
    }
}
