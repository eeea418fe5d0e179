/*
 * Acts as one answer slot in a drag-and-drop exercise. It stores the option ID placed in it,
 * raises OnVariableChange when that ID changes, and checks the ID against correctID. A pointer
 * press reports the click to dragAndDropComponent. Outside tap-tap mode, when an option is placed,
 * the press also starts a coroutine that drags a copy of the slot's text with the mouse and hands
 * the slot to dragAndDropLogic on release. Pointer enter and exit keep
 * dragAndDropLogic.slotUnderDraggingMouse set to the hovered slot, and a dropped sticker reads it
 * to find its target.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDropSlot : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int correctID = -1;
    /// <summary>
    /// -1 means no option is placed. Writing this field directly skips OnVariableChange, so assign
    /// through selectedID.
    /// </summary>
    public int selected_ID = -1;
    public string finalForm = string.Empty;
    public DragAndDropComponent dragAndDropComponent;
    public bool isMouseDown = false;
    private IEnumerator DragSlotCoroutine;
    private GameObject CloneSlot;

    public int selectedID
    {
        get { return this.selected_ID; }
        set
        {
            // Listeners fire only on a real change, so assigning the same ID twice raises the
            // event once.
            if (selected_ID != value)
            {
                selected_ID = value;

                if (OnVariableChange != null)
                {
                    OnVariableChange(selected_ID);
                }
            }
        }
    }
    public event OnVariableChangeDelegate OnVariableChange;
    public delegate void OnVariableChangeDelegate(int mySelectedID);

    public bool IsSlotCorrect()
    {
        if (correctID == selectedID)
        {
            return true;
        }
        else if (GetComponent<DragAndDropAcceptMultipleAnswers>()
            && GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer == selectedID)
        {
            return true;
        }

        return false;
    }

    // Triggers the cell when we have in between dissabled areas like images or punctuation. NECESSARY FOR TABLE MODE ONLY
    public void OnPointerDown(PointerEventData eventData)
    {
        dragAndDropComponent.SlotClicked(this);

        //only drag if we actually have an option selected
        if (!dragAndDropComponent.dragAndDropLogic.isTapTap && selectedID != -1)
        {
            DragSlotCoroutine = DraggingSlot_coroutine();
            StartCoroutine(DragSlotCoroutine);
        }
    }

    public void TriggerClickFromDrop()
    {
        dragAndDropComponent.SlotClicked(this);
    }

    public void DissableSlot()
    {
        // With raycastTarget off, this Image stops catching pointer raycasts, so presses, enters
        // and exits no longer reach the slot through it.
        this.GetComponent<Image>().raycastTarget = false;
    }

    public void EnableSlot()
    {
        this.GetComponent<Image>().raycastTarget = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!dragAndDropComponent.dragAndDropLogic.isTapTap)
        {
            // The sticker's OnPointerUp reads this shared field to pick its drop target. It must
            // be cleared on exit, or a drop made elsewhere would still land on this slot.
            dragAndDropComponent.dragAndDropLogic.slotUnderDraggingMouse = this;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!dragAndDropComponent.dragAndDropLogic.isTapTap)
        {
            dragAndDropComponent.dragAndDropLogic.slotUnderDraggingMouse = null;
        }
    }

    /// <summary>
    /// The clone is parented two levels above the logic object so it can move freely across the
    /// layout. The scroll rect is held in place while dragging and released again only after
    /// DraggedSlotReleased has handled the drop.
    /// </summary>
    public IEnumerator DraggingSlot_coroutine()
    {
        isMouseDown = true;

        //Create the clone of the button
        CloneSlot = Instantiate(this.gameObject.transform.GetChild(0).gameObject, dragAndDropComponent.dragAndDropLogic.transform.parent.parent);

        // clear the text of the original slot
        this.gameObject.transform.GetChild(0).GetComponent<TMP_Text>().text = string.Empty;
        StartCoroutine(dragAndDropComponent.dragAndDropLogic.PlaceImmovableScrollRect());

        while (isMouseDown)
        {
            //move the button clone to the mouse position
            CloneSlot.transform.position = Input.mousePosition;

            // Check if the user releases the button
            if (Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }

            yield return null;
        }

        Destroy(CloneSlot);
        dragAndDropComponent.dragAndDropLogic.DraggedSlotReleased(this);
        StartCoroutine(dragAndDropComponent.dragAndDropLogic.PlaceScrollRect());
    }
}
