/*
 * A draggable screw that can be picked up only while the manager's objectToolCount is 7. Dragging
 * reparents it under moveableParent to follow the pointer, and a release sends it back to
 * stationartyPos. Each contact with a ScrewCollider-tagged object plays a screw sound, hides the
 * image, and runs MoveBackE, which returns it after 1 s. The sixth contact also calls NextTool,
 * shows hintForScrewDriver and clears canMove, which nothing here sets again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;

public class ScrewTool : MonoBehaviour {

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

    List<GameObject> collidedGO;

    bool canMove = true;

    public GameObject hintForScrewDriver;


    Vector2 moveRectSize = new Vector2(56f, 55f);
    Vector2 stationaryRectSize = new Vector2(56f, 55f);

    void Start() {

        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

        //assigning image
        imgOfTool = GetComponent<Image>();

        //Assigning tool's sprite
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/tray-screw");
        // Both states load the same sprite, so the sprite swaps below only reapply its native
        // size.
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-screw");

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

        // canMove stays true after contacts one to five, so a release while MoveBackE is waiting
        // still runs this block.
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

        // Picking up works only while objectToolCount is 7. ObjectDrag repeats the check, so the
        // screw stops following the pointer once the count changes.
        if (canMove && _brainSurgeryManager.objectToolCount == 7) {



            //move image of tool
            transform.parent = moveableParent.transform;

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

        if (canMove && _brainSurgeryManager.objectToolCount == 7) {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void ObjectEndDrag() {

    }

    private void OnTriggerEnter2D(Collider2D other) {
        // The collider is not disabled here. MoveBackE disables it before its first yield, and
        // StartCoroutine runs up to that point at once, so one drag records one contact.
        if (other.gameObject.tag == "ScrewCollider") {
            Debug.Log("Collided with screw collider");

            count++;

            _soundController.PlayScrewsSound();


            //if all ScrewCollider are done
            //start moving tool back to stationary place


            if (count < 6) {
                imgOfTool.enabled = false;
                MoveBack();
            }


            // The sixth contact (count 6) hides the image too, but goes through ToolProcessed,
            // which calls the same MoveBack, so each contact starts one MoveBackE.
            if (count > 5) {
                imgOfTool.enabled = false;

                ToolProcessed();

                _soundController.PlayDoneEffectSound();
            }
        }
    }

    public void MoveBack() {
        StartCoroutine(MoveBackE());
    }


    public void ToolProcessed() {
		
        canMove = false;

        _brainSurgeryManager.NextTool();

		//Give hint to use screw driver
		hintForScrewDriver.SetActive(true);

        MoveBack();
    }

    /// <summary>
    /// Waits 1 s with the image hidden, then resets rotation and starts a 1 s move home. The image
    /// is shown again right away, so the screw reappears at its contact point and slides back.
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
    }
}
