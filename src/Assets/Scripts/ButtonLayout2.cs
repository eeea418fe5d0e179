/*
 * Stacks the children downward. Each child is placed at the running Y, and Y then drops by its
 * first child's rebuilt height plus verticalSpacing. Example: heights 50 and 30 with spacing 20
 * give Y values of 0 and -70.
 */
using UnityEngine;

public class ButtonLayout2 : MonoBehaviour
{
    public float verticalSpacing = 20f;
    private float totalY;

    public void RankAndFile()
    {
        totalY = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, totalY);
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(transform.GetChild(i).GetChild(0).GetComponent<RectTransform>());
            totalY += -transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().rect.height - verticalSpacing;
        }
    }
}
