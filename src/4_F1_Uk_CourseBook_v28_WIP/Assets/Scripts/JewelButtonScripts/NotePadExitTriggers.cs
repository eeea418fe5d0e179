/*
 * Pointer area linked to a WhiteboardInteraction: entering sets the finger cursor, leaving lets
 * WhiteboardInteraction pick the cursor, and pressing calls its CloseLastOpenPanel with true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NotePadExitTriggers : MonoBehaviour, UnityEngine.EventSystems.IPointerEnterHandler, UnityEngine.EventSystems.IPointerExitHandler, UnityEngine.EventSystems.IPointerDownHandler
{
    public WhiteboardInteraction whiteboardInteraction;
    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        whiteboardInteraction.ChangeTheCursor();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        whiteboardInteraction.CloseLastOpenPanel(true);
    }
}
