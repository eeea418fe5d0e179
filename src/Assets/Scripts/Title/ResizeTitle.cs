/*
 * Sets this title's size to 800 wide by the distance between the two guides minus 26. Guide A is
 * reparented beside guide B so both positions are measured in the same space, then moved to B's
 * great-grandparent. Awake measures after a 2-second delay. Later dimension changes measure at
 * once, but only while no run is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResizeTitle : MonoBehaviour
{
    /// <summary>
    /// This takes the Timeline title and resizes it to match the background image of its header.
    /// </summary>
    public RectTransform guideForTitleSizeA;
    public RectTransform guideForTitleSizeB;
    private bool allowchecks;

    IEnumerator ScaleCoroutine;

    private void OnRectTransformDimensionsChange()
    {
        if (allowchecks && ScaleCoroutine == null && gameObject.activeInHierarchy)
        {
            ScaleCoroutine = ScaleTitle_coroutine(0);
            StartCoroutine(ScaleCoroutine);
        }

    }

    public void Awake()
    {

            ScaleCoroutine = ScaleTitle_coroutine(2);
            StartCoroutine(ScaleCoroutine);
    }


    IEnumerator ScaleTitle_coroutine(int delay)
    {
        yield return new WaitForSeconds(delay);

        guideForTitleSizeA.SetParent(guideForTitleSizeB.parent);

        var distance = Vector3.Distance(guideForTitleSizeA.localPosition, guideForTitleSizeB.localPosition);

        yield return null;

        (transform as RectTransform).sizeDelta = new Vector3(800, distance -26);

        yield return null;

        guideForTitleSizeA.SetParent(guideForTitleSizeB.parent.parent.parent);

        yield return new WaitForSeconds(2);

        // Both flags stay blocked for 2 seconds after the resize, so the size change this
        // coroutine makes does not start another run.
        ScaleCoroutine = null;

        allowchecks = true;
    }

    
}
