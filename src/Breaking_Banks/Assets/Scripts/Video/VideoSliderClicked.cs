/*
 * Turns a press on the slider background into a point in the slider's local space, using a null
 * camera as for an overlay canvas. Its x goes to VideoManager.SliderBackgroundPointerDown, which
 * seeks to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VideoSliderClicked : MonoBehaviour, IPointerDownHandler
{
    public VideoManager videoManager;
    public RectTransform sliderRect;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(sliderRect, pointerEventData.position, null, out local);
        videoManager.SliderBackgroundPointerDown(local.x);
        
    }
}
