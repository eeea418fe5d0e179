/*
 * Toggles a scroll view between a compact layout and an expanded answer layout. Each call flips
 * isVisible and shows or hides HidenItems. It moves each movingItems entry to the same-index
 * position in oldPositions or newPositions, resizes the content and updates the button colour and
 * label. When collapsing, it also corrects the scrollbar one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HideShowAndMoveComponents : MonoBehaviour
{
    public bool isVisible;

    /// <summary>
    /// Paired by index with movingItems, so both lists need at least as many entries as
    /// movingItems.
    /// </summary>
    public List<Vector2> oldPositions = new List<Vector2>();
    public List<Vector2> newPositions = new List<Vector2>();

    public List<GameObject> HidenItems = new List<GameObject>();

    public List<RectTransform> movingItems = new List<RectTransform>();

    public TMP_Text buttonText;

    public float containerHeight1;
    public float containerHeight2;

    public RectTransform Content_Container;

    Scrollbar scrollbar1;

    public Color valrirexBlue;
    public Color valrirexGreen;

    public void CompressExpand()
    {
        if (isVisible)
        {
            // Hide all items passed into the hiden items list
            for (int i = 0; i < HidenItems.Count; i++)
            {
                HidenItems[i].SetActive(false);
            }

            // Move items into position
            for (int i = 0; i < movingItems.Count; i++)
            {
                movingItems[i].anchoredPosition = oldPositions[i];
            }

            // Multiplying Vector2.up by the height sets the height delta and zeroes the width
            // delta.
            Content_Container.sizeDelta = (Vector2.up * containerHeight1);
            isVisible = false;

            GetComponent<Image>().color = valrirexBlue;

            buttonText.text = "SHOW" + System.Environment.NewLine + System.Environment.NewLine + "ANSWERS";

            // Wait for it to be repoisitioned 
            if (scrollbar1 == null)
            {
                // Fetched once, lazily, from the ScrollRect on the content's parent.
                scrollbar1 = Content_Container.transform.parent.GetComponent<ScrollRect>().verticalScrollbar;
            }

            StartCoroutine(SetScrollBar_coroutine());
        }
        else
        {
            // Show again all items passed into the hiden items list
            for (int i = 0; i < HidenItems.Count; i++)
            {
                HidenItems[i].SetActive(true);
            }

            //Reposition items 
            for (int i = 0; i < movingItems.Count; i++)
            {
                movingItems[i].anchoredPosition = newPositions[i];
            }

            Content_Container.sizeDelta = (Vector2.up * containerHeight2);

            GetComponent<Image>().color = valrirexGreen;

            isVisible = true;

            buttonText.text = "HIDE" + System.Environment.NewLine + System.Environment.NewLine + "ANSWERS";
        }
    }

    /// <summary>
    /// Yielding a plain value waits one frame so the new content size takes effect. If the
    /// scrollbar size is then 0, its value is set to 0 and its size to visible height over content
    /// height. For example, a zoom image 300 high over content 1200 high gives 0.25.
    /// </summary>
    public IEnumerator SetScrollBar_coroutine()
    {
        yield return 2;

        if (scrollbar1.size == 0)
        {
            scrollbar1.value = 0;
            scrollbar1.size = scrollbar1.transform.parent.GetChild(0).GetComponent<SliderButton>().zoomImage.GetComponent<RectTransform>().rect.height / Content_Container.sizeDelta.y;
        }
    }
}
