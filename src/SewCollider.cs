/*
 * A sewing target. On its first contact with a SewTool-tagged object it shows its own image,
 * disables its collider so later contacts are ignored, pulses its scale, and hides hintGO.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SewCollider : MonoBehaviour {

    Image imgOfGO;
    BoxCollider2D _boxCollider2D;

    public GameObject hintGO;

    void Start() {
        imgOfGO = GetComponent<Image>();
        _boxCollider2D = GetComponent<BoxCollider2D>();

    }

    void Update() {

    }

    private void OnTriggerEnter2D(Collider2D other) {

        if (other.gameObject.tag == "SewTool") {
            imgOfGO.enabled = true;

            _boxCollider2D.enabled = false;

            //play blood sewing animation
            StartCoroutine(TankaAnimE());


            //deactivating hint game object
            hintGO.SetActive(false);

        }
    }

    /// <summary>
    /// Grows to scale 1.2 over 0.07 s, then shrinks back to 1 over 0.07 s, about 0.14 s in all.
    /// </summary>
    IEnumerator TankaAnimE() {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1.2f), "time", 0.07f, "islocal", true));

        yield return new WaitForSeconds(0.07f);

        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.07f, "islocal", true));
    }
}
