/*
 * Routes a table cell's pointer input to DragAndDropLogicForTable. A press reports a click; in
 * drag mode, if the logic made this cell lastClickedSlot, a coroutine moves a copy of the word
 * with the mouse until release and then calls DraggedCellReleased. Enter and exit keep the logic's
 * cellUnderDraggingMouse on the hovered cell. Checking locks the slot and colours its text green
 * or red by IsValueCorrect. UnCheck, Show All and RevertingASlot rewrite the text from the logic's
 * words, indexed by selectedID.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// a cell of a drag and drop table: its slot (first child, the word's text as the slot's first child),
// its small check button and its show-correct button. A word belongs to column ID % numberOfColumns,
// and any word of the cell's column is right in it.
public class DragAndDropCell : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Only the column counts: any word with the same ID % numberOfColumns is accepted here.
    /// </summary>
    public int correctID = -1;
    /// <summary>
    /// Index into the logic's words of the word placed here; -1 means the cell is empty.
    /// </summary>
    public int selectedID = -1;
    public GameObject slot;
    public SoloCheckButton soloCheckButton;
    public GameObject soloCheckCorrectButton;
    public DragAndDropLogicForTable dragAndDropLogic;
    public bool isMouseDown = false;
    private IEnumerator DragCellCoroutine;
    private GameObject CloneText;
    /// <summary>
    /// The word Show All put in place of a wrong one; empty when none, and RevertingASlot hands it
    /// back to the logic.
    /// </summary>
    private string shownCorrection = string.Empty;
    private Color ValrirexGreen = new Color(0.129f, 0.592f, 0.247f, 1f);

    TMP_Text SlotText()
    {
        return slot.transform.GetChild(0).GetComponent<TMP_Text>();
    }

    /// <summary>
    /// With numberOfColumns 3 and correctID 4 (column 1), selectedID 7 gives 1 and is right, while
    /// 5 gives 2 and is wrong. The -1 test keeps an empty cell wrong even when correctID is also -1
    /// and the remainders would match.
    /// </summary>
    public bool IsValueCorrect()
    {
        return selectedID != -1 && selectedID % dragAndDropLogic.numberOfColumns == correctID % dragAndDropLogic.numberOfColumns;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The logic decides first whether this cell becomes lastClickedSlot, which the drag test
        // below reads.
        dragAndDropLogic.DragSlotClicked(this);

        //the cell's word was picked up: drag it
        if (!dragAndDropLogic.isTapTap && dragAndDropLogic.lastClickedSlot == this)
        {
            DragCellCoroutine = DraggingCell_coroutine();
            StartCoroutine(DragCellCoroutine);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover is tracked only in drag mode, where a release drops onto cellUnderDraggingMouse.
        if (!dragAndDropLogic.isTapTap)
        {
            dragAndDropLogic.cellUnderDraggingMouse = this;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Clearing only when it still points here stops an Exit that arrives after the next cell's
        // Enter from wiping that cell.
        if (!dragAndDropLogic.isTapTap && dragAndDropLogic.cellUnderDraggingMouse == this)
        {
            dragAndDropLogic.cellUnderDraggingMouse = null;
        }
    }

    public IEnumerator DraggingCell_coroutine()
    {
        isMouseDown = true;

        //a copy of the word follows the mouse, the cell shows nothing meanwhile
        CloneText = Instantiate(SlotText().gameObject, dragAndDropLogic.transform);
        SlotText().text = string.Empty;
        StartCoroutine(dragAndDropLogic.PlaceImmovableScrollRect());

        while (isMouseDown)
        {
            CloneText.transform.position = Input.mousePosition;
            // The release is polled each frame, so the loop ends on the next resume, one frame
            // after the button goes up.
            if (Input.GetMouseButtonUp(0))
            {
                isMouseDown = false;
            }
            yield return null;
        }

        // The clone is removed before DraggedCellReleased; the text emptied at the start is not
        // put back here.
        Destroy(CloneText);
        dragAndDropLogic.DraggedCellReleased(this);
        StartCoroutine(dragAndDropLogic.PlaceScrollRect());
    }

    // the cell's small check button
    public void MonoCheckPressed()
    {
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        dragAndDropLogic.NumberOfSlotsCheckedChanged(soloCheckButton.isSelected);
        if (soloCheckButton.isSelected)
        {
            MassCheck();
            // MassCheck plays no sound itself; only this single check does.
            dragAndDropLogic.PlaySound(IsValueCorrect());
        }
        else
        {
            UnCheck(soloCheckButton);
        }
    }

    public void MassCheck()
    {
        DissableSlot();
        if (IsValueCorrect())
        {
            SlotText().color = ValrirexGreen;
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            SlotText().color = Color.red;
            soloCheckButton.ChangeToWrong();
            if (soloCheckCorrectButton)
            {
                // If the show-correct toggle was on, the player's word returns and the toggle goes
                // back to blue before the button is shown.
                if (soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                {
                    SlotText().text = dragAndDropLogic.words[selectedID];
                    soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                    soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                }
                soloCheckCorrectButton.SetActive(true);
            }
        }
        soloCheckButton.isSelected = true;
    }

    public void UnCheck(SoloCheckButton soloCheckScript)
    {
        SlotText().color = dragAndDropLogic.ValrirexBlue;
        // Needs a placed word, since selectedID indexes words.
        SlotText().text = dragAndDropLogic.words[selectedID];
        EnableSlot();
        soloCheckScript.ChangeToCheckBlue();
        soloCheckScript.isSelected = false;

        if (soloCheckCorrectButton)
        {
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            soloCheckCorrectButton.SetActive(false);
        }
    }

    // Show All: a right word stays; otherwise a word of the cell's column that is not yet shown elsewhere
    public void AllShowButtonPressed()
    {
        SlotText().color = ValrirexGreen;
        if (IsValueCorrect())
        {
            SlotText().text = dragAndDropLogic.words[selectedID];
        }
        else
        {
            // The logic picks the word from correctID's column; it is kept so that a revert can
            // hand it back.
            shownCorrection = dragAndDropLogic.ReturnFirstAvailableWordFromSameColumn(correctID);
            SlotText().text = shownCorrection;
        }
    }

    // back to the player's word after Show All
    public void RevertingASlot()
    {
        if (shownCorrection != string.Empty)
        {
            dragAndDropLogic.CheckIfWeNeedToRemoveTheWordFromTheWronglyPlacedButCorrectedList(shownCorrection);
            shownCorrection = string.Empty;
        }

        // Three cases: an empty cell is cleared and unlocked, a checked cell is re-marked by
        // MassCheck, and an unchecked cell gets its word back in blue, unlocked.
        if (selectedID == -1)
        {
            SlotText().text = "";
            SlotText().color = dragAndDropLogic.ValrirexBlue;
            EnableSlot();
        }
        else if (soloCheckButton.isSelected)
        {
            SlotText().text = dragAndDropLogic.words[selectedID];
            MassCheck();
        }
        else
        {
            SlotText().text = dragAndDropLogic.words[selectedID];
            SlotText().color = dragAndDropLogic.ValrirexBlue;
            EnableSlot();
            soloCheckButton.ChangeToCheckBlue();
        }
    }

    public void DissableSlot()
    {
        slot.GetComponent<Image>().raycastTarget = false;
    }

    public void EnableSlot()
    {
        slot.GetComponent<Image>().raycastTarget = true;
    }
}
