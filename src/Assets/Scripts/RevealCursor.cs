/*
 * On pointer down, asks CursorControllerStatic to restore the default cursor and show it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RevealCursor : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
        CursorControllerStatic.Show();
    }
}
