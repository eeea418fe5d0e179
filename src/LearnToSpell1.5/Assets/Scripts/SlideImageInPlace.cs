/*
 * Each time the object is enabled, it waits one frame plus delayTime. Then, numberOfLoops times,
 * it snaps its anchored x to startingX, keeping y, and eases it to endingX over slideTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlideImageInPlace : MonoBehaviour
{
    public int numberOfLoops = 1;
    public float startingX;
    public float endingX;
    public float slideTime;
    public float delayTime;
    public float loopPauseTime;
    public void OnEnable()
    {
        StartCoroutine(MoveObject_coroutine());
    }

    private IEnumerator MoveObject_coroutine()
    {
        yield return null;
        if (delayTime > 0)
        {
            yield return new WaitForSeconds(delayTime);
        }

        for (int i=0; i<numberOfLoops; i++)
        {
            (transform as RectTransform).anchoredPosition = new Vector2(startingX, (transform as RectTransform).anchoredPosition.y);
            LeanTween.moveX(GetComponent<RectTransform>(), endingX, slideTime).setEaseOutCirc();
            // The pause starts with the slide, so a loopPauseTime below slideTime snaps the image
            // back before the slide ends.
            yield return new WaitForSeconds(loopPauseTime);
        }
        
    }
}
