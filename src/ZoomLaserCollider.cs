using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shrinks dirtGO step by step while the laser overlaps it, then removes it and reports to
/// ZoomScreenManager.
/// </summary>
public class ZoomLaserCollider : MonoBehaviour
{
    private SoundController _soundController;
    private ZoomScreenManager _zoomScreenManager;
    Image imgOfThis;
    bool isCollided;
    int count;
    bool isFinished;
    public GameObject dirtGO;
    float size = 1f;
    Coroutine dirtRemoveRoutine;
    // Use this for initialization
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        imgOfThis = dirtGO.GetComponent<Image>();
        _zoomScreenManager = FindObjectOfType<ZoomScreenManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ZoomLaser")
        {
            Debug.Log("laser in");
            isCollided = true;
            dirtRemoveRoutine = StartCoroutine(DirtRemoveE());
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "ZoomLaser")
        {
            Debug.Log("laser out");
            isCollided = false;
            if (dirtRemoveRoutine != null && !isFinished)
                StopCoroutine(dirtRemoveRoutine);
        }
    }

    IEnumerator DirtRemoveE()
    {
        // Each pass cuts the scale by 0.03 and waits 0.2 s. count and size persist across exits,
        // so progress resumes. Example: after 11 passes (about 2.2 s held), count > 10 and the
        // scale is 1 - 11 × 0.03 = 0.67.
        while (isCollided && !isFinished)
        {
            count++;
            size -= .03f;
            dirtGO.transform.localScale = new Vector3(size, size, size);
            yield return new WaitForSeconds(.2f);
            // Fades alpha to 0 over 1 s, then destroys the dirt, notifies the manager and destroys
            // this object a second later. isFinished, set as the fade starts, stops the loop from
            // running again and keeps a laser exit from stopping the fade.
            if (count > 10)
            {

                isFinished = true;
                _soundController.PlayDoneEffectSound();
                imgOfThis.CrossFadeAlpha(0f, 1f, true);
                yield return new WaitForSeconds(1f);
                Debug.Log("finish");
                Destroy(dirtGO.gameObject);
                _zoomScreenManager.DirtRemoved();
                _zoomScreenManager.SceneComplete();
                yield return new WaitForSeconds(1f);
                Destroy(this.gameObject);
            }
        }
    }
}
