/*
 * Passes a press on this speed button to the ManagerForSpeedButtons on a parent, which identifies
 * the button by its position among its siblings. It also shows a finger cursor while the pointer
 * hovers over the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VideoSpeedButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{

    ManagerForSpeedButtons manager;

    public void Awake()
    {
        manager = GetComponentInParent<ManagerForSpeedButtons>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        manager.ButtonPressed(transform.GetSiblingIndex());
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
