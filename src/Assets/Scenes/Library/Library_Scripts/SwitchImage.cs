/*
 * Pointer down makes myCursor the selected cursor sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwitchImage : MonoBehaviour, IPointerDownHandler
{
    public Sprite myCursor;

    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.SetSelectedCursor(myCursor);
    }
}
