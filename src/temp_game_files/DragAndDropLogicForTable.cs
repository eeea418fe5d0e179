using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Runs a table of answer slots (dragAndDropCells) and word buttons (Buttons). A slot's selectedID
/// is -1 when empty; otherwise it indexes words.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropLogicForTable : MonoBehaviour, IInteractiveModuleLogic
{
    public bool isTapTap = true;
    /// <summary>
    /// Words already offered by ReturnFirstAvailableWordFromSameColumn, so the same word is not
    /// offered twice until it is removed again.
    /// </summary>
    public List<string> WronglyPlacedButCorrected = new List<string>();
    public DragAndDropCell cellUnderDraggingMouse;
    /// <summary>
    /// Word IDs and cell indices map to a column by modulo this value, so it must be above zero.
    /// </summary>
    public int numberOfColumns = 2;

    // Used to get the text from words
    public List<string> words = new List<string>();

    // Color variables
    public Color ValrirexBlue = new Color(0, .4f, .8f, 1);
    public Color SelectedBrown = new Color(.725f, .27f, 0, 1);

    public Sprite BlueButton;
    public Sprite SelectedButton;
    public Sprite DisabledButton;

    // Used to get the buttons
    public List<GameObject> Buttons = new List<GameObject>();
    // Prevents more than one button being selected at a time
    public bool ThereCanBeOnlyOne = true;
    // Keeps track of the number of slots
    public int numberOfSlots = -1;

    //Solution check variables
    public List<int> buttonUsageCounter = new List<int>();

    public List<string> SentencesList = new List<string>();

    public List<DragAndDropCell> dragAndDropCells = new List<DragAndDropCell>();
    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;

    private const float NormalContextContainerLenght = 812.2f;
    private const int BottomLipDistance = 16;
    public Sprite BackgroundSprite;

    public int NumberOfSlotsActive = 0;
    public int NumberOfSlotsChecked = 0;

    public DragAndDropButton lastClickedDragButton = null;
    public DragAndDropCell lastClickedSlot = null;
    public SmallCheckButton smallCheckButton;

    public int gapValue = 0;
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;
    private IEnumerator PlayingAudioCoroutine;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    private GameObject ScrollRectG;
    public string mytextArea="";

    public void PassGameMaster(GameMaster theGameMaster)
    {
        this.gameMaster = theGameMaster;
        isTapTap = gameMaster.GetComponent<SettingsManager>().isTapTap; //disable dragging
    }

    /// <summary>
    /// DestroyImmediate removes the cells at once rather than at the end of the frame. The list is
    /// cleared afterwards so it holds no destroyed references.
    /// </summary>
    public void DeleteOldEntries()
    {
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            DestroyImmediate(dragAndDropCells[i].gameObject);
        }
        dragAndDropCells.Clear();
    }

    public void DragButtonClicked(DragAndDropButton buttonScript)
    {
        // A disabled (gray) button never becomes the selection. Clicking the selected button again
        // deselects it.
        if (lastClickedDragButton != null)
        {
            // If the player clicked the same button, then untoggle it, otherwise change the two buttons
            if (lastClickedDragButton != buttonScript)
            {
                //We are toggling from one drag button to another
                if (buttonScript.isEnabled == true)
                {
                    ChangeToBlue(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isToggled = false;
                    lastClickedDragButton = buttonScript;
                    ChangeToRed(buttonScript.gameObject);
                    lastClickedDragButton.isToggled = true;
                }
            }
            else
            {
                //We are toggling off the button
                ChangeToBlue(buttonScript.gameObject);
                lastClickedDragButton.isToggled = false;
                lastClickedDragButton = null;
            }
        }
        else
        {
            if (buttonScript.isEnabled == true)
            {
                lastClickedDragButton = buttonScript;
                ChangeToRed(buttonScript.gameObject);
                lastClickedDragButton.isToggled = true;
            }
        }

        // Clicking any button drops a pending slot selection and empties that slot. In single-use
        // mode the slot's word button is made usable again first.
        if (lastClickedSlot != null)
        {
            // if there can be only one, then change the button that was there to blue
            if (ThereCanBeOnlyOne == true)
            {
                int CorrectButtonIndex = FindCorrectButtonIndex(lastClickedSlot.selectedID);
                Buttons[CorrectButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                ChangeToBlue(Buttons[CorrectButtonIndex].gameObject);
            }

            // Remove the button from the slot
            lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            // -1 marks the slot as empty.
            lastClickedSlot.selectedID = -1;
            ShowSoloCheckButton(false, lastClickedSlot.soloCheckButton);

            lastClickedSlot = null;
        }
    }

    public void DragSlotClicked(DragAndDropCell cellScript)
    {
        //If a drag button is active
        if (lastClickedDragButton != null)
        {
            // If it is a fill in the gaps
            if (ThereCanBeOnlyOne == true)
            {
                // Overwriting a filled slot: the old word's button is re-enabled before the new
                // word goes in. The slot stays filled, so NumberOfSlotsActive is not touched.
                if (cellScript.selectedID != -1)
                {
                    // find the index of the correct button
                    int CorrectButtonIndex = FindCorrectButtonIndex(cellScript.selectedID);

                    Buttons[CorrectButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[CorrectButtonIndex].gameObject);

                    cellScript.selectedID = lastClickedDragButton.ID;
                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];
                    ChangeToGray(lastClickedDragButton.gameObject);
                }
                else//We are just adding the text and turning off button
                {
                    // A slot has just been activated while the check button is toggled
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled == true)
                    {
                        //re activating the check button state.
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }

                    cellScript.selectedID = lastClickedDragButton.ID;

                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];
                    cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

                    ChangeToGray(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isEnabled = false;

                    lastClickedDragButton = null;
                    ShowSoloCheckButton(true, cellScript.soloCheckButton);
                }
            }
            else
            {
                // We just add the text
                if (cellScript.selectedID != -1)
                {
                    // Only the replaced word's count drops. An empty slot instead raises
                    // NumberOfSlotsActive through ShowSoloCheckButton.
                    buttonUsageCounter[cellScript.selectedID] -= 1;
                }
                else
                {
                    ShowSoloCheckButton(true, cellScript.soloCheckButton);
                }
                cellScript.selectedID = lastClickedDragButton.ID;
                buttonUsageCounter[cellScript.selectedID] += 1;

                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];

                int CorrectButtonIndex = FindCorrectButtonIndex(cellScript.selectedID);
                ChangeToBlue(Buttons[CorrectButtonIndex]);
            }
            // The button selection is used up by any slot click.
            lastClickedDragButton = null;
        }
        // If a slot is active
        else if (lastClickedSlot != null)
        {
            // If the player clicked the same slot, then change their color back
            if (lastClickedSlot == cellScript)
            {
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
            // We are toggling on the first slot and we need to switch the text
            else
            {
                // if there can be only one, then change the button that was there to blue and subtract one to the number of slots active
                if (cellScript.selectedID != -1 && ThereCanBeOnlyOne == true)
                {
                    int CorrectButtonIndex = FindCorrectButtonIndex(cellScript.selectedID);

                    Buttons[CorrectButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[CorrectButtonIndex].gameObject);
                    //Here the usage of subtracting one to the number of slots is different
                    NumberOfSlotsActive--;

                    //this is done to switch the button state
                    if (numberOfSlots == 0)
                    {
                        //Never activate the check button here!
                        gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                    }
                    else if (NumberOfSlotsActive == NumberOfSlotsChecked)
                    {
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                    }
                }

                // Change their text with each other
                cellScript.selectedID = lastClickedSlot.selectedID;
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = words[cellScript.selectedID];
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;

                // Remove the text from the first cell
                lastClickedSlot.selectedID = -1;
                lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";

                ShowSoloCheckButton(false, lastClickedSlot.soloCheckButton);

                ShowSoloCheckButton(true, cellScript.soloCheckButton);

                lastClickedSlot = null;
            }
        }
        // Set the first active slot
        else
        {
            // If the slot has an answer
            if (cellScript.selectedID != -1)
            {
                lastClickedSlot = cellScript;
                cellScript.slot.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
            }
        }
        lastClickedDragButton = null;
    }

    /// <summary>
    /// Marks filled slots only. Empty slots keep their solo check state.
    /// </summary>
    public void SetAllActiveCheckButtonsToPressed()
    {
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            if (dragAndDropCells[i].selectedID != -1)
            {
                dragAndDropCells[i].soloCheckButton.GetComponent<SoloCheckButton>().isSelected = true;
            }
        }
    }

    /// <summary>
    /// NumberOfSlotsActive counts filled slots, so every show must be paired with a hide when the
    /// slot empties. The main check state switches only on the 0 to 1 and 1 to 0 transitions.
    /// </summary>
    public void ShowSoloCheckButton(bool show, SoloCheckButton soloCheckButton)
    {
        if (show == true)
        {
            NumberOfSlotsActive++;
            soloCheckButton.ChangeToCheckBlue();
            //we need to reactivate the check button state
            if (NumberOfSlotsActive == 1)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }
        }
        else
        {
            NumberOfSlotsActive--;
            soloCheckButton.ChangeToCheckGray();
            //we need to reactivate the check button state
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.SwitchButtonState(UIButton.Check);
            }
        }
    }

    /// <summary>
    /// Empties the picked-up slot, or drops a selected button if no slot is picked up.
    /// </summary>
    public void OutsidePointClicked()
    {
        // If a slot is active
        if (lastClickedSlot != null)
        {
            // Remove the text from the cell and toggle it off
            if (lastClickedSlot.selectedID != -1)
            {
                if (ThereCanBeOnlyOne == true)
                {
                    int CorrectButtonIndex = FindCorrectButtonIndex(lastClickedSlot.selectedID);

                    Buttons[CorrectButtonIndex].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[CorrectButtonIndex]);
                }
                else
                {
                    buttonUsageCounter[lastClickedSlot.selectedID] -= 1;
                    // Adding 1 back gives the count before the decrement. The button turns blue
                    // only if the word had filled every slot. Example: numberOfSlots 3, count 3 to
                    // 2, 2 + 1 == 3.
                    if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                    {
                        ChangeToBlue(Buttons[FindCorrectButtonIndex(lastClickedSlot.selectedID)].gameObject);
                    }
                }
            }

            lastClickedSlot.selectedID = -1;
            lastClickedSlot.slot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            ShowSoloCheckButton(false, lastClickedSlot.soloCheckButton);
            lastClickedSlot = null;

            //this is done to switch the button state
            if (NumberOfSlotsActive == 0)
            {
                //Never activate the check button here!
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
            else if (NumberOfSlotsActive == NumberOfSlotsChecked)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        // if a button is active
        else if (lastClickedDragButton != null)
        {
            ChangeToBlue(lastClickedDragButton.gameObject);
            lastClickedDragButton.isToggled = false;
            lastClickedDragButton = null;
        }
    }

    public string ReturnFirstAvailableWordFromSameColumn(int CorrectID)
    {
        // Example with 2 columns: ID 5 is column 1 and ID 4 is column 0.
        int targetColumn = CorrectID % numberOfColumns;

        //FIRST Searching through availiable words in the answers section
        for (int i = 0; i < Buttons.Count; i++)
        {
            // First looks through enabled buttons of the same column whose word has not been
            // offered yet.
            if (Buttons[i].GetComponent<DragAndDropButton>().ID % numberOfColumns == targetColumn
                && Buttons[i].GetComponent<DragAndDropButton>().isEnabled)
            {
                //we found one button that is in the same column, is available BUT we need to check if we have used it before
                if (WronglyPlacedButCorrected.IndexOf(Buttons[i].transform.GetChild(0).GetComponent<TMP_Text>().text) == -1)
                {
                    WronglyPlacedButCorrected.Add(Buttons[i].transform.GetChild(0).GetComponent<TMP_Text>().text);
                    return Buttons[i].transform.GetChild(0).GetComponent<TMP_Text>().text;
                }
            }
        }

        //If we reach this point then all the words in the same column are occupied and we need to search all the slots if
        //any word from the same column is placed on the wrong slot
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            //this is done to not compare the slot we are in with itself
            if (i % numberOfColumns != targetColumn)
            {
                if (dragAndDropCells[i].selectedID != -1 && dragAndDropCells[i].selectedID % numberOfColumns == targetColumn)
                {
                    //we found a word in the same column, but placed in the wrong slot

                    if (WronglyPlacedButCorrected.IndexOf(words[dragAndDropCells[i].selectedID]) == -1)
                    {
                        //the word has not been used before. Record using it and return it
                        WronglyPlacedButCorrected.Add(words[dragAndDropCells[i].selectedID]);
                        return words[dragAndDropCells[i].selectedID];
                    }
                }
            }
        }

        //This could happen if the player has not typed anything in the corresponding column
        return "N/A words";
    }

    // Returns a bool so the gamemaster can activate the check coroutine
    public bool Check(bool checkToggled, bool playSound)
    {
        // keeps track of the number of slots that are incorrect
        int IncorrectSlots = 0;

        // If the button is toggled
        if (checkToggled == true)
        {
            // Snapshot of the active count, so later per-slot changes can be compared against it.
            NumberOfSlotsChecked = NumberOfSlotsActive;

            // Every cell is evaluated, empty ones included. Only filled cells get the visible
            // MassCheck mark.
            for (int i = 0; i < dragAndDropCells.Count; i++)
            {
                if (dragAndDropCells[i].IsValueCorrect() == false)
                {
                    IncorrectSlots++;
                }
                if (dragAndDropCells[i].selectedID != -1)
                {
                    dragAndDropCells[i].MassCheck();
                }
            }

            // if zero slots are incorrect
            if (playSound)
            {
                if (IncorrectSlots == 0)
                {
                    this.PlaySound(true);
                    return true;
                }
                else
                {
                    this.PlaySound(false);
                    return false;
                }
            }

        }
        else
        {
            // Unchecking resets the checked count and clears the marks on filled cells only.
            NumberOfSlotsChecked = 0;
            // unchecks all the slots
            for (int i = 0; i < dragAndDropCells.Count; i++)
            {
                if (dragAndDropCells[i].selectedID != -1)
                {
                    dragAndDropCells[i].UnCheck(dragAndDropCells[i].soloCheckButton);
                }
            }
        }
        return false;
    }

    public void ShowAll(bool showAllPressed)
    {
        if (showAllPressed == true)
        {
            // show all slots
            for (int i = 0; i < dragAndDropCells.Count; i++)
            {
                dragAndDropCells[i].AllShowButtonPressed();
                dragAndDropCells[i].DissableSlot();
                dragAndDropCells[i].soloCheckButton.GetComponent<SoloCheckButton>().ChangeToCheckGray();
                if (dragAndDropCells[i].soloCheckCorrectButton)
                {
                    dragAndDropCells[i].soloCheckCorrectButton.SetActive(false);
                }
            }
        }
        //Make all the answers gray
        //this is now required, as we need it for both show all toggle mode and press triggered mode
        for (int i = 0; i < Buttons.Count; i++)
        {
            ChangeToGray(Buttons[i].gameObject);
        }
    }

    public void ReInstatePlayerSelections()
    {
        // Set the answers back to blue as the button selection is basically useless now.
        for (int i = 0; i < Buttons.Count; i++)
        {
            ChangeToBlue(Buttons[i].gameObject);
        }
        // If we have placed a button, also we need to turn it into gray since this will no longer be an option
        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            // check if the player answered this question
            if (dragAndDropCells[i].selectedID != -1)
            {
                // finds the specific button and changes it to grey
                for (int j = 0; j < Buttons.Count; j++)
                {
                    // Matches by ID here, whereas FindCorrectButtonIndex matches by displayed
                    // text.
                    if (Buttons[j].GetComponent<DragAndDropButton>().ID == dragAndDropCells[i].selectedID)
                    {
                        ChangeToGray(Buttons[j].gameObject);
                        break;
                    }
                }
            }
        }

        for (int i = 0; i < dragAndDropCells.Count; i++)
        {
            dragAndDropCells[i].RevertingASlot();
        }
        // Restores the main check state only if some slot is still filled.
        if (NumberOfSlotsActive > 0)
        {
            gameMaster.SwitchButtonState(UIButton.Check);
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void PlaySound(bool playCorrectSound)
    {
        // Used to figure out which sound clip to play
        if (playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else
        {
            gameMaster.audioSource.clip = Wrong;
        }
        gameMaster.audioSource.Play();
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads()
    {

    }

    /// <summary>
    /// Only changes appearance; isEnabled and raycastTarget are left as they were.
    /// </summary>
    public void ChangeToRed(GameObject button)
    {
        button.transform.GetComponent<Image>().sprite = SelectedButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
    }

    public void ChangeToBlue(GameObject button)
    {
        // Blue also re-enables the button and lets it receive pointer hits again.
        button.transform.GetComponent<Image>().sprite = BlueButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
        button.GetComponent<DragAndDropButton>().isEnabled = true;
        button.transform.GetComponent<Image>().raycastTarget = true;
    }

    public void ChangeToGray(GameObject button)
    {
        // Gray turns off raycastTarget, so the button no longer receives clicks.
        button.transform.GetComponent<Image>().sprite = DisabledButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.gray;
        button.GetComponent<DragAndDropButton>().isEnabled = false;
        button.transform.GetComponent<Image>().raycastTarget = false;
    }

    public Modules ReturnModuleType()
    {
        return Modules.DragAndDrop;
    }

    //Finds the index of the button that has the same text as our slot's selection
    public int FindCorrectButtonIndex(int selectedID)
    {
        // Matches on displayed text, so the first button whose text equals words[selectedID] wins.
        // With no match, index 0 is returned.
        for (int i = 0; i < Buttons.Count; i++)
        {
            if (Buttons[i].transform.GetChild(0).GetComponent<TMP_Text>().text == words[selectedID])
            {
                return i;
            }
        }
        return 0;
    }

    public void CheckIfWeNeedToRemoveTheWordFromTheWronglyPlacedButCorrectedList(string word)
    {
        // Removes one occurrence. Entries are only added when absent, so at most one exists.
        int indexOfWord = WronglyPlacedButCorrected.IndexOf(word);
        if (indexOfWord != -1)
        {
            WronglyPlacedButCorrected.RemoveAt(indexOfWord);
        }
    }

    public void NumberOfSlotsCheckedChanged(bool isAddition)
    {
        // Reaching the active count shows the main check as on. Any removal silently turns it off.
        if (isAddition)
        {
            NumberOfSlotsChecked++;

            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else
        {
            NumberOfSlotsChecked--;
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }

    public void DraggedCellReleased(DragAndDropCell draggedCell)
    {
        // cellUnderDraggingMouse is null when released outside every slot.
        if (cellUnderDraggingMouse)
        {
            //we dropped it in the same text, just revert the text to what it was
            if (draggedCell == cellUnderDraggingMouse)
            {
                // Dropping onto the starting cell restores its text. This needs lastClickedSlot to
                // already be set with a valid selectedID.
                draggedCell.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = words[lastClickedSlot.selectedID];
            }

            // Treated as a picked-up slot followed by a slot click. The same cell deselects
            // itself; another cell swaps or moves the word.
            lastClickedSlot = draggedCell;

            // We dropped it in a different cell.
            DragSlotClicked(cellUnderDraggingMouse);
        }
        else
        {
            //IF WE RELEASE IT OUTSIDE OF ALL THE SLOTS WE NEED TO RESET THE SCENE
            OutsidePointClicked();
        }
    }

    public IEnumerator PlaceImmovableScrollRect()
    {
        // Cached on the first call. PlaceScrollRect uses ScrollRectG without a null check, so this
        // must have run before it.
        if (ScrollRectG == null)//this isdone once
        {
            ScrollRectG = moduleLinks.ScrollAreaRect.transform.GetChild(0).gameObject;
        }

        // Destroy only takes effect at the end of the frame, so waiting one frame lets the old
        // component go before the replacement is added.
        Destroy(ScrollRectG.GetComponent<ScrollRect>());
        yield return null;

        ScrollRectG.AddComponent<PreventDraggingScrollRect>();
        PreventDraggingScrollRect noSnapper = ScrollRectG.GetComponent<PreventDraggingScrollRect>();

        noSnapper.content = content_Container.GetComponent<RectTransform>();
        noSnapper.horizontal = false;
        noSnapper.movementType = ScrollRect.MovementType.Clamped;
        noSnapper.scrollSensitivity = (float)gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        noSnapper.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        noSnapper.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    public IEnumerator PlaceScrollRect()
    {
        // Same one-frame wait as above, in the opposite direction.
        Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());
        yield return null;

        ScrollRect snapper = ScrollRectG.AddComponent<ScrollRect>();

        snapper.content = content_Container.GetComponent<RectTransform>();
        snapper.horizontal = false;
        snapper.movementType = ScrollRect.MovementType.Clamped;
        snapper.scrollSensitivity = (float)gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        snapper.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        snapper.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }
}
