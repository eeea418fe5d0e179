/*
 * Positions child RectTransforms by setting each anchoredPosition. List stacks them downward,
 * OneRow lines them up left to right, and TwoTwo splits them into two rows at childCount / 2.
 * Spacing comes from each child's sizeDelta plus gap. Horizontal steps also add the horizontalGap
 * argument, not the field of the same name.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComponentAlignmentController : MonoBehaviour
{
    public int gap = 2;
    public int horizontalGap = 40;
    float heightY;
    float lengthX;

    public void Align(ComponentAlignment componentAlignment, int horizontalGap)
    {
        // Reset each call because these fields keep their values between calls.
        heightY = 0;
        lengthX = 0;
        if (componentAlignment == ComponentAlignment.List)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                this.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, heightY);
                // With children 100 tall and gap 2, y goes 0, -102, -204.
                heightY += -gap - (this.transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.y);
            }

        }
        if (componentAlignment == ComponentAlignment.OneRow)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                this.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, 0);
                lengthX += gap + (this.transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.x) + horizontalGap;
            }
        }
        if (componentAlignment == ComponentAlignment.TwoTwo)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                // With 5 children, integer division gives 2, so children 0 and 1 form the first
                // row and 2 to 4 the second; the row drop uses the height of child 2.
                if (i == this.transform.childCount / 2)
                {
                    heightY += -gap - (this.transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.y);
                    lengthX = 0;
                }
                this.transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(lengthX, heightY);
                lengthX += gap + (this.transform.GetChild(i).GetComponent<RectTransform>().sizeDelta.x) + horizontalGap;
            }
        }
    }
}
