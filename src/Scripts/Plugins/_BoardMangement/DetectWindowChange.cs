/*
 * Unity calls OnRectTransformDimensionsChange when this RectTransform's size changes, and each
 * call is passed on to the slider's CanvasHasChanged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class DetectWindowChange : MonoBehaviour
{
    public SliderMovesRectTransformHorizontal sliderScript;
    public IEnumerator ResizeCanvasProcedure = null;

    protected void OnRectTransformDimensionsChange()
    {
        sliderScript.CanvasHasChanged();
    }
}
