/*
 * Grades and displays the answers in a row of drop slots, where one index ties together a slot
 * object, its check button and an optional show-answer toggle. Checking a slot calls DissableSlot,
 * asks DragAndDropSlot whether the slot is correct, and recolours and rewrites the TMP_Text on the
 * slot's first child: green for correct and red for wrong. Unchecking puts back the selected
 * option's text in the logic's blue and calls EnableSlot. The show methods write the correct
 * answer, final form or alternative answer into the same text, and RevertingASlot replays these
 * steps after a slot's content changes. Option text always comes from
 * dragAndDropLogic.ListWithAllButtons, indexed by a slot's selectedID or correctID.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DragAndDropComponent : MonoBehaviour
{
    /// <summary>
    /// Green used to colour correct answers in Check, MassCheck and the show methods.
    /// </summary>
    private Color ValrirexGreen = new Color(0.129f, 0.592f, 0.247f, 1f);
    /// <summary>
    /// Indexed by the same ID as soloCheckButtons and soloCheckCorrectButtons, so all three arrays
    /// must line up; each slot needs a DragAndDropSlot and a TMP_Text on its first child.
    /// </summary>
    public GameObject[] slots = new GameObject[2];
    public DragAndDropLogic dragAndDropLogic;
    public SoloCheckButton[] soloCheckButtons = new SoloCheckButton[2];
    /// <summary>
    /// Check, MassCheck, UnCheck, MonoCheckPressed and RevertingASlot test an entry before using
    /// it, so a slot can have no show-answer toggle.
    /// </summary>
    public GameObject[] soloCheckCorrectButtons = new GameObject[2];
    public bool ShowAllActivated;

    /// <summary>
    /// Flips the button's state first and passes the new state to the logic before acting on it.
    /// When the button becomes selected, the slot is graded by Check. When it becomes deselected,
    /// UnCheck resets the slot and the toggle is hidden.
    /// </summary>
    public void MonoCheckPressed(SoloCheckButton soloCheckButton)
    {
        soloCheckButton.isSelected = !soloCheckButton.isSelected;// if isSelected = true means it's pressed, if false is button = unselected
        dragAndDropLogic.SoloCheckButtonPressed(soloCheckButton.isSelected);
        if (soloCheckButton.isSelected == true)
        {
            {
                // Check returns true for a correct slot and false otherwise, and that result picks
                // the sound.
                dragAndDropLogic.PlaySound(Check(soloCheckButton));
            }
        }
        else
        {
            UnCheck(soloCheckButton);
            if (soloCheckCorrectButtons[soloCheckButton.ID])
            {
                soloCheckCorrectButtons[soloCheckButton.ID].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Grades one slot for a check-all pass. A correct slot turns green and shows its finalForm if
    /// one is set, otherwise it keeps its text. A wrong slot turns red. If its toggle was showing
    /// the answer, the text goes back to the selected option and the toggle is reset to blue and
    /// unselected before being shown.
    /// </summary>
    public void MassCheck(int ID)
    {
        slots[ID].GetComponent<DragAndDropSlot>().DissableSlot();
        if (slots[ID].GetComponent<DragAndDropSlot>().IsSlotCorrect())
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            if(slots[ID].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[ID].GetComponent<DragAndDropSlot>().finalForm;
            }
            soloCheckButtons[ID].ChangeToCorrect();
        }
        else
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            soloCheckButtons[ID].ChangeToWrong();
            if (soloCheckCorrectButtons[ID])
            {
                if (soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected == true)
                {
                    slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[ID].GetComponent<DragAndDropSlot>().selectedID];
                    soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
                    soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                }
                soloCheckCorrectButtons[ID].SetActive(true);
            }
        }
        // Marking the button selected means the next MonoCheckPressed on it flips it to false and
        // unchecks the slot.
        soloCheckButtons[ID].isSelected = true;
    }

    /// <summary>
    /// Grades a single slot and returns whether it is correct. A correct slot gets finalForm, or
    /// the selected option's text when finalForm is empty, in green. A wrong slot gets the selected
    /// option's text in red, and its toggle is reset and shown.
    /// </summary>
    public bool Check(SoloCheckButton soloCheckScript)
    {
        slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().DissableSlot();
        if (slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().IsSlotCorrect())
        {
            if (slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
            {
                slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().finalForm;
            }
            else
            {
                // Writing the text again here replaces any answer a show method left in the slot.
                slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
            }
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            soloCheckScript.ChangeToCorrect();
            return true;

        }
        else
        {
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
            soloCheckScript.ChangeToWrong();
            if (soloCheckCorrectButtons[soloCheckScript.ID])
            {
                // The toggle is reset before it appears, so it starts unselected and the answer
                // shows only after a later press.
                soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
                soloCheckCorrectButtons[soloCheckScript.ID].SetActive(true);
            }
            return false;
        }
    }

    /// <summary>
    /// Undoes Check for one slot: blue text, the selected option's text, the slot enabled again, a
    /// blue check button and a hidden, unselected toggle. It indexes ListWithAllButtons by
    /// selectedID, so the slot must hold a selection, not -1.
    /// </summary>
    public void UnCheck(SoloCheckButton soloCheckScript)
    {
        slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
        slots[soloCheckScript.ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().selectedID];
        slots[soloCheckScript.ID].GetComponent<DragAndDropSlot>().EnableSlot();
        soloCheckScript.ChangeToCheckBlue();
        soloCheckScript.isSelected = false;

        if (soloCheckCorrectButtons[soloCheckScript.ID])
        {
            soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().isSelected = false;
            soloCheckCorrectButtons[soloCheckScript.ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            soloCheckCorrectButtons[soloCheckScript.ID].SetActive(false);
        }
    }

    /// <summary>
    /// Reads the toggle's isSelected, which is already set to its new state. When selected, the
    /// correct answer shows in green. A slot with DragAndDropAcceptMultipleAnswers shows both
    /// answers joined by " / ", for example "ran / run"; other slots show finalForm, or the correct
    /// option when finalForm is empty. When deselected, the slot returns to the selected option.
    /// </summary>
    public void SoloShowButtonPressed(int id)
    {
        if (soloCheckCorrectButtons[id].GetComponent<OrangeBlueToggleButton>().isSelected == true)
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
            if(slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>()){
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID] + " / " +  dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
            }else
            if (slots[id].GetComponent<DragAndDropSlot>().finalForm == string.Empty)
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
            }
            else
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[id].GetComponent<DragAndDropSlot>().finalForm;
            }
        }
        else
        {
            // Compares option text, not IDs, so two options with the same text count as a match;
            // this branch uses Color.green rather than the custom green.
            if(dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID])
            {
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.green;
            }else{
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            }
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().selectedID];
        }
    }

    /// <summary>
    /// Shows the answer for the show-all action. The order differs from the solo path: a non-empty
    /// finalForm wins over multiple answers, and the alternative answer is added only when
    /// includeMeInShowAll is set. For example, a multi-answer slot without that flag shows only its
    /// correctID text.
    /// </summary>
    public void AllShowButtonPressed(int id)
    {
        slots[id].transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexGreen;
        if (slots[id].GetComponent<DragAndDropSlot>().finalForm != string.Empty)
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = slots[id].GetComponent<DragAndDropSlot>().finalForm;
        }else if (slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>())
        {
            if(slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().includeMeInShowAll){
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID] +" / "+ dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer];
            }else{
                slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
            }
        }
        else
        {
            slots[id].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[id].GetComponent<DragAndDropSlot>().correctID];
        }

    }

    public void SlotClicked(DragAndDropSlot slotScript)
    {
        // Selection handling is left to the logic object.
        dragAndDropLogic.DragSlotClicked(slotScript);
    }

    public void DissableAllSlots()
    {
        // Null entries are skipped, so a slots array with gaps does not throw here.
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i] != null)
            {
                slots[i].GetComponent<DragAndDropSlot>().DissableSlot();
            }
        }
    }

    public bool SlotIsEmpty(int ID)
    {
        // A selectedID of -1 marks a slot that holds no option.
        if (slots[ID].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            // must return TRUE if the slot is empty
            return true;
        }
        else
        {
            // must return FALSE if slot is not empty
            return false;
        }
    }

    /// <summary>
    /// Restores a slot's display after its content changed. An empty slot is cleared and enabled
    /// again. For a filled slot, the selected option's button is greyed when ThereCanBeOnlyOne is
    /// set, or when its usage counter equals numberOfSlots. The slot is then graded again if its
    /// check button is selected, or reset to the unchecked blue look if not.
    /// </summary>
    public void RevertingASlot(int ID)
    {
        // scenario where the slot is empty
        if (slots[ID].GetComponent<DragAndDropSlot>().selectedID == -1)
        {
            slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            slots[ID].GetComponent<DragAndDropSlot>().EnableSlot();
        }
        else // there is something in the slot
        {
            // if logic for "THERE CAN BE ONLY ONE" if active
            // then should change color to grey
            if (dragAndDropLogic.ThereCanBeOnlyOne == true)
            {
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);
            }
            // check if the counter has reached max
            else if (dragAndDropLogic.buttonUsageCounter[slots[ID].GetComponent<DragAndDropSlot>().selectedID] == dragAndDropLogic.numberOfSlots)
            {
                // if yes then change to grey
                dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);
            }
            // else, leave it as it is


            //-----------solo check button revert--------------//
            if (soloCheckButtons[ID].GetComponent<SoloCheckButton>().isSelected == true)
            {
                if (soloCheckCorrectButtons[ID])
                {
                    // Check clears a toggle on a wrong answer, so a toggle that was on is switched
                    // back to orange and selected right after the call.
                    if (soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected == true)
                    {
                        Check(soloCheckButtons[ID]);
                        soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                        soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected = true;
                    }else{
                        // A checked slot whose toggle was off is only graded again, and the method
                        // carries on without showing the answer.
                        Check(soloCheckButtons[ID]);
                    }
                    // True exactly when the toggle was selected before Check ran.
                    if(soloCheckCorrectButtons[ID].GetComponent<OrangeBlueToggleButton>().isSelected == true)
                    {
                        // Replaces the graded text with the correct answer in green and skips the
                        // rest of the method.
                        AllShowButtonPressed(ID);
                        return;
                    }
                }   
            }
            else
            {
                // With the check button not selected, the slot goes back to the plain unchecked
                // display for its current option.
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().text = dragAndDropLogic.ListWithAllButtons[slots[ID].GetComponent<DragAndDropSlot>().selectedID];
                slots[ID].transform.GetChild(0).GetComponent<TMP_Text>().color = dragAndDropLogic.ValrirexBlue;
                slots[ID].GetComponent<DragAndDropSlot>().EnableSlot();
                soloCheckButtons[ID].GetComponent<SoloCheckButton>().ChangeToCheckBlue();
                // there is also the "there can be only one" if interlapping here
                if (dragAndDropLogic.ThereCanBeOnlyOne == true)
                {
                    dragAndDropLogic.ChangeToGray(dragAndDropLogic.Buttons[slots[ID].GetComponent<DragAndDropSlot>().selectedID]);
                }
            }
        }

    }

    public void ButtonPressed(int ID)
    {
    }

    public void Show()
    {
        // Only sets the flag; this class does not read it.
        ShowAllActivated = true;
    }
}
