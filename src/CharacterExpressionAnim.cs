/*
 * Loops a five-frame expression animation on an Image, loading each frame from Resources as
 * spriteLocation followed by a number from 1 to 5. Frames run 1 to 5, hold for one second, run 5
 * back to 1, then hold for two seconds before repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterExpressionAnim : MonoBehaviour
{
    public string spriteLocation;
    private Image imgOfExpression;
    private Sprite spriteOfExpression;

    private void OnEnable()
    {
        imgOfExpression = GetComponent<Image>();
        // Starts a new loop on every enable. Deactivating the GameObject stops its running
        // coroutines, so reactivating it does not stack loops.
        StartCoroutine(AnimationE());
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator AnimationE()
    {
        while(true)
        {
            for (int i = 1; i < 6; i++)
            {
                // The path is built by string concatenation, so a spriteLocation of "face" with i
                // of 3 loads "face3".
                spriteOfExpression = Resources.Load<Sprite>(spriteLocation + i);
                imgOfExpression.sprite = spriteOfExpression;
                yield return new WaitForSeconds(0.2f);
            }
            yield return new WaitForSeconds(1);
            for (int i = 5; i > 0; i--)
            {
                spriteOfExpression = Resources.Load<Sprite>(spriteLocation + i);
                imgOfExpression.sprite = spriteOfExpression;
                yield return new WaitForSeconds(0.2f);
            }
            yield return new WaitForSeconds(2f);
        }
    }
}
