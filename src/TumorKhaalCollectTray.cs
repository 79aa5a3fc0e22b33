/*
 * Slides a tray along local x between 0 and 830, driven by tweezer contacts or by public calls. A
 * "TweezerTool" contact shows the khaalTray child and slides the tray out after 2 seconds. A
 * "TweezerToolBar3" contact hides the child and slides the tray out at once. MoveIn waits one
 * second before sliding to the origin, while MoveInWithKhaal shows the child and slides in
 * immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TumorKhaalCollectTray : MonoBehaviour
{
    public GameObject khaalTray;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "TweezerTool")
        {
            khaalTray.SetActive(true);
            StartCoroutine(MoveAwayE());
        }
        else if (other.gameObject.tag == "TweezerToolBar3")
        {
            MoveAwayWithoutKhaal();
        }
    }

    public void MoveIn()
    {
        StartCoroutine(MoveInE());
    }

    IEnumerator MoveInE()
    {
        yield return new WaitForSeconds(1);
        // Every slide in this class is a 1-second local tween, either to the origin or to x 830.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true));
    }

    IEnumerator MoveAwayE()
    {
        yield return new WaitForSeconds(2);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(830f, 0f, 0f), "time", 1f, "islocal", true));
        yield return new WaitForSeconds(1);
    }

    public void MoveInWithKhaal()
    {
        khaalTray.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true));
    }

    public void MoveAwayWithoutKhaal()
    {
        khaalTray.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(830f, 0f, 0f), "time", 1f, "islocal", true));
    }
}
