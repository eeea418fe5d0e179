/*
 * Tracks the player's choices on one question and grades them. Choice buttons report presses
 * through ChoiceButtonPressed, and a coroutine then reads every button: with a single answer
 * allowed it keeps only the newly picked choice, records the selection, and tells
 * MultipleChoiceLogic and the small check button when the question gains its first choice or loses
 * its last. SoloCheck grades the selected buttons against correctIDs by button ID. UnCheck and
 * ActivateTheSelectedButtons bring back the selected look, and the enable and disable methods free
 * or lock the choices.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// one multiple choice question: its choice buttons, the IDs of the right ones, its small check button
public class MultipleChoiceComponent : MonoBehaviour
{
    public MultipleChoiceLogic multipleChoiceLogic;
    public List<FourStateMultipleChoicesButton> choiceButtons = new List<FourStateMultipleChoicesButton>();
    public List<int> correctIDs = new List<int>();
    public SoloCheckButton soloCheckButton;
    public GameObject ShowCorrectButton;

    /// <summary>
    /// True while at least one choice was selected at the last read, so the notices for gaining a
    /// first choice and losing the last fire once each.
    /// </summary>
    public bool oneOptionSelected;
    /// <summary>
    /// Holds one bool per button from the last read and is compared with the current state to find
    /// which choice is new.
    /// </summary>
    private List<bool> lastSelection = new List<bool>();

    // a choice button calls this before or after switching its own state (OnPointerDown before, ButtonClicked after),
    // so the choices are read once the frame's input is done
    public void ChoiceButtonPressed()
    {
        StartCoroutine(ChoicesChanged_coroutine());
    }

    IEnumerator ChoicesChanged_coroutine()
    {
        yield return new WaitForEndOfFrame();

        if (!multipleChoiceLogic.allowMultipleAnswers)
        {
            int newChoice = -1;
            for (int i = 0; i < choiceButtons.Count; i++)
            {
                // On the first read the list is empty, so every button counts as not selected
                // before.
                bool wasSelected = i < lastSelection.Count && lastSelection[i];
                if (choiceButtons[i].isSelected && !wasSelected)
                {
                    // If several choices are new, the last one wins. Example: last [false, true,
                    // false], now [true, true, false] gives newChoice 0, so button 1 is cleared.
                    newChoice = i;
                }
            }
            // With no new choice (a press that unselected something), the other choices stay as
            // they are.
            if (newChoice != -1)
            {
                for (int i = 0; i < choiceButtons.Count; i++)
                {
                    if (i != newChoice && choiceButtons[i].isSelected)
                    {
                        choiceButtons[i].isSelected = false;
                        choiceButtons[i].SetToDefault();
                    }
                }
            }
        }

        // The selection is recorded after the single-answer cleanup, so the next comparison sees
        // the corrected state.
        lastSelection.Clear();
        bool anySelected = false;
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            lastSelection.Add(choiceButtons[i].isSelected);
            if (choiceButtons[i].isSelected)
            {
                anySelected = true;
            }
        }

        if (anySelected && !oneOptionSelected)
        {
            oneOptionSelected = true;
            multipleChoiceLogic.ChangeInSelectedButtons();
            soloCheckButton.EnableSmallButton();
        }
        else if (!anySelected && oneOptionSelected)
        {
            oneOptionSelected = false;
            // Clearing the last choice lowers the logic's count of active entries, and when none
            // are left the main check button turns off.
            multipleChoiceLogic.numberOfActiveEntries--;
            soloCheckButton.DisableSmallButton();
            if (multipleChoiceLogic.numberOfActiveEntries == 0)
            {
                multipleChoiceLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
        }
    }

    // shows each choice as right or wrong, and the show-correct button if the answer is wrong; returns whether it is right
    public bool SoloCheck(bool playSound)
    {
        // Counts both selected wrong choices and unselected right ones. Example: correctIDs {2,
        // 5}, with buttons 1 and 2 selected, gives two errors (button 1 wrong, button 5 missed).
        int errors = 0;
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            // Rightness comes from the button's ID, not from its place in the list.
            bool isRightChoice = correctIDs.IndexOf(choiceButtons[i].ID) != -1;
            if (choiceButtons[i].isSelected)
            {
                if (isRightChoice)
                {
                    choiceButtons[i].SetToCorrect();
                }
                else
                {
                    choiceButtons[i].SetToWrong();
                    errors++;
                }
            }
            else
            {
                // A right choice that was not selected stays plain and only counts as an error.
                choiceButtons[i].SetToDefault();
                if (isRightChoice)
                {
                    errors++;
                }
            }
        }

        bool isCorrect = errors == 0;
        if (isCorrect)
        {
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            soloCheckButton.ChangeToWrong();
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.SetActive(true);
            }
        }

        if (playSound)
        {
            multipleChoiceLogic.PlaySound(isCorrect);
        }
        return isCorrect;
    }

    public void UnCheck()
    {
        DisplayBlueAndClearClickedSlots();
        soloCheckButton.ChangeToCheckBlue();
        if (ShowCorrectButton != null)
        {
            // The show-correct toggle is set back to unselected blue before it is hidden, so it
            // starts unselected the next time it appears.
            ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            ShowCorrectButton.SetActive(false);
        }
    }

    public void ShowCorrectOnly()
    {
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            // Only the correct choices are marked, whatever was selected; the isSelected flags are
            // not changed.
            if (correctIDs.IndexOf(choiceButtons[i].ID) != -1)
            {
                choiceButtons[i].SetToCorrect();
            }
            else
            {
                choiceButtons[i].SetToDefault();
            }
        }
    }

    // the player's choices shown as selected, the others clear
    public void DisplayBlueAndClearClickedSlots()
    {
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            if (choiceButtons[i].isSelected)
            {
                choiceButtons[i].SetToSelected();
            }
            else
            {
                choiceButtons[i].SetToDefault();
            }
        }
    }

    // the choices can be changed again, the player's ones shown as selected
    public void ActivateTheSelectedButtons()
    {
        // The buttons are enabled before their look is set from the player's selection.
        EnableAllSlots();
        DisplayBlueAndClearClickedSlots();
    }

    public void EnableAllSlots()
    {
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            choiceButtons[i].EnableButton();
        }
    }

    public void DissableAllSlots()
    {
        for (int i = 0; i < choiceButtons.Count; i++)
        {
            choiceButtons[i].DissableButton();
        }
    }
}
