/*
 * Moves a highlight frame onto the chosen button of a tool panel, applies the matching brush size
 * or colour for SelectedTool, then closes the panel. The option buttons are siblings placed after
 * the highlight, and a button's option index is its distance from the highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HighlightSquare : MonoBehaviour
{
    public DrawTools SelectedTool = DrawTools.Pen;

    public FreeDraw.Drawable2 myDrawable;

    public bool isForBrushsize = true;

    public void HighlightSelection(Transform button)
    {
        // Move Highligh to the position of the selected button
        this.transform.position = button.position;
       
        // With the highlight at sibling 0, the button at sibling 3 gives index 2; SetTheHighlight
        // reverses this with child index + 1.
        Int32 Index = button.GetSiblingIndex() - this.transform.GetSiblingIndex() - 1;

        // Apply changes to the selected tool
        if (isForBrushsize)
        {
            myDrawable.SetDrawSize(SelectedTool, Index);
        }
        else
        {
            myDrawable.SetDrawColor(SelectedTool, button.GetComponent<Image>().color, Index);
        }

        // Close the panels when the changes are made
        if (SelectedTool == DrawTools.Pen || SelectedTool == DrawTools.Marker)
        {
            transform.parent.gameObject.SetActive(false);
            transform.parent.transform.parent.GetComponent<TogglePanel>().CloseMyPanel(false);
        }

        if (SelectedTool == DrawTools.Eraser)
        {
            transform.parent.GetComponent<TogglePanel>().CloseMyPanel(false);
        }
    }

    public void SetTheHighlight(int storedIndex)
    {
        this.transform.position = transform.parent.transform.GetChild(storedIndex + 1).transform.position;
    }
}
