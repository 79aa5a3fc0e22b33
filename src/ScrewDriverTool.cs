/*
 * A draggable screwdriver for one surgery step, picked up only while the manager's objectToolCount
 * is 8. Dragging reparents it under moveableParent and makes it follow the pointer, and releasing
 * sends it back to stationartyPos. Each contact with a ScrewDriverCollider-tagged object plays a
 * drill sound, locks the tool at a pose chosen by that collider's name, and runs MoveBackE, which
 * shakes the tool and then returns it. Contacts are tallied in count. On the sixth contact the
 * tool also calls NextTool, and once the shaking ends it starts the KhaalCollectTray move and
 * activates headKhaalAttachGO.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;

public class ScrewDriverTool : MonoBehaviour {

    SoundController _soundController;
    BrainSurgeryManager _brainSurgeryManager;

    public GameObject moveableParent;

    public GameObject stationaryParent;

    bool marker;

    Image imgOfTool;

    Sprite spriteOfMovableTool;
    Sprite spriteOfStationaryTool;

    /// <summary>
    /// Local position under the parent the tool has at Start. Every return tween uses it with
    /// islocal, so it is read in whatever parent the tool has while the tween runs.
    /// </summary>
    Vector3 stationartyPos;

    RectTransform _rectTransform;
    BoxCollider2D _boxCollider2D;

    bool isCollectedKhaal;

    /// <summary>
    /// Counts ScrewDriverCollider contacts and is never reset, so the sixth contact finishes the
    /// step, even if it repeats a collider already hit.
    /// </summary>
    int count;

    List<GameObject> collidedGO;

    public GameObject khaalCollectTrayGO;
    KhaalCollectTray _khaalCollectTray;

    public GameObject headKhaalAttachGO;

    /// <summary>
    /// Cleared on a contact so the pointer-up and drag handlers ignore the tool while it animates.
    /// MoveBackE sets it again unless the step is finished.
    /// </summary>
    bool canMove = true;

    Vector2 moveRectSize = new Vector2(56f, 55f);
    Vector2 stationaryRectSize = new Vector2(56f, 55f);

    void Start() {

        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();

        //assigning image
        imgOfTool = GetComponent<Image>();

        //Assigning tool's sprite
        spriteOfMovableTool = Resources.Load<Sprite>("BrainSurgery/screw-driver");
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-screw-driver");

        _rectTransform = GetComponent<RectTransform>();

        //get initial position of the tool when it is stationary
        stationartyPos = transform.localPosition;

        _boxCollider2D = GetComponent<BoxCollider2D>();

        _khaalCollectTray = khaalCollectTrayGO.GetComponent<KhaalCollectTray>();
    }

    private void FixedUpdate() {
    }

    void Update() {

    }

    public void ObjectPointerDown() {

    }

    public void ObjectPointerUp() {

        // This is skipped after a contact, because MoveBackE then handles the return. Otherwise
        // any release glides the tool home over 0.4 s and disables its collider so it cannot
        // register contacts from the tray.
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

        // Only the step where objectToolCount is 8 can pick this tool up. ObjectDrag repeats the
        // check, so the tool stops following the pointer if the count changes.
        if (canMove && _brainSurgeryManager.objectToolCount == 8) {

            //move image of tool
            transform.parent = moveableParent.transform;

            // Depth 10 turns the pointer into a world point 10 units in front of the main camera,
            // which the tool's centred pivot then follows.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));

            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();

            _rectTransform.pivot = new Vector2(0.5f, 0.5f);


            //BoxCollider enable
            _boxCollider2D.enabled = true;

            // These two manager calls mirror the pair in ObjectPointerUp, so the selection flag
            // and the pop animation switch together.
            _brainSurgeryManager.anyToolSelected = true;
            _brainSurgeryManager.StopToolPopAnim();
        }
    }

    public void ObjectDrag() {

        if (canMove && _brainSurgeryManager.objectToolCount == 8) {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    public void ObjectEndDrag() {

    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "ScrewDriverCollider") {
            // Disabling the collider at once means each drag records only one contact.
            _boxCollider2D.enabled = false;
            canMove = false;

            count++;


            _soundController.PlayScrewDrillSound();

            // The collider's name picks a fixed pose in moveableParent's local space. For example,
            // ScrewDriverCollider3 puts the tool at (-164.5, -197.5). An unlisted name leaves the
            // tool where it touched.
            if (other.gameObject.name == "ScrewDriverCollider1") {
                transform.localPosition = new Vector3(10f, 16.5f);
            } else if (other.gameObject.name == "ScrewDriverCollider2") {
                transform.localPosition = new Vector3(-18.1f, -92.7f);
            } else if (other.gameObject.name == "ScrewDriverCollider3") {
                transform.localPosition = new Vector3(-164.5f, -197.5f);
            } else if (other.gameObject.name == "ScrewDriverCollider4") {
                transform.localPosition = new Vector3(-187f, -191f);
            } else if (other.gameObject.name == "ScrewDriverCollider5") {
                transform.localPosition = new Vector3(-206f, -56f);
            } else if (other.gameObject.name == "ScrewDriverCollider6") {
                transform.localPosition = new Vector3(-69f, 51f);
            }

            //if all ScrewCollider are done
            //start moving tool back to stationary place


            if (count < 6) {
                MoveBack();
            }


            // Contacts one to five only run the return animation. The sixth (count 6) also
            // advances the manager through ToolProcessed, which calls the same MoveBack, so each
            // contact starts exactly one coroutine.
            if (count > 5) {
                ToolProcessed();

                Debug.Log("Finished");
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

        MoveBack();
    }

    /// <summary>
    /// Shakes the tool in place, then returns it. Each of 15 rounds nudges it by (-3, -3) at scale
    /// 1.05 and back at scale 0.95, 0.1 s each, so 3 s in total. After a 0.2 s pause it resets
    /// rotation and starts the 1 s move home.
    /// </summary>
    IEnumerator MoveBackE() {

        _boxCollider2D.enabled = false;

        int i = 0;

        while (i < 15) {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.localPosition.x - 3f, gameObject.transform.localPosition.y - 3f, gameObject.transform.localPosition.z), "time", 0.1f, "islocal", true));

            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.05f, 1.05f, 1.05f), "time", 0.1f, "islocal", true));

            yield return new WaitForSeconds(0.1f);

            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.localPosition.x + 3f, gameObject.transform.localPosition.y + 3f, gameObject.transform.localPosition.z), "time", 0.1f, "islocal", true));

            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.95f, 0.95f, 0.95f), "time", 0.1f, "islocal", true));

            yield return new WaitForSeconds(0.1f);

            i++;
        }
        yield return new WaitForSeconds(0.2f);

        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));

        // Reparenting just after the tween starts keeps the world position. The islocal tween then
        // heads for stationartyPos in stationaryParent's space.
        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);

        _boxCollider2D.enabled = false;

        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        canMove = true;


        // After the sixth contact this re-locks the tool. The tray and head sequence starts when
        // the shaking ends, not at the moment of contact.
        if (count > 5) {
            canMove = false;
            _khaalCollectTray.MoveInWithKhaal();
            headKhaalAttachGO.SetActive(true);
            _boxCollider2D.enabled = false;
        }


    }
}
