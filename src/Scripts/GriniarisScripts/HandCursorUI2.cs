/*
 * Shows the finger cursor while the pointer is over this UI element and restores the default one
 * on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HandCursorUI2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
