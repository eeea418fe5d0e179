/*
 * Resets the mouse cursor to the system default when the pointer enters this element. On exit it
 * asks WhiteboardInteraction to change the cursor, unless its whiteboard cursor is already the
 * plain Cursor value.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeTheCursorWhenExitingTheWhiteboardPanel : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public WhiteboardInteraction whiteboardInteraction;

    public void OnPointerEnter(PointerEventData eventData)
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("Exit"+whiteboardInteraction.whiteboardCursor.ToString());
        if (whiteboardInteraction.whiteboardCursor != WhiteboardCursors.Cursor)
        {
            whiteboardInteraction.ChangeTheCursor();
        }
    }
}
