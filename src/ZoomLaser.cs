/*
 * A laser tool is dragged over dirt, but only after ZoomScreenManager sets canMove. While its
 * collider is inside a "DirtCollider", LaserAnimE alternates two sprites and the laser sound
 * plays. Leaving the collider or releasing the pointer stops both. ToolProcessed locks the tool
 * and returns it to its tray spot after a one-second pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ZoomLaser : MonoBehaviour
{
    private SoundController _soundController;
    Image imgOfTool;
    Sprite spriteOfMovableTool, spriteOfStationaryTool, spriteOfMovableTool2;
    RectTransform _rectTransform;
    Vector3 stationartyPos;
    Vector2 moveRectSize = new Vector2(255f, 960f);
    Vector2 stationaryRectSize = new Vector2(88f, 153f);
    BoxCollider2D _boxCollider2D;
    [HideInInspector]
    public bool canMove;
    public GameObject finishParticle;
    bool isCollidedWithTarget;
    int dirtCount;
    Coroutine laserAnimRoutine;
    // Use this for initialization
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();

        // The laser starts locked; ZoomScreenManager.ZoomCollided unlocks it once the zoom lens
        // reaches dirt.
        canMove = false;
        imgOfTool = GetComponent<Image>();
        spriteOfMovableTool2 = Resources.Load<Sprite>("Tumor_gameplay/laser_1");
        spriteOfMovableTool = Resources.Load<Sprite>("Tumor_gameplay/laser_2");
        spriteOfStationaryTool = Resources.Load<Sprite>("Tumor_gameplay/Tray_tool/laser");
        _rectTransform = GetComponent<RectTransform>();
        stationartyPos = transform.localPosition;
        _boxCollider2D = GetComponent<BoxCollider2D>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs even while canMove is false, always sending the tool home; clearing
    /// isCollidedWithTarget ends LaserAnimE at its next loop check.
    /// </summary>
    public void ObjectPointerUp()
    {
        isCollidedWithTarget = false;
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", stationartyPos, "time", 0.4f, "islocal", true));
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
        _boxCollider2D.enabled = false;
        _soundController.StopLaserSound();
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
    }
    public void ObjectBeginDrag()
    {
        if (canMove)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            imgOfTool.sprite = spriteOfMovableTool;
            imgOfTool.SetNativeSize();
            // With the pivot at 80 % of the height, the rect is placed so the pointer position
            // sits near the tool's top.
            _rectTransform.pivot = new Vector2(0.5f, 0.8f);
            _boxCollider2D.enabled = true;
        }

    }
    public void ObjectDrag()
    {
        if (canMove)
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
    }
    public void ObjectEndDrag()
    {
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "DirtCollider")
        {
            Debug.Log("Enter");
            isCollidedWithTarget = true;

            // Every entry starts a new loop and keeps only the latest handle; clearing the flag on
            // exit still ends older loops at their next check.
            laserAnimRoutine = StartCoroutine(LaserAnimE());
            _soundController.PlayLaserSound();
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "DirtCollider")
        {
            Debug.Log("Exit");
            isCollidedWithTarget = false;
            if (laserAnimRoutine != null)
                StopCoroutine(laserAnimRoutine);
            _soundController.StopLaserSound();

        }
    }

    IEnumerator LaserAnimE()
    {
        // Each sprite shows for 0.05 s, a full cycle takes 0.1 s, and the loop ends on
        // spriteOfMovableTool.
        while (isCollidedWithTarget)
        {
            imgOfTool.sprite= spriteOfMovableTool2;
            yield return new WaitForSeconds(.05f);
            imgOfTool.sprite = spriteOfMovableTool;
            yield return new WaitForSeconds(.05f);
        }
    }

    public void MoveBack()
    {
        StartCoroutine(MoveBackE());
    }

    /// <summary>
    /// Clearing canMove first stops drags from moving the tool during or after its return.
    /// </summary>
    public void ToolProcessed()
    {
        canMove = false;
        MoveBack();
        _soundController.PlayDoneEffectSound();
    }

    IEnumerator MoveBackE()
    {
        // Clearing the flag ends the sprite loop; after 1 s the rotation resets over 0.2 s and the
        // move home takes 1 s.
        isCollidedWithTarget = false;
        imgOfTool.sprite = spriteOfStationaryTool;
        _boxCollider2D.enabled = false;
        yield return new WaitForSeconds(1);


        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.2f, "islocal", true));
        iTween.MoveTo(this.gameObject, iTween.Hash("position", stationartyPos, "time", 1, "islocal", true));
        _rectTransform.pivot = new Vector2(0.5f, 0.5f);
        imgOfTool.sprite = spriteOfStationaryTool;
        imgOfTool.SetNativeSize();
    }
}
