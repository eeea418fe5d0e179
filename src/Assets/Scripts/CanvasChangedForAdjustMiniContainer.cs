/*
 * Calls adjustMiniContainer.SizeChanged whenever this RectTransform's dimensions change.
 */
using UnityEngine;

public class CanvasChangedForAdjustMiniContainer : MonoBehaviour
{

    public AdjustMiniContainer adjustMiniContainer;

    protected void OnRectTransformDimensionsChange()
    {
        adjustMiniContainer.SizeChanged();
    }
}
