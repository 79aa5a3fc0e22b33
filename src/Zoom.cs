/*
 * A zoom lens follows the pointer while canMove is true. When it touches a "ZoomDirt" object, it
 * notifies ZoomScreenManager, which locks the lens and unlocks the laser. The lens is then tweened
 * over 1 s to that object's local position, and a sound plays.
 */
using UnityEngine;

public class Zoom : MonoBehaviour
{

    private SoundController _soundController;
    private ZoomScreenManager _zoomScreenManager;
    [HideInInspector]
    public bool canMove = true;

    // Use this for initialization
    void Start()
    {
        _zoomScreenManager = FindObjectOfType<ZoomScreenManager>();
        _soundController = FindObjectOfType<SoundController>();

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ObjectDrag()
    {
        if (canMove)
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ZoomDirt")
        {
            Debug.Log("DirtCollide");
            // ZoomCollided sets canMove false here, so later drags leave the tween's end position
            // alone.
            _zoomScreenManager.ZoomCollided();
            iTween.MoveTo(gameObject, iTween.Hash("position", other.transform.localPosition, "time", 1, "islocal", true));
            _soundController.PlayCatchingBugsSound();

        }
    }

}
