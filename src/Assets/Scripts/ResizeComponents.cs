/*
 * Shrinks this object's whole hierarchy once by walking every descendant recursively. Text
 * elements have their font size shifted by a fixed amount, and other elements have their sizeDelta
 * multiplied.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResizeComponents : MonoBehaviour
{
    /// <summary>
    /// This resizes (normally reducing by a factor) a page, usually those containing music scores.
    /// </summary>
    public float multiplier = 0.6428f;
    public float newFontSize = 22.5f;
    public float oldFontSize = 35;
    public bool pressedOnce;

    public void Resize()
    {
        // Later calls do nothing, because running the resize again would shrink everything a
        // second time.
        if (!pressedOnce)
        {
            pressedOnce = true;
            ReturnLoop(this.transform);
        }

    }

    public void ReturnLoop(Transform theParent)
    {
        for (int i = 0; i < theParent.childCount; i++)
        {
            if (theParent.GetChild(i).GetComponent<TMP_Text>())
            {
                // The font size moves by the difference, not a ratio: 35 becomes 22.5, while 40
                // becomes 27.5.
                theParent.GetChild(i).GetComponent<TMP_Text>().fontSize += (newFontSize - oldFontSize);
                // Text with a ContentSizeFitter keeps its size, since the fitter sets the size
                // itself.
                if (!theParent.GetChild(i).GetComponent<ContentSizeFitter>())
                {
                    theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta * multiplier;
                }
            }
            else
            {
                theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = theParent.GetChild(i).GetComponent<RectTransform>().sizeDelta * multiplier;
            }

            ReturnLoop(theParent.GetChild(i).transform);
        }
    }
}
