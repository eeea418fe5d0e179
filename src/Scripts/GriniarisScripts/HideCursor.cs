/*
 * Hides the cursor as soon as this UI element is pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HideCursor : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.Hide();
    }
}
