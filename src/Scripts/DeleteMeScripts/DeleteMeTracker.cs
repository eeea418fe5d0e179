/*
 * Receives pointer down, up and drag events, and each handler does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DeleteMeTracker : MonoBehaviour , IPointerDownHandler, IPointerUpHandler, IDragHandler
{


    public void OnDrag(PointerEventData eventData)
    {
    }
    public void OnPointerDown(PointerEventData eventData)
    {
    }
    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
