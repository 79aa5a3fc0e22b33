/*
 * Passes movement control between the zoom lens and the laser, and counts finished dirt spots.
 * ZoomCollided hands control to the laser, and DirtRemoved hands it back to the lens. The third
 * SceneComplete call disables the microscope.
 */
using UnityEngine;

public class ZoomScreenManager : MonoBehaviour
{
    private TumorSurgeryManager _tumorSurgeryManager;

    private Zoom _zoom;
    public GameObject zoomGO;

    private ZoomLaser _zoomLaser;
    public GameObject zoomLaserGO;

    public int count;

    void Start()
    {
        _zoom = zoomGO.GetComponent<Zoom>();
        _zoomLaser = zoomLaserGO.GetComponent<ZoomLaser>();
        _tumorSurgeryManager = FindObjectOfType<TumorSurgeryManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ZoomCollided()
    {
        _zoom.canMove = false;
        _zoomLaser.canMove = true;
    }
    public void DirtRemoved()
    {
        _zoomLaser.canMove = false;
        _zoom.canMove = true;
    }
    public void SceneComplete()
    {
        count++;
        // Starting from 0, count > 2 first holds on the third call; every later call disables the
        // microscope again.
        if (count > 2)
        {
            Debug.Log("Scene Finished");
            _tumorSurgeryManager.DisableMicroscope();
        }
    }
}
