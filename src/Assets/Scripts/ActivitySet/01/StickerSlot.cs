/*
 * A UI slot in a drag-and-drop sticker activity stores the index of the sticker placed in it and
 * compares it with an expected index. Pointer events pass clicks to the shared
 * DragAndDropStickersLogic, which decides what gets placed. In drag mode (isTapTap false),
 * pressing a filled slot starts a coroutine that moves a copy of the sticker with the mouse and
 * reports the release back. A per-slot check button switches between Check, which locks the slot
 * and colors it by correctness, and UnCheck, which restores the chosen sprite. Both ids index
 * dragAndDropLogic.Stickers, so every sprite lookup needs an id of zero or more; -1 means empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StickerSlot : MonoBehaviour, IPointerExitHandler, IPointerDownHandler, IPointerEnterHandler
{

    public DragAndDropStickersLogic dragAndDropLogic;
    public SoloCheckButton soloCheckButton;


    /// <summary>
    /// Index into dragAndDropLogic.Stickers of the expected sticker, compared against selectedID by
    /// IsSlotCorrect.
    /// </summary>
    public int correctID = -1;
    /// <summary>
    /// Backing field for selectedID; code that writes it directly raises no OnVariableChange event.
    /// </summary>
    public int selected_ID = -1;
    public int selectedID
    {
        get
        {
            return selected_ID;
        }
        set
        {
            // Assigning the current value returns early, so listeners hear only real changes:
            // setting 3 twice fires the event once.
            if (selected_ID == value) { return; }
            selected_ID = value;
            if (OnVariableChange != null)
                OnVariableChange(selected_ID);
        }
    }
    public GameObject soloCheckCorrectButton;
    public Image backgroundImage;
    public Image stickerImage;
    public Image placeHolderImage;
    public delegate void OnVariableChangeDelegate(int mySelectedID);
    public event OnVariableChangeDelegate OnVariableChange;

    public bool hasPlaceHolderImage = false;

    public bool isMouseDown;

    IEnumerator DragSlotCoroutine;
    GameObject CloneSlot;

    public bool colorTheSticker = false;

    /// <summary>
    /// Relies on child 0 being the placeholder and child 1 the sticker image; the placeholder
    /// counts only if it is active when Awake runs.
    /// </summary>
    public void Awake()
    {
        backgroundImage = GetComponent<Image>();
        if (transform.GetChild(0).gameObject.activeInHierarchy)
        {
            hasPlaceHolderImage = true;
            placeHolderImage = transform.GetChild(0).GetComponent<Image>();
        }
        stickerImage = transform.GetChild(1).GetComponent<Image>();
    }
    /// <summary>
    /// An exact match wins first; otherwise an AlternativeCorrectID component may list other
    /// accepted ids. With both ids at -1, an empty slot counts as correct.
    /// </summary>
    public bool IsSlotCorrect()
    {
        if (correctID == selectedID)
        {
            return true;
        }
        if (GetComponent<AlternativeCorrectID>() != null)
        {
            if (GetComponent<AlternativeCorrectID>().AlternativeCorrectIDs.IndexOf(selectedID) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // The logic is told of every press, even in tap mode or on an empty slot; a drag starts
        // only in drag mode when the slot holds a sticker.
        dragAndDropLogic.DragSlotClicked(this);
        if (!dragAndDropLogic.isTapTap && selectedID != -1)
        {
            DragSlotCoroutine = DraggingSlot_coroutine();
            StartCoroutine(DragSlotCoroutine);
        }
    }
    public void TriggerClickFromDrop()
    {
        dragAndDropLogic.DragSlotClicked(this);
    }

    public void DissableSlot()
    {
        backgroundImage.raycastTarget = false;
    }

    public void EnableSlot()
    {
        backgroundImage.raycastTarget = true;
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // In drag mode this slot is recorded as the drop target under the mouse; in tap mode only
        // the cursor changes, when the slot is filled or something is already picked.
        if (dragAndDropLogic.isTapTap == false)
        {
            dragAndDropLogic.slotUnderDraggingMouse = this;
        }
        else
        {
            if (selectedID != -1)
            {
                CursorControllerStatic.CursorToFinger();
            }
            else
            {
                if (dragAndDropLogic.lastClickedSticker != null || dragAndDropLogic.lastClickedSlot != null)
                {
                    CursorControllerStatic.CursorToFinger();
                }

            }
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // Clears the drop target so a release outside any slot is not credited to this one.
        if (dragAndDropLogic.isTapTap == false)
        {
            dragAndDropLogic.slotUnderDraggingMouse = null;
        }
        else
        {
            if (selectedID != -1)
            {
                CursorControllerStatic.CursorToDefault();
            }
            else
            {
                if (dragAndDropLogic.lastClickedSticker != null || dragAndDropLogic.lastClickedSlot != null)
                {
                    CursorControllerStatic.CursorToDefault();
                }

            }
        }
    }
    /// <summary>
    /// Parents the clone under the grandparent of the logic's transform so it is not bound to this
    /// slot, and clears this slot's sprite so it looks empty during the drag.
    /// </summary>
    public IEnumerator DraggingSlot_coroutine()
    {

        isMouseDown = true;
        CloneSlot = Instantiate(gameObject.transform.GetChild(1).gameObject, dragAndDropLogic.transform.parent.parent);
        stickerImage.sprite = null;

        // The scroll view is held still while dragging and restored by PlaceScrollRect after the
        // release.
        StartCoroutine(dragAndDropLogic.PlaceImmovableScrollRect());

        while (isMouseDown)
        {
            CloneSlot.transform.position = Input.mousePosition;
            // Release is polled from Input each frame rather than through an event, and the clone
            // is destroyed before DraggedSlotReleased runs.
            if (Input.GetMouseButtonUp((int)PointerEventData.InputButton.Left))
            {
                isMouseDown = false;
            }
            yield return null;
        }

        Destroy(CloneSlot);
        dragAndDropLogic.DraggedSlotReleased(this);
        StartCoroutine(dragAndDropLogic.PlaceScrollRect());
    }

    /// <summary>
    /// Same reset as UnCheck, except the sticker color returns to white only when colorTheSticker
    /// is set.
    /// </summary>
    public void UnCheckSoloCheckButton()
    {
        stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;
        if (colorTheSticker == true)
        {
            stickerImage.color = Color.white;
        }
        EnableSlot();
        soloCheckButton.ChangeToCheckBlue();
        soloCheckButton.isSelected = false;

        if (soloCheckCorrectButton)
        {
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();

            soloCheckCorrectButton.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the expected sticker whatever was chosen, swaps to the sticker background and hides
    /// the placeholder; correctID must be a valid index.
    /// </summary>
    public void AllShowButtonPressed()
    {
        stickerImage.sprite = dragAndDropLogic.Stickers[correctID].stickerImage.sprite;
        stickerImage.color = Color.white;
        backgroundImage.sprite = dragAndDropLogic.StickerBack;
        backgroundImage.type = Image.Type.Simple;
        if (hasPlaceHolderImage)
        {
            placeHolderImage.gameObject.SetActive(false);
        }
    }

    public void RevertingTheSlot()
    {
        // An empty slot goes back to the dotted background, sliced for rectangular stickers so it
        // stretches without distorting.
        if (selectedID == -1)
        {
            stickerImage.sprite = null;
            stickerImage.color = Color.clear;
            backgroundImage.sprite = dragAndDropLogic.DotsOnly;
            if (dragAndDropLogic.stickersAreRectangle)
            {
                backgroundImage.type = Image.Type.Sliced;
            }
            else
            {
                backgroundImage.type = Image.Type.Simple;
            }
            if (hasPlaceHolderImage)
            {
                placeHolderImage.gameObject.SetActive(true);
            }
            EnableSlot();
            return;
        }

        // The placed sticker is marked as used in the source list.
        dragAndDropLogic.ChangeToGray(dragAndDropLogic.Stickers[selectedID]);

        if (soloCheckButton.isSelected == true)
        {
            stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;
            //active
            if (soloCheckCorrectButton)
            {
                // Check turns the correct-answer toggle blue and deselects it on a wrong answer,
                // so its orange selected state is restored afterward when it had been on.
                if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected == true)
                {
                    Check();

                    soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                    soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = true;

                }
                else
                {
                    Check();
                }


                // With the answer toggle on, the answer background is shown but the sprite is put
                // back to the player's choice.
                if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected == true)
                {
                    AllShowButtonPressed();
                    stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;

                    return;
                }
            }
        }
        else
        {
            // With no check active, the chosen sticker is redrawn and the slot stays open to
            // input.
            stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;
            stickerImage.color = Color.white;
            EnableSlot();
            soloCheckButton.ChangeToCheckBlue();
            dragAndDropLogic.ChangeToGray(dragAndDropLogic.Stickers[selectedID]);
        }
    }
    /// <summary>
    /// Turns off raycasts so the slot cannot be changed while checked; the returned result drives
    /// PlaySound in MonoCheckPressed.
    /// </summary>
    public bool Check()
    {
        DissableSlot();

        soloCheckButton.isSelected = true;

        if (IsSlotCorrect())
        {
            if (colorTheSticker == true)
            {
                stickerImage.color = Color.green;
            }
            soloCheckButton.ChangeToCorrect();
            return true;
        }
        else
        {
            // A wrong answer shows the player's sticker and reveals the correct-answer toggle,
            // reset to blue and unselected.
            soloCheckButton.ChangeToWrong();
            stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;

            stickerImage.color = Color.white;
            if (colorTheSticker == true)
            {
                stickerImage.color = Color.red;
            }
            if (soloCheckCorrectButton)
            {

                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButton.SetActive(true);
            }
        }

        return false;
    }

    public void MonoCheckPressed()
    {
        // The flag is flipped before the logic is notified, so SoloCheckButtonPressed receives the
        // new state.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        dragAndDropLogic.SoloCheckButtonPressed(soloCheckButton.isSelected);
        if (soloCheckButton.isSelected == true)
        {
            dragAndDropLogic.PlaySound(Check());
        }
        else
        {
            UnCheck();
            if (soloCheckCorrectButton)
            {
                soloCheckCorrectButton.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Undoes Check: the chosen sprite in white, input back on, the button blue and the
    /// correct-answer toggle hidden.
    /// </summary>
    public void UnCheck()
    {
        stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;
        stickerImage.color = Color.white;
        EnableSlot();
        soloCheckButton.ChangeToCheckBlue();
        soloCheckButton.isSelected = false;
        if (soloCheckCorrectButton)
        {
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();

            soloCheckCorrectButton.SetActive(false);
        }
    }
    public void SoloShowButtonPressed()
    {
        //correct solo check active
        if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected == true)
        {
            // While the correct-answer toggle is on, the expected sticker is shown in white.
            stickerImage.sprite = dragAndDropLogic.Stickers[correctID].stickerImage.sprite;
            stickerImage.color = Color.white;
            return;
        }
        // When the choice already matches, the slot is left as it is; a wrong choice is redrawn,
        // and an empty slot is cleared.
        if (selectedID != correctID)//shows selection if incorect;
        {
            if (selected_ID != -1)
            {
                stickerImage.sprite = dragAndDropLogic.Stickers[selected_ID].stickerImage.sprite;
                stickerImage.color = Color.white;
            }
            else
            {
                stickerImage.sprite = null;
                stickerImage.color = Color.clear;
            }
        }

    }
}
