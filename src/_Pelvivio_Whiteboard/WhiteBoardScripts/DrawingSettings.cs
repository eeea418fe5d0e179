/*
 * Passes colour and size choices for a drawing tool through to the assigned Drawable2, which must
 * be set before either call.
 */
using FreeDraw;
using System.Collections.Generic;
using UnityEngine;

public class DrawingSettings : MonoBehaviour
{
    public List<int> BrushSize = new List<int>();
    public Drawable2 myDrawable2;

    public void ChangeInDrawingColor(DrawTools drawtool, Color buttonColor, int index)
    {
        myDrawable2.SetDrawColor(drawtool, buttonColor, index);
    }

    public void ChangeInDrawingSize(DrawTools drawTool, int IndexSize)
    {
        myDrawable2.SetDrawSize(drawTool, IndexSize);
    }
}
