/*
 * Coordinates a circle-the-answer exercise. It counts selections after each slot click, enables
 * the check button while at least one slot is selected, and reports interactions to CircleLogic.
 * Pressing the check button toggles between two modes. Check locks the slots, colours selected
 * ones green or red, and reveals a show-correct toggle on a wrong answer. UnCheck redraws
 * selections in blue and re-enables the slots. An answer is right only when the selected slots are
 * exactly those flagged isCorrect. The slots read soloCheckButton.isSelected and ignore clicks
 * while it is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class CircleComponent : MonoBehaviour
{
    public int numberOfClickedSlots;
    public List<CircleSlot> Slots = new List<CircleSlot>();
    public List<int> middleindex = new List<int>();
    private Color ValrirexBlue = new Color(0, 0.4f, 0.8f, 1);
    public bool allowOnlyOneCircle = true;
    public SoloCheckButton soloCheckButton;
    public GameObject ShowCorrectButton;
    public CircleLogic circleLogic;

    public void SlotClicked()
    {
        // Recounted from zero on every click, so the count stays right when a slot is deselected.
        numberOfClickedSlots = 0;
        //check how many clicked
        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].TryGetComponent(out CircleTheWord word)) Slots[i].isSelected = word.isSelected; // a circled word counts as its slot
            if (Slots[i].isSelected)
            {
                numberOfClickedSlots++;
            }
        }
        //enable or disable the check button
        if (numberOfClickedSlots > 0)
        {
            soloCheckButton.EnableSmallButton();
        }
        else
        {
            soloCheckButton.DisableSmallButton();
        }

        // Called on every click, after the check button state is updated, whether or not anything
        // remains selected.
        circleLogic.SlotInteraction();



    }

    public void ResetAllSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].SetToClear();
        }
    }

    public void CheckButtonPressed(SoloCheckButton soloCheckButton)
    {
        // Toggles the passed button's state, and that state picks Check or UnCheck.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        circleLogic.SoloCheckButtonInteraction(soloCheckButton.isSelected);
        if (soloCheckButton.isSelected)
        {
            circleLogic.PlaySound(Check());/*if check gives a correct answer it returns 1*/
        }
        else
        {
            UnCheck();
        }
    }

    public bool Check()
    {
        // Every slot is disabled first, so nothing can change while results are shown. Selected
        // slots show their result and the rest are emptied.
        for (int j = 0; j < Slots.Count; j++)
        {
            Slots[j].DissableSlots();

            if (Slots[j].isSelected)
            {
                Slots[j].VisualizeResult();
            }
            else
            {
                Slots[j].SetToClear();
            }
        }
        if (AreTheSelectedCorrect())
        {
            soloCheckButton.ChangeToCorrect();
        }
        else
        {
            soloCheckButton.ChangeToWrong();
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.SetActive(true);
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
            }
        }

        // Returns the same result that chose the button colour above, and CheckButtonPressed
        // passes it on to CircleLogic.PlaySound.
        return AreTheSelectedCorrect();
    }

    public void UnCheck()
    {
        DisplayBlueAndClearClickedSlots();

        // Uses the count from the last SlotClicked call. With nothing selected the check button
        // goes grey. Otherwise it goes blue, and the show-correct button is reset to blue,
        // unselected and hidden.
        if (numberOfClickedSlots == 0)
        {
            soloCheckButton.ChangeToCheckGray();
        }
        else
        {
            soloCheckButton.ChangeToCheckBlue();
            if (ShowCorrectButton != null)
            {
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
                ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected = false;
                ShowCorrectButton.SetActive(false);
            }
        }

        //make sure all are enabled
        for (int i = 0; i < Slots.Count; i++)
        {
            // EnableSlots turns raycasts back on only while the check button is unselected.
            Slots[i].EnableSlots();
        }
    }

    /// <summary>
    /// Follows the show-correct toggle. When it is on, every slot shows only the correct answers;
    /// when it is off, slots return to their green/red checked view. Assumes ShowCorrectButton is
    /// assigned.
    /// </summary>
    public void SoloShowCorrectOnly()
    {
        if (ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
        {
            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].ShowOnlyCorrect();
            }
        }
        else
        {
            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].RevertToChecked();
            }
        }

    }
    /// <summary>
    /// Shows the correct answers on every slot without consulting the toggle.
    /// </summary>
    public void MassShowCorrectOnly()
    {

        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].ShowOnlyCorrect();
        }
    }


    public void DissableAllSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].DissableSlots();
        }
    }
    public void EnableAllSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Slots[i].EnableSlots();
        }
    }
    public bool AreTheCheckedCorrect()
    {
        return false;
    }
    /// <summary>
    /// Fails on the first slot that is selected but wrong, or correct but unselected. Example with
    /// A correct and B wrong: selecting only A passes, selecting A and B fails at B, and selecting
    /// nothing fails at A. An empty list passes.
    /// </summary>
    public bool AreTheSelectedCorrect()
    {
        bool isCorrect = true;

        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].isSelected && !Slots[i].isCorrect)
            {
                isCorrect = false;
            }
            if (!Slots[i].isSelected && Slots[i].isCorrect)
            {
                isCorrect = false;
            }
            if (!isCorrect)
            {
                break;
            }
        }
        return isCorrect;
    }
    /// <summary>
    /// Only while the check button is on, replaces the green/red result view with plain blue
    /// selections.
    /// </summary>
    public void RevertToSelected()
    {
        if (soloCheckButton.isSelected)
        {
            DisplayBlueAndClearClickedSlots();
        }
    }
    /// <summary>
    /// Shows selections without results: selected slots get a full blue ring, and unselected ones
    /// are emptied and made clear.
    /// </summary>
    public void DisplayBlueAndClearClickedSlots()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].isSelected)
            {
                Slots[i].circleImage.color = ValrirexBlue;
                Slots[i].circleImage.fillAmount = 1;
            }
            else
            {
                Slots[i].circleImage.color = Color.clear;
                Slots[i].circleImage.fillAmount = 0;
            }

        }
    }
    /// <summary>
    /// Redraws whichever view matches the check button. That is either the checked result, plus the
    /// show-correct view if its toggle is on, or the unchecked blue view.
    /// </summary>
    public void ShowAllUnchecked()
    {
        if (soloCheckButton.isSelected)
        {
            Check();
            if (ShowCorrectButton != null && ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
            {
                SoloShowCorrectOnly();
            }
        }
        else
        {
            UnCheck();
        }
    }
}
