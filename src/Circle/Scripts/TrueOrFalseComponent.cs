/*
 * Keeps at most one chosen button per sentence in lastSelectedButton: ButtonPressed resets the
 * earlier choice when another is selected, shows or hides the small check button, and then has
 * TrueOrFalseLogic re-evaluate its check button. MassCheck, given a choice, locks every button and
 * marks the choice by comparing its ID with correctID. On a wrong answer it also reveals
 * ShowCorrect. ShowCorrectOnly and RevertFromMassShowAll switch between the answer and the
 * player's choice without changing lastSelectedButton.
 */
using System.Collections.Generic;
using UnityEngine;

// one true-or-false sentence: its buttons (one of them is the answer), the player's choice and its small check button
public class TrueOrFalseComponent : MonoBehaviour
{
    public TrueOrFalseLogic trueOrFalseLogic;
    public List<FourStateTrueOrFalseButton> buttons = new List<FourStateTrueOrFalseButton>();
    public int correctID;

    public GameObject lastSelectedButton;
    public SoloCheckButton soloCheckButton;
    public OrangeBlueToggleButton ShowCorrect;

    // called by a button after it has switched its own state
    public void ButtonPressed(GameObject pressedButton)
    {
        // Reads the button's already switched state, so the button must toggle itself before
        // calling.
        if (pressedButton.GetComponent<FourStateTrueOrFalseButton>().isSelected)
        {
            // Resetting the earlier button keeps at most one selected per sentence.
            if (lastSelectedButton != null && lastSelectedButton != pressedButton)
            {
                lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToDefault();
            }
            lastSelectedButton = pressedButton;
            soloCheckButton.EnableSmallButton();
        }
        else
        {
            lastSelectedButton = null;
            soloCheckButton.isSelected = false;
            soloCheckButton.DisableSmallButton();
        }
        trueOrFalseLogic.ReEvaluateTheStateOfTheUICheckButton();
    }

    bool IsCorrect()
    {
        // No choice counts as wrong; for example, chosen ID 1 with correctID 1 is right, and ID 0
        // is wrong.
        return lastSelectedButton != null && lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().ID == correctID;
    }

    // shows the player's choice as right or wrong; returns whether it is right
    public bool MassCheck()
    {
        // With nothing chosen, false is returned without locking or marking anything.
        if (lastSelectedButton == null)
        {
            return false;
        }

        DissableAllSlots();
        // Set in both outcomes, so the sentence counts as checked whether right or wrong.
        soloCheckButton.isSelected = true;
        if (IsCorrect())
        {
            lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToCorrect();
            soloCheckButton.ChangeToCorrect();
            return true;
        }

        lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToWrong();
        soloCheckButton.ChangeToWrong();
        if (ShowCorrect != null)
        {
            ShowCorrect.gameObject.SetActive(true);
        }
        return false;
    }

    /// <summary>
    /// Marks the answer button correct and resets all others, ignoring the player's choice;
    /// lastSelectedButton is kept for the revert, and the buttons are neither locked nor unlocked.
    /// </summary>
    public void ShowCorrectOnly()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            if (buttons[i].ID == correctID)
            {
                buttons[i].SetToCorrect();
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }
    }

    // back to the player's choice after Show All
    public void RevertFromMassShowAll()
    {
        EnableAllSlots();
        for (int i = 0; i < buttons.Count; i++)
        {
            // Compared as game objects because lastSelectedButton stores the button's game object.
            if (buttons[i].gameObject == lastSelectedButton)
            {
                buttons[i].SetToSelected();
            }
            else
            {
                buttons[i].SetToDefault();
            }
        }

        // With a choice the check button returns to unchecked blue; without one it is hidden.
        if (lastSelectedButton != null)
        {
            soloCheckButton.isSelected = false;
            soloCheckButton.ChangeToCheckBlue();
        }
        else
        {
            soloCheckButton.DisableSmallButton();
        }
    }

    public void EnableAllSlots()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].EnableButton();
        }
    }

    public void DissableAllSlots()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            buttons[i].DissableButton();
        }
    }
}
