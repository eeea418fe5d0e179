/*
 * Forwards every pointer press on this object to dragAndDropLogic.OutsidePointClicked, so clicks
 * on the surrounding area reach the drag-and-drop logic.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAndDropStickerClickOutside : MonoBehaviour, IPointerDownHandler
{
    public DragAndDropStickersLogic dragAndDropLogic;

    public void MouceDown()
    {
        dragAndDropLogic.OutsidePointClicked();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MouceDown();
    }
}
