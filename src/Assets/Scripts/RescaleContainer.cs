/*
 * Scales RescaleTarget uniformly whenever this RectTransform's height changes, so that
 * normalDimentions fits the new height while its scaled width stays at or under 1400.
 */
using UnityEngine;

public class RescaleContainer : MonoBehaviour
{
    public Vector2 normalDimentions;
    public RectTransform RescaleTarget;
    private float lastRecordedHeight = -1;

    //this shouldnt be public since readers are only scrollviewers that need rescaling.
    protected void OnRectTransformDimensionsChange()
    {
        float newRecordedHeight = (transform as RectTransform).rect.height;
        if (lastRecordedHeight != newRecordedHeight)
        {
            lastRecordedHeight = newRecordedHeight;
            CalculateNeededHeight();
        }
    }

    private void CalculateNeededHeight()
    {
        // Example: normalDimentions (1000, 500) at a height of 1000 gives a scale of 2; the width
        // of 2000 exceeds 1400, so the scale drops to 1.4.
        float scale = lastRecordedHeight / normalDimentions.y;
        if (scale * normalDimentions.x > 1400)
        {
            scale = 1400 / normalDimentions.x;
        }
        RescaleTarget.localScale = Vector3.one * scale;
    }
}
