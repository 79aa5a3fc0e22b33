/*
 * Drags a hair-trimmer sprite with mouse events and stamps a circle prefab at the tool's position
 * while it overlaps a "MaskImage" trigger. It also counts entries into "MaskCollider" triggers.
 * Once that count reaches collidersCount, dragging no longer moves the tool, and the next release
 * fades the hair mask out over about a second, calls Fade, and hides the masking objects. Every
 * release swaps back to the tray sprite and tweens the tool to its parent's origin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrimmerTool : MonoBehaviour
{
    private SoundController _soundController;
    private BoxCollider2D _boxCollider2D;
    public bool canMove;
    public GameObject circleGO;
    public GameObject circleParent;
    public bool canDraw;
    /// <summary>
    /// Position of the last stamped circle. DrawImage skips stamping while the tool has not moved
    /// from it, so a stationary tool does not pile up circles.
    /// </summary>
    public Vector2 currentPos;
    private Vector2 previousPos;
    SpriteRenderer srOfTool;
    private Sprite spriteOfStationaryTool;
    private Sprite spriteOfMoveableTool;
    /// <summary>
    /// Goes up on every entry into a "MaskCollider" trigger, including re-entry into the same one,
    /// so crossing a single collider twice counts as two.
    /// </summary>
    private int count = 0;
    private bool isTrimmed;
    private Fade _fade;
    public GameObject bgForMasking;
    public GameObject bottomGOForMasking;
    public GameObject maskingParentGO;
    public GameObject hairParticle;

    private TweenScale _tweenScale;

    public int collidersCount;

    public GameObject maskHairGO;
    private SpriteRenderer srOfmaskHairGO;
    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _boxCollider2D = GetComponent<BoxCollider2D>();
        srOfTool = GetComponent<SpriteRenderer>();
        spriteOfStationaryTool = Resources.Load<Sprite>("BrainSurgery/tray-machine");
        spriteOfMoveableTool = Resources.Load<Sprite>("BrainSurgery/hair-machine");
        _fade = FindObjectOfType<Fade>();
        _tweenScale = GetComponent<TweenScale>();
        srOfmaskHairGO = maskHairGO.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMouseDown()
    {
        canMove = true;
        srOfTool.sprite = spriteOfMoveableTool;
        _tweenScale.enabled = false;
    }

    public void OnMouseDrag()
    {
        // Once the count reaches collidersCount, dragging neither moves the tool nor draws.
        if (count < collidersCount)
        {
            if (canMove)
            {
                gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }
            if (currentPos.x != transform.position.x || currentPos.y != transform.position.y)
            {
                if (canDraw && canMove)
                {
                    DrawImage();
                }
            }
        }

    }

    public void OnMouseUp()
    {
        canMove = false;
        _tweenScale.enabled = true;
        srOfTool.sprite = spriteOfStationaryTool;
        // The return tween goes to local (0, 0, 0) over 0.25 seconds, whether or not trimming is
        // finished.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", .25, "islocal", true));

        Debug.Log("onmouseup called");
        // Same as count >= collidersCount; with collidersCount 0 the first release already
        // finishes. Only the first such release starts the fade.
        if (count > (collidersCount - 1) && !isTrimmed)
        {
            isTrimmed = true;
            Debug.Log("Trimmed");
            StartCoroutine(FadeInOutE());
        }
    }

    IEnumerator FadeInOutE()
    {
        float opacity = 1;
        // Twenty steps of 0.05 alpha, each 0.05 seconds apart, take the mask from opaque to
        // transparent in about one second.
        for (int i = 0; i < 20; i++)
        {
            opacity -= 0.05f;
            srOfmaskHairGO.color = new Color(1, 1, 1, opacity);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(0.1f);

        _fade.FadeInFadeOut();
        // The masking objects stay visible for one second after Fade is called, then are hidden.
        yield return new WaitForSeconds(1);
        bgForMasking.SetActive(false);
        bottomGOForMasking.SetActive(false);
        maskingParentGO.SetActive(false);
        _soundController.PlayDoneEffectSound();
    }
    private void DrawImage()
    {
        if (currentPos.x != transform.position.x || currentPos.y != transform.position.y)
        {
            GameObject circle = Instantiate(circleGO);
            // Each circle lands 0.7 units above the tool's position, at z 0.
            circle.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.7f, 0);
            currentPos = transform.position;
            // Setting Transform.parent keeps the world position, so the circle stays where it was
            // just placed.
            circle.transform.parent = circleParent.transform;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "MaskImage")
        {
            canDraw = true;
            hairParticle.SetActive(true);
            _soundController.PlayHairTrimmerSound();
        }
        // A separate check from the MaskImage one, so drawing and counting are tracked
        // independently.
        if (other.gameObject.tag == "MaskCollider")
        {
            Debug.Log("mask collider");
            count++;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving the mask stops drawing, the particles and the trimmer sound together.
        if (other.gameObject.tag == "MaskImage")
        {
            canDraw = false;
            hairParticle.SetActive(false);
            _soundController.StopHairTrimmer();
        }
    }

    /// <summary>
    /// Stay fires for any overlapping collider, not only the mask; canDraw and canMove limit drawing
    /// to while the mask is touched by the held tool.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (canDraw && canMove)
        {
            DrawImage();
        }
    }
}
