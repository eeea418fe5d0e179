/*
 * Sets the cursor for a draggable UI element: a finger while hovering, a drag hand from press
 * until the left button is released, then a finger or the default depending on whether the pointer
 * is still inside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class HandCursorWithDrag : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Updated even while dragging, so the cursor at release matches where the pointer is.
    /// </summary>
    public bool inside;
    public bool dragging;

    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDragHand();

        dragging = true;

        StartCoroutine(Dragging_coroutine());
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        inside = true;

        if (!dragging)
        {
            CursorControllerStatic.CursorToFinger();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        inside = false;

        if (!dragging)
        {
            CursorControllerStatic.CursorToDefault();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // While dragging is still set, the cursor at release is left to Dragging_coroutine.
        if (!dragging)
        {
            if (inside)
            {
                CursorControllerStatic.CursorToFinger();
            }
            else
            {
                CursorControllerStatic.CursorToDefault();
            }
        }
    }

    /// <summary>
    /// Polls the left mouse button once per frame; after release it clears dragging and picks the
    /// cursor from inside.
    /// </summary>
    IEnumerator Dragging_coroutine()
    {
        while (Input.GetMouseButton(0))
        {
            yield return null;
        }

        dragging = false;

        if (inside)
        {
            CursorControllerStatic.CursorToFinger();
        }
        else
        {
            CursorControllerStatic.CursorToDefault();
        }
    }
}
