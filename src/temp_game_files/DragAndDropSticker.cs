/*
 * Represents one draggable answer sticker that reports its selection through
 * dragAndDropLogic.StickerClicked. In tap-tap mode a click toggles the selection. Otherwise a
 * click selects the sticker and a coroutine drags a faded, non-interactive copy with the mouse
 * until OnPointerUp. On release the sticker drops on the slot recorded in slotUnderDraggingMouse,
 * or it is deselected when no slot is under the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragAndDropSticker : MonoBehaviour, IPointerUpHandler
{
    public bool isToggled = false;
    public bool isEnabled = true;
    public int ID;
    public DragAndDropStickersLogic dragAndDropLogic;
    public bool isMouseDown = false;
    private IEnumerator DragButtonCoroutine;
    private GameObject CloneSticker;
    public UnityEngine.UI.Image backgroundImage;
    public UnityEngine.UI.Image stickerImage;
    public Sprite StickerSprite;
    public Sprite StickerSelectedSprite;

    public void Awake()
    {
        // Child 0 holds the sticker picture, and the object's own Image is the background whose
        // sprite shows the selection.
        stickerImage = transform.GetChild(0).GetComponent<UnityEngine.UI.Image>();
        backgroundImage = GetComponent<UnityEngine.UI.Image>();
    }

    public void StickerClicked()
    {
        if (dragAndDropLogic.isTapTap)
        {
            isToggled = !isToggled;
            dragAndDropLogic.StickerClicked(this);
        }
        else
        {
            // Drag mode always selects on press, because the release either places the sticker
            // through a slot or deselects it.
            isToggled = true;
            dragAndDropLogic.StickerClicked(this);

            DragButtonCoroutine = DraggingButton_coroutine();
            StartCoroutine(DragButtonCoroutine);
        }

        if (isToggled == true)
        {
            backgroundImage.sprite = StickerSelectedSprite;
        }
        else
        {
            backgroundImage.sprite = StickerSprite;
        }
    }

    public IEnumerator DraggingButton_coroutine()
    {
        isMouseDown = true;

        //Create the clone of the button
        CloneSticker = Instantiate(this.gameObject, dragAndDropLogic.transform);

        // The copy loses these behaviours so it cannot start drags or take clicks of its own.
        Destroy(CloneSticker.GetComponent<DragAndDropSticker>());
        Destroy(CloneSticker.GetComponent<HandCursorUI2>());
        Destroy(CloneSticker.GetComponent<EventTrigger>());
        // Without this, the copy under the pointer would catch the raycasts and slots would never
        // receive OnPointerEnter.
        CloneSticker.GetComponent<Image>().raycastTarget = false;

        CloneSticker.GetComponent<Image>().maskable = false;
        CloneSticker.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        if (CloneSticker.transform.childCount == 2)
        {
            Destroy(CloneSticker.transform.GetChild(1).gameObject);
        }

        // The loop runs until OnPointerUp clears isMouseDown and stops the coroutine. Unlike the
        // slot, this coroutine does not poll for the release itself.
        while (isMouseDown)
        {
            //move the button clone to the mouse position
            CloneSticker.transform.position = Input.mousePosition;

            yield return null;
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (dragAndDropLogic.isTapTap == false)
        {
            isMouseDown = false;
            StopCoroutine(DragButtonCoroutine);

            Destroy(CloneSticker);
            if (dragAndDropLogic.slotUnderDraggingMouse)
            {
                // The slot then runs SlotClicked as if it were tapped while this sticker is
                // selected.
                dragAndDropLogic.slotUnderDraggingMouse.TriggerClickFromDrop();
            }
            else
            {
                isToggled = false;
                dragAndDropLogic.StickerClicked(this);
            }
        }
    }

}
