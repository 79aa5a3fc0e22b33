/*
 * A tray that slides to its parent's origin while the head zooms in, then counts contacts with
 * CrackSkull-tagged objects. On the seventeenth contact it calls Bar2 and MoveAway. MoveAway zooms
 * the head out at once and, after 2 s, slides the tray to x 830 and activates bloodCollider and
 * hintForBlood.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;

public class SkullCollectTray : MonoBehaviour {

    SoundController _soundController;
    BrainSurgeryManager _brainSurgeryManager;

    int count;

    public GameObject bloodCollider;

    public GameObject hintForBlood;

    void Start() {
        _soundController = FindObjectOfType<SoundController>();
        _brainSurgeryManager = FindObjectOfType<BrainSurgeryManager>();
    }

    void Update() {

    }

    public void MoveIn() {
        _soundController.PlayPopupWooshSound();
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true));

        _brainSurgeryManager.HeadZoomIn();
    }

    public void MoveAway() {
        _soundController.PlayPopupWooshSound();

        //MoveBack After delay
        StartCoroutine(MoveAwayE());

        // StartCoroutine returns at the first yield, so the zoom-out starts at once while the
        // tray's slide and the activations wait the 2 s.
        _brainSurgeryManager.HeadZoomOut();
    }


    IEnumerator MoveAwayE() {

        yield return new WaitForSeconds(2f);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(830f, 0f, 0f), "time", 1f, "islocal", true));

        bloodCollider.SetActive(true);

        hintForBlood.SetActive(true);
    }


    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "CrackSkull") {
            Debug.Log("CrackCollided WITH " + other);
            count++;

            // The step is done on the seventeenth hit; later hits change nothing.
            if (count == 17) {
                MoveAway();

                _brainSurgeryManager.Bar2();

            }

        }
    }
}
