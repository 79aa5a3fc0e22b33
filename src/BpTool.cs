/*
 * A UI blood-pressure cuff goes through three phases: it is dragged out of its bar slot, snapped
 * onto a target collider, and then pressed repeatedly to pump a gauge needle. The drag handlers
 * act only while canMove is true and the checkup manager's processedTool equals 3. Hitting a
 * "BpToolCollider" trigger clears canMove, which switches pointer down and pointer up into pump
 * mode. Each press turns the needle 30 degrees further, and a release after more than 7 presses
 * clears canPressed and runs MoveBackE, which restores the resting look and calls NextTool on the
 * manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BpTool : MonoBehaviour
{
    private SoundController _soundController;
    private CheckupScreenManager _checkupScreenManager;
    private SetExpression _setExpression;
    public GameObject moveableParent;
    public GameObject stationaryParent;
    private Image imgOfTool;
    private Sprite spriteOfMovableTool;
    private Sprite spriteOfStationaryTool;
    private Sprite spriteOfPressedTool;
    /// <summary>
    /// Local position captured in Start. Both return paths reparent to stationaryParent and tween
    /// to it in local space, so it only lines up if the tool starts under stationaryParent.
    /// </summary>
    private Vector3 stationartyPos;
    private RectTransform _rectTransform;
    private BoxCollider2D _boxCollider2D;
    public GameObject hintGO;
    private bool canMove = true;
    public GameObject bpMachine;
    public GameObject bpNiddle;
    private Vector2 moveRectSize = new Vector2(289, 233);
    private Vector2 stationaryRectSize = new Vector2(162, 137);
    /// <summary>
    /// Counts presses in pump mode only and is never reset, so the pumping phase can finish once
    /// per instance.
    /// </summary>
    private int pressedCount;
    private int character;
    /// <summary>
    /// Cleared when the pumping finishes, so later presses and releases fall through both pump
    /// branches.
    /// </summary>
    private bool canPressed = true;
    /// <summary>
    /// Absolute target angle for the needle. It starts at 180 and drops 30 per press (180, 150,
    /// ...), reaching -60 on the eighth press, which is the press that lets the next release
    /// finish.
    /// </summary>
    private int niddleRotation = 180;

    public GameObject finishParticle;

    TweenScale _tweenScaleOfTool;
    // Start is called before the first frame update
    void Start()
    {
        _tweenScaleOfTool = GetComponent<TweenScale>();
        _soundController = FindObjectOfType<SoundController>();
        _checkupScreenManager = FindObjectOfType<CheckupScreenManager>();
        _setExpression = FindObjectOfType<SetExpression>();
        // Repeats the SetExpression lookup after 3 seconds and overwrites whatever Start found;
        // MoveBackE calls Pain on this reference.
        StartCoroutine(LateRefrenceAssignerE());
        character = MyUtils.GetInt(MyConstants.SELECTED_CHARACTER);
        imgOfTool = GetComponent<Image>();
        spriteOfMovableTool = Resources.Load<Sprite>("Checkup_screen/bp_1");
        spriteOfStationaryTool = Resources.Load<Sprite>("Checkup_screen/bottom_bar/bp_button");
        spriteOfPressedTool = Resources.Load<Sprite>("Checkup_screen/bp_2");
        _rectTransform = GetComponent<RectTransform>();
        _boxCollider2D = GetComponent<BoxCollider2D>();
        stationartyPos = transform.localPosition;

    }

    public void EnableTween()
    {
        _tweenScaleOfTool.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LateRefrenceAssignerE()
    {
        yield return new WaitForSeconds(3);
        _setExpression = FindObjectOfType<SetExpression>();
    }

    public void ObjectPointerDown()
    {
        // Pump mode: the cuff has snapped onto the target (canMove false) and the pumping has not
        // yet finished.
        if (!canMove && canPressed)
        {
            imgOfTool.sprite = spriteOfPressedTool;
            pressedCount++;
            Debug.Log(bpNiddle.transform.localRotation);

            niddleRotation -= 30;

            // RotateTo with islocal tweens the needle's local z toward the absolute
            // niddleRotation. Quick presses therefore retarget the running tween instead of adding
            // extra spin.
            iTween.RotateTo(bpNiddle.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, niddleRotation), "time", 1, "islocal", true));

            _soundController.PlayBP_CheckSound();
        }
    }

    public void ObjectPointerUp()
    {
        // This branch is not gated on processedTool, so a release while still movable always
        // re-applies the resting sprite, size and pivot and re-enables the scale tween.
        if (canMove)
        {
            transform.parent = stationaryParent.transform;
            _rectTransform.pivot = new Vector2(0.5f, 0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
            imgOfTool.sprite = spriteOfStationaryTool;
            _rectTransform.sizeDelta = stationaryRectSize;
            _boxCollider2D.enabled = false;
            hintGO.SetActive(false);
            _tweenScaleOfTool.enabled = true;
       }
        else if (!canMove && canPressed)
        {
            imgOfTool.sprite = spriteOfMovableTool;
            // A strict greater-than means the finish happens on the release that follows the
            // eighth press.
            if (pressedCount > 7)
            {
                canPressed = false;
                Debug.Log("Done BP");
                StartCoroutine(MoveBackE());
            }
        }
    }

    public void ObjectBeginDrag()
    {
        // Dragging starts only when the checkup manager is on step 3.
        if (canMove && _checkupScreenManager.processedTool == 3)
        {
            transform.parent = moveableParent.transform;
            // The z of 10 is the distance from the camera that ScreenToWorldPoint uses, which
            // places the tool under the pointer in world space.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            imgOfTool.sprite = spriteOfMovableTool;
            _rectTransform.sizeDelta = moveRectSize;
            // The off-centre pivot makes the pointer hold the cuff near one corner instead of its
            // middle.
            _rectTransform.pivot = new Vector2(0.11f, 0.8f);
            // The collider is enabled only during the drag, so OnTriggerEnter2D can fire only
            // while the tool is held.
            _boxCollider2D.enabled = true;
            hintGO.SetActive(true);
            _tweenScaleOfTool.enabled = false;
        }
    }

    public void ObjectDrag()
    {
        if (canMove && _checkupScreenManager.processedTool == 3)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }

    }

    public void ObjectEndDrag()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "BpToolCollider")
        {
            // With canMove false, ObjectDrag stops moving the tool and pointer events now take the
            // pump branches.
            canMove = false;
            hintGO.SetActive(false);
            bpMachine.SetActive(true);
            // Turning off the target's collider keeps this snap from happening twice.
            other.GetComponent<BoxCollider2D>().enabled = false;
            _soundController.PlayMedicineSound();
            // The snap tween ends 256 units left of the target's local x, on the same y, over 0.4
            // seconds.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(other.transform.localPosition.x - 256f, other.transform.localPosition.y, 0f), "time", .4f, "islocal", true));

        }
    }

    IEnumerator MoveBackE()
    {
        // Finishing sequence: a pain expression and particles for 2 seconds, a short bounce of the
        // machine, the tool's return to its slot, a done sound, then the machine slides away
        // before the manager advances.
        _setExpression.Pain();
        finishParticle.SetActive(true);
        yield return new WaitForSeconds(2f);
        finishParticle.SetActive(false);

        yield return new WaitForSeconds(0.3f);
        // The bounce scales to 1.2 over 0.15 seconds and back to 1 over the next 0.15 seconds.
        iTween.ScaleTo(bpMachine.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", 0.15f, "islocal", true));
        yield return new WaitForSeconds(0.15f);
        iTween.ScaleTo(bpMachine.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.15f, "islocal", true));
        yield return new WaitForSeconds(1);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", .5f, "islocal", true));
        transform.parent = stationaryParent.transform;
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        iTween.MoveTo(gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
        imgOfTool.sprite = spriteOfStationaryTool;
        _rectTransform.sizeDelta = stationaryRectSize;
        _boxCollider2D.enabled = false;

        yield return new WaitForSeconds(1);
        _soundController.PlayDoneEffectSound();

        // The machine slides to a fixed local point over 1 second and is deactivated once that
        // time has passed.
        iTween.MoveTo(bpMachine.gameObject, iTween.Hash("position", new Vector3(777f, -269f, 0f), "time", 1, "islocal", true));
        yield return new WaitForSeconds(1);
        bpMachine.SetActive(false);
        _tweenScaleOfTool.enabled = false;
        // NextTool comes last, so the manager advances only after the tool and machine are put
        // away.
        _checkupScreenManager.NextTool();
    }
}
