using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using TMPro;

/// <summary>
/// Unity adds an AudioSource to this object if one is missing.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropLogic : MonoBehaviour, IInteractiveModuleLogic
{
    bool haveWeCelebrated = false;
    /// <summary>
    /// Filled in while a slot is dragged and read on release to pick the drop target. If it's null
    /// on release, the word is taken out of its slot.
    /// </summary>
    public DragAndDropSlot slotUnderDraggingMouse;  //used for dropping a dragged downButtonSlot where the mouse is (like android)
    public bool isTapTap = true;
    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;
    public Sprite BackgroundSprite;
    public List<string> ListWithAllButtons = new List<string>();
    /// <summary>
    /// Channel values are divided by 255 because Color takes 0–1.
    /// </summary>
    public Color lightRed = new Color(255 / 255f, 112 / 255f, 112 / 255f, 255 / 255f);
    public Color lightBlue = new Color(199 / 255f, 230 / 255f, 255 / 255f, 255 / 255f);
    public List<GameObject> Buttons = new List<GameObject>();   //think of this list as somewhere where we put an empty gameobject with an image or something on it.
    /// <summary>
    /// One counter per entry in Buttons, at the same index. It counts how many slots use that word
    /// when ThereCanBeOnlyOne is off.
    /// </summary>
    public List<int> buttonUsageCounter = new List<int>();
    public bool ThereCanBeOnlyOne = true;
    public Color SelectedBrown = new Color(185 / 255f, 69 / 255f, 0 / 255f, 255 / 255f);
    public int numberOfSlots = -1;
    public List<DragAndDropComponent> dragAndDropComponents = new List<DragAndDropComponent>();
    public int NumberOfSlotsActive = 0;
    public int NumberOfSlotsChecked = 0;
    public DragAndDropButton lastClickedDragButton;
    public DragAndDropSlot lastClickedSlot;
    public Sprite BlueButton;
    public Sprite SelectedButton;
    public Sprite DisabledButton;
    public Color ValrirexBlue;
    public bool DontAllowSameValuesInBothSlots = false;
    public int gapValue;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    /// <summary>
    /// If set, ShowAll greys only the correct-answer buttons even when Buttons.Count doesn't exceed
    /// numberOfSlots.
    /// </summary>
    public bool IHaveAButtonINeverUse = false;      //Instead of the serializable field I could have done this: Buttons.Count > numberOfSlots   in the UbChangeButtonColorsOnShow() method.
    public GameObject ScrollRectG;      //the gameobject that a scrollrect script is supposed to sit on
    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the frame yield lets the old
    /// ScrollRect go before the replacement is added. Both components on one object in the same
    /// frame would clash. The new one gets the same settings, but it is the dragless type, so the
    /// content can't be dragged around while the answers are shown.
    /// </summary>
    public IEnumerator PlaceImmovableScrollRect()   //since this seems to be needed only when the show all button is pressed, we will just destroy the scrollrect and add it after the show all returns. I can't constant switch it because Unity gives me an error when I try to switch or edit a component two frames in a row.
    {
        if (ScrollRectG == null)   //if not defined let's see if we can find it. It should be at the horizontal slot of the scrollbar in the game canvas. Which is a child of the scroll area which has the scrollrect.
        {
            // If the field wasn't set, it falls back to the first child of the scroll area. This
            // breaks if the hierarchy changes.
            ScrollRectG = moduleLinks.ScrollAreaRect.transform.GetChild(0).gameObject;      //change this to if the scrollrect script is not a child of the scrollarea panel/rect
        }
        Destroy(ScrollRectG.GetComponent<ScrollRect>());   //then we destroy the default scrollrect
        yield return null;   //we need the game to be rendered on a new frame
        ScrollRectG.AddComponent<PreventDraggingScrollRect>();     //and add the dragless version
        PreventDraggingScrollRect newScrollRectScript = ScrollRectG.GetComponent<PreventDraggingScrollRect>();
        newScrollRectScript.content = content_Container.GetComponent<RectTransform>();   //we copy all the same variables/properties from the previous version.
        newScrollRectScript.horizontal = false;
        newScrollRectScript.movementType = ScrollRect.MovementType.Elastic;
        newScrollRectScript.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        // The scrollbar is taken as the third child of GameCanvasScrollBar.
        newScrollRectScript.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        newScrollRectScript.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    /// <summary>
    /// This is the reverse of PlaceImmovableScrollRect, with the same one-frame gap between Destroy
    /// and AddComponent. It needs ScrollRectG to be set already, which PlaceImmovableScrollRect
    /// does if it was null.
    /// </summary>
    public IEnumerator PlaceScrollRect()
    {
        Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());
        yield return null;
        ScrollRect newScrollRectScript = ScrollRectG.AddComponent<ScrollRect>();
        newScrollRectScript.content = content_Container.GetComponent<RectTransform>();   //we copy all the same variables/properties from the previous version.
        newScrollRectScript.horizontal = false;
        newScrollRectScript.movementType = ScrollRect.MovementType.Elastic;
        newScrollRectScript.scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        newScrollRectScript.verticalScrollbar = moduleLinks.GameCanvasScrollBar.transform.GetChild(2).GetComponent<Scrollbar>();
        newScrollRectScript.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    /// <summary>
    /// This must run before any click handling, since nearly every handler reaches the check button
    /// through gameMaster.
    /// </summary>
    public void PassGameMaster(GameMaster theGameMaster) {
        gameMaster = theGameMaster;
        moduleLinks = GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        isTapTap = gameMaster.GetComponent<SettingsManager>().isTapTap;
    }

    /// <summary>
    /// DestroyImmediate removes the entries within this frame rather than at its end, so new
    /// entries can be built right after without the old ones still present.
    /// </summary>
    public void DeleteOldEntries()
    {
        for (int i = 0; i < dragAndDropComponents.Count; i++)
        {
            DestroyImmediate(dragAndDropComponents[i].gameObject);
        }
        dragAndDropComponents.Clear();
    }

    public void DragButtonClicked(DragAndDropButton buttonScript) {
        if (lastClickedDragButton != null)
        {
            // Clicking a different button only moves the selection if that button is enabled.
            // Otherwise the current selection stays. Clicking the selected button again deselects
            // it.
            if (lastClickedDragButton != buttonScript)   
            {
                if (buttonScript.isEnabled)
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
                ChangeToBlue(buttonScript.gameObject);
                lastClickedDragButton.isToggled = false;
                lastClickedDragButton = null;
            }
        }
        else
        {
            if (buttonScript.isEnabled)
            {
                lastClickedDragButton = buttonScript;
                ChangeToRed(buttonScript.gameObject);
                lastClickedDragButton.isToggled = true;
            }
        }
        // A picked slot can only be pending when no button was pending, because picking a slot
        // never sets lastClickedDragButton. Clicking a button while a slot is picked takes the
        // word out of that slot and gives it back to its button.
        if (lastClickedSlot != null)
        {
            if (ThereCanBeOnlyOne)
            {
                Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                ChangeToBlue(Buttons[lastClickedSlot.selectedID]);
            }
            else
            {
                buttonUsageCounter[lastClickedSlot.selectedID] += -1;
                // The counter was just lowered, so counter + 1 is its value before. It only turns
                // blue if that value equalled numberOfSlots, i.e. the button was maxed out and
                // gray.
                if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                {
                    ChangeToBlue(Buttons[lastClickedSlot.selectedID]);
                }
            }
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            lastClickedSlot.selectedID = -1;
            ShowSoloCheckButton(false, lastClickedSlot.gameObject);
            lastClickedSlot = null;
        }
    }

    public void DragSlotClicked(DragAndDropSlot slotScript)
    {
        if (lastClickedDragButton != null)  //we get the button
        {
            if (ThereCanBeOnlyOne)
            {
                // The slot already has a word, so the words are swapped. The old button is enabled
                // and blue again and the new one goes gray. The active slot count doesn't change,
                // so ShowSoloCheckButton isn't called.
                if (slotScript.selectedID != -1)
                {
                    Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[slotScript.selectedID].gameObject);
                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    ChangeToGray(lastClickedDragButton.gameObject);
                }
                else
                {
                    // If the user changes an answer while the main check is still toggled, the
                    // filled slots' solo buttons are marked pressed and the main button is
                    // untoggled without its normal side effects.
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                    {
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }
                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                    ChangeToGray(lastClickedDragButton.gameObject);
                    lastClickedDragButton.isEnabled = false;
                    lastClickedDragButton = null;
                    ShowSoloCheckButton(true, slotScript.gameObject);
                }
            }
            else
            {
                bool userHasToSelectAnother = false;
                bool theFirstSlotIsUsed = true;
                // A null second slot means the component has one slot, so the rule against the
                // same value in both slots can't apply.
                if (DontAllowSameValuesInBothSlots && slotScript.dragAndDropComponent.slots[1] != null)      //we don't want to allow the same value to be in both slots
                {
                    theFirstSlotIsUsed = slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>() == slotScript;    //if the first slot is the one clicked
                    if (theFirstSlotIsUsed)
                    {
                        if (slotScript.dragAndDropComponent.slots[1].GetComponent<DragAndDropSlot>().selectedID == lastClickedDragButton.ID)
                        {
                            userHasToSelectAnother = true;
                        }
                    }
                    else if (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>().selectedID == lastClickedDragButton.ID)
                    {
                        userHasToSelectAnother = true;
                    }
                }
                if (userHasToSelectAnother)     //the player should select another value either from that same slot or the other
                {
                    ChangeToBlue(Buttons[lastClickedDragButton.ID]);
                    GameObject textToShake;
                    if (theFirstSlotIsUsed)
                    {
                        textToShake = slotScript.dragAndDropComponent.slots[1].transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        textToShake = slotScript.dragAndDropComponent.slots[0].transform.GetChild(0).gameObject;
                    }
                    // This shakes the other slot's text to point at the clashing value. Both
                    // pending picks are cleared, so the user has to start over.
                    LeanTween.moveLocalY(textToShake, 1.8f, 0.15f).setLoopPingPong(3);
                    lastClickedDragButton = null;
                    lastClickedSlot = null;
                }
                else    //the value is allowed in this slot
                {
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                    {
                        SetAllActiveCheckButtonsToPressed();
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }
                    // The slot already holds a word, so it is taken off here and added back by
                    // ShowSoloCheckButton(true) below. That leaves NumberOfSlotsActive unchanged
                    // overall. The old word's button is freed one use.
                    if (slotScript.selectedID != -1)
                    {
                        NumberOfSlotsActive -= 1;
                        int oldButtonID = slotScript.selectedID;
                        buttonUsageCounter[oldButtonID] += -1;
                        // The usage counter has already been decremented. A value of numberOfSlots
                        // - 1 means the button was at its cap and gray until now. For example,
                        // with 3 slots a counter going from 3 to 2 turns the button blue again.
                        if (buttonUsageCounter[oldButtonID] + 1 == numberOfSlots)
                        {
                            ChangeToBlue(Buttons[oldButtonID].gameObject);
                        }
                    }

                    slotScript.selectedID = lastClickedDragButton.ID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                    int newButtonID = Buttons.IndexOf(lastClickedDragButton.gameObject);     //this is the same as lastClickedDragButton.ID  : )
                    buttonUsageCounter[newButtonID] += 1;
                    // The word is now used in every slot, so it can't be placed again and goes
                    // gray. Below the cap it stays blue and can still be picked.
                    if (buttonUsageCounter[newButtonID] == numberOfSlots)
                    {
                        ChangeToGray(lastClickedDragButton.gameObject);
                    }
                    else
                    {
                        ChangeToBlue(lastClickedDragButton.gameObject);
                    }
                    ShowSoloCheckButton(true, slotScript.gameObject);
                }
            }
            // A pending button is always consumed by a slot click, whether it was placed or
            // rejected.
            lastClickedDragButton = null;
        }
        else if (lastClickedSlot != null)   //the slot has a word and the user wants to change the slot position
        {
            // Clicking the picked slot a second time cancels the pick and restores the normal text
            // colour.
            if (lastClickedSlot == slotScript)
            {
                slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                lastClickedSlot = null;
            }
            else
            {
                bool userHasToSelectAnother = false;
                bool theFirstSlotIsUsed = true;
                if (DontAllowSameValuesInBothSlots && slotScript.dragAndDropComponent.slots[1] != null)      //we don't want to allow the same value to be in both slots
                {
                    theFirstSlotIsUsed = slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>() == slotScript;    //if the first slot is the one clicked
                    if (theFirstSlotIsUsed)
                    {
                        if (slotScript.dragAndDropComponent.slots[1].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID)
                        {
                            userHasToSelectAnother = true;
                        }
                    }
                    else if (slotScript.dragAndDropComponent.slots[0].GetComponent<DragAndDropSlot>().selectedID == lastClickedSlot.selectedID)
                    {
                        userHasToSelectAnother = true;
                    }
                }
                if (userHasToSelectAnother) //the player should select another value either from that same slot or the other
                {
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                    GameObject textToShake;
                    if (theFirstSlotIsUsed)
                    {
                        textToShake = slotScript.dragAndDropComponent.slots[1].transform.GetChild(0).gameObject;
                    }
                    else
                    {
                        textToShake = slotScript.dragAndDropComponent.slots[0].transform.GetChild(0).gameObject;
                    }
                    LeanTween.moveLocalY(textToShake, 1.8f, 0.15f).setLoopPingPong(3);
                    lastClickedDragButton = null;
                    lastClickedSlot = null;
                }
                else        //the new slot is not in use by the other slot as a selected item.
                {
                    // Moving a word onto an occupied slot sends the displaced word back to the
                    // buttons. The counts go -1 here, -1 for the emptied source slot and +1 for
                    // the target. Two active slots end up as one.
                    if (slotScript.selectedID != -1)    //the new slot has a word
                    {
                        buttonUsageCounter[slotScript.selectedID] -= 1;
                        if (buttonUsageCounter[slotScript.selectedID] == (numberOfSlots - 1))
                        {
                            ChangeToBlue(Buttons[slotScript.selectedID]);
                        }
                        NumberOfSlotsActive -= 1;
                        if (numberOfSlots == 0)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                        }
                        else if (NumberOfSlotsActive == NumberOfSlotsChecked)
                        {
                            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                        }

                        if (ThereCanBeOnlyOne)
                        {
                            Buttons[slotScript.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                            ChangeToBlue(Buttons[slotScript.selectedID]);
                        }
                    }
                    slotScript.selectedID = lastClickedSlot.selectedID;
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[slotScript.selectedID];
                    slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
                    lastClickedSlot.selectedID = -1;
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
                    ShowSoloCheckButton(false, lastClickedSlot.gameObject);
                    ShowSoloCheckButton(true, slotScript.gameObject);
                    lastClickedSlot = null;
                }
            }
        }
        else        //we click on a slot after doing anything else
        {
            // Only a filled slot can be picked up. The red text marks it as the source of the next
            // move.
            if (slotScript.selectedID != -1)    //we only want to do something, if the slot has a word
            {
                lastClickedSlot = slotScript;
                slotScript.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.red;
            }
        }
        // This clears the button selection on every path, including the slot-to-slot ones.
        lastClickedDragButton = null;
    }

    public void SetAllActiveCheckButtonsToPressed()
    {
        //this is called when the user interacts with the module after checkbutton was pressed, but before its untoggled. Slightly weird, but will work, fingers crossed.
        //a better solution could be to implement a "no check" as well as a "wrong" and a "correct" state for a check button. But its just another pin on the map, which I'm trying to avoid.
        for (int i = 0; i < dragAndDropComponents.Count; i++)
        {
            for (int j = 0; j < dragAndDropComponents[i].slots.Length; j++)
            {
                if (dragAndDropComponents[i].slots[j] != null && dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().selectedID != -1)
                {
                    dragAndDropComponents[i].soloCheckButtons[j].GetComponent<SoloCheckButton>().isSelected = true;
                }
            }
        }
    }

    /// <summary>
    /// Slots named "Slot2" use the second solo check button and every other name uses the first.
    /// The slot's grandparent must carry the DragAndDropComponent.
    /// </summary>
    public void ShowSoloCheckButton(bool show, GameObject slot)
    {
        //Slot name for number one is Slot or Slot1 and for number two, its Slot2
        int theIntVariant = 0;
        if (slot.name == "Slot2")
        {
            theIntVariant = 1;
        }

        SoloCheckButton buttonScript = slot.transform.parent.transform.parent.GetComponent<DragAndDropComponent>().soloCheckButtons[theIntVariant];

        if (show)
        {
            NumberOfSlotsActive++;
            buttonScript.ChangeToCheckBlue();
            // The main check button is only switched when the count goes from 0 to 1, so later
            // slots don't toggle it back off.
            if (NumberOfSlotsActive == 1 && !gameMaster.checkButton.GetComponent<MyUIToggle>().isActive)     //prob not ideal to put hard logic in a minionmethod. A really stupid solution would be to always change the satet. But its just going to silently toggle a button that over!!
            {
                gameMaster.SwitchButtonState(UIButton.Check);   //only turn the check button on, if the module's show button hasn't been pressed or a module toggle isn't pressed  //what happens when a user deselects a slot, but another is already turned on? WIll it again be turned on? No, because the logic is one level up, before this code is even executed, so this doesn't get run. A shame, because it will look ugly, but we'll deal with it later.
            }
        }
        else
        {
            NumberOfSlotsActive--;
            buttonScript.ChangeToCheckGray();
            // When the last active slot is emptied, the main check button is switched again,
            // because nothing is left to check.
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.SwitchButtonState(UIButton.Check);       //if the last slot was lost, either by showing all or by deselecting a slot item we also want to turn of the check button, since there's no slot active, so there's nothing to check!
            }
        }
    }

    public void SoloCheckButtonPressed(bool isCheckOn)
    {
        if (isCheckOn)       //If the check button is to turned on, we add one more to the total number of toggled on check buttons
        {
            NumberOfSlotsChecked += 1;
            // The main button is toggled silently only once every active slot has its own check
            // pressed. For example, with 3 active slots this happens on the third press.
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();     //this function will visually toggle the button (dock it), turn on the check button-> call all the currently used modules to find out whether should call these functions: if we have checked them we will call: check(true) and subsequently if all are True we will call SlowUntoggle on the gamemaster's check button to animate undocking it. Also play a sound effect. if false: StartCheckButtonUndocking() and play another soundeffect. Also the module will decide whether show all button should ba available.
            }
            ShoulWeCelebrateAfterSoloCheck();
        }
        else
        {
            NumberOfSlotsChecked -= 1;
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }

    /// <summary>
    /// Celebrates only when no filled slot is wrong and no slot is left empty. One wrong or empty
    /// slot is enough to skip it.
    /// </summary>
    void ShoulWeCelebrateAfterSoloCheck() {     //we check if all the slots are filled and if all correct. if yes we celebrate.
        bool allSlotsAreFilled = true;      // In other words: are all the slots filled?
        int howManyFalse = 0;
        for (int i = 0; i < dragAndDropComponents.Count; i++)   //For every DragAndDropComponent
        {
            for (int j = 0; j < dragAndDropComponents[i].slots.Length; j++) //we check both slots
            {
                if (dragAndDropComponents[i].slots[j] != null)  //because dragAndDropComponents have two slots
                {
                    if (dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().selectedID != -1)
                    {
                        if (!dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().IsSlotCorrect())
                        {
                            howManyFalse++;
                        }
                    }
                    else
                    {
                        allSlotsAreFilled = false;
                    }
                }
                else
                    allSlotsAreFilled = false;
            }
        }
        if (howManyFalse == 0)        //if every true then we celebrate!
        {
            if (allSlotsAreFilled) {
                Celebrate();
            }
        }
    }

    /// <summary>
    /// A click outside removes the picked slot's word entirely, unlike a second click on the slot
    /// itself, which keeps it.
    /// </summary>
    public void OutsidePointClicked()
    {
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selectedID != -1)
            {
                if (ThereCanBeOnlyOne)
                {
                    Buttons[lastClickedSlot.selectedID].GetComponent<DragAndDropButton>().isEnabled = true;
                    ChangeToBlue(Buttons[lastClickedSlot.selectedID].gameObject);
                }
                else
                {
                    buttonUsageCounter[lastClickedSlot.selectedID] += -1;
                    if (buttonUsageCounter[lastClickedSlot.selectedID] + 1 == numberOfSlots)
                    {
                        ChangeToBlue(Buttons[lastClickedSlot.selectedID].gameObject);
                    }
                }
            }
            lastClickedSlot.selectedID = -1;
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = "";
            ShowSoloCheckButton(false, lastClickedSlot.gameObject);
            lastClickedSlot = null;
            // With nothing left active the main check button is turned off. If every remaining
            // active slot is already checked, it is shown toggled.
            if (NumberOfSlotsActive == 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
            else if (NumberOfSlotsActive == NumberOfSlotsChecked)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
        }
        else if (lastClickedDragButton != null)     //if we have clicked on a word from the bottom and we click outside of the scrollview.
        {
            ChangeToBlue(lastClickedDragButton.gameObject);
            lastClickedDragButton.isToggled = false;
            lastClickedDragButton = null;
        }
    }

    /// <summary>
    /// With checkToggled it returns true only when playSound is set and no filled slot is wrong.
    /// Empty slots don't count as wrong, but they block the celebration. Without playSound the
    /// result is always false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        if (lastClickedSlot != null && lastClickedSlot.selectedID != -1)
        {
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
            lastClickedSlot = null;
        }

        bool returnBool = true;
        int howManyFalse = 0;
        if (checkToggled)     //check = true
        {
            // Checking everything at once counts every active slot as checked, which keeps the
            // solo and main check counts in step.
            NumberOfSlotsChecked = NumberOfSlotsActive;
            for (int i = 0; i < dragAndDropComponents.Count; i++)
            {
                for (int j = 0; j < dragAndDropComponents[i].slots.Length; j++)
                {
                    if (dragAndDropComponents[i].slots[j] != null)
                    {
                        if (dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().selectedID != -1)
                        {
                            if (dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().IsSlotCorrect() == false)
                            {
                                howManyFalse++;
                            }
                        }
                        else
                        {
                            returnBool = false;
                        }

                        if (dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().selectedID != -1)
                        {
                            dragAndDropComponents[i].MassCheck(j);
                        }
                    }
                }
            }

            if (playSound)
            {
                if (howManyFalse == 0)
                {
                    PlaySound(true);

                    if (returnBool)
                    {
                        Celebrate();
                    }

                    return true;
                }
                else
                {
                    PlaySound(false);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else    //check = false
        {
            // Unchecking resets the checked count and only unchecks slots that hold a word.
            NumberOfSlotsChecked = 0;
            for (int i = 0; i < dragAndDropComponents.Count; i++)
            {
                for (int j = 0; j < dragAndDropComponents[i].slots.Length; j++)
                {
                    if (dragAndDropComponents[i].slots[j] != null)
                    {
                        if (dragAndDropComponents[i].slots[j].GetComponent<DragAndDropSlot>().selectedID != -1)
                        {
                            dragAndDropComponents[i].UnCheck(dragAndDropComponents[i].soloCheckButtons[j]);
                        }
                    }
                }
            }
        }
        return false;
    }

    public void ShowAll(bool showAllPressed) {
        if (lastClickedSlot != null && lastClickedSlot.selectedID != -1) //so that has still a blue font.
        {
            lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
            lastClickedSlot = null;     //this will make interactable the little arrow showing dragbuttons and whatnot
        }

        if (lastClickedDragButton != null)
        {
            lastClickedDragButton = null;
        }

        if (showAllPressed)
        {
            for (int i = 0; i < dragAndDropComponents.Count; i++)
            {
                for (int j = 0; j < 2; j++)     //Two slots per DragAndDropComponent
                {
                    if (dragAndDropComponents[i].slots[j] != null)
                    {
                        dragAndDropComponents[i].AllShowButtonPressed(j);   //for each slot that is not empty we show all buttons that are connected to values, hide all buttons that are connected to other slots and disable checking which buttons go to wrong slots.
                        dragAndDropComponents[i].DissableAllSlots();    //dissables the interactability of the slots
                        dragAndDropComponents[i].soloCheckButtons[j].GetComponent<SoloCheckButton>().ChangeToCheckGray();      //we turn off the small #check# buttons to the right of the slot.
                        if (dragAndDropComponents[i].soloCheckCorrectButtons[j])    //if we're actually pressing it for the first time (or better said, it exists)
                        {
                            dragAndDropComponents[i].soloCheckCorrectButtons[j].SetActive(false);   //we remove this button that appears on slots that already had a word when its pressed.
                        }
                    }
                }
            }
        }

        //correctly greying out buttons that haven't been greyed.
        if (Buttons.Count > numberOfSlots || IHaveAButtonINeverUse)     //Possible error if we want to use an item twice? e.g. [i pick up my ball]    //this shouldnt be an isuse because that means only one choice applies. Items will not have the same value twice anyway.
        {
            for (int i = 0; i < Buttons.Count; i++)
            {
                for (int j = 0; j < dragAndDropComponents.Count; j++)
                {
                    // slots[0] is used without a null check, so every component needs a first
                    // slot. Only the second slot may be missing.
                    if (dragAndDropComponents[j].slots[0].GetComponent<DragAndDropSlot>().correctID == i)
                    {
                        ChangeToGray(Buttons[i]);
                        break;
                    }
                    else if (dragAndDropComponents[j].slots[1] != null && dragAndDropComponents[j].slots[1].GetComponent<DragAndDropSlot>().correctID == i)
                    {
                        ChangeToGray(Buttons[i]);
                        break;
                    }
                    ((Image)Buttons[i].transform.GetComponent<Image>()).raycastTarget = false;
                }
            }
            return;
        }
        // Otherwise every button is an answer somewhere, so all of them go gray.
        for (int i = 0; i < Buttons.Count; i++)
        {
            ChangeToGray(Buttons[i]);
        }
    }

    /// <summary>
    /// All buttons are turned blue first, then each slot is reverted. A placed word's button can't
    /// stay blue from the first pass.
    /// </summary>
    public void ReInstatePlayerSelections() //used when clicking to reveal players selection again
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            ChangeToBlue(Buttons[i]);
        }
        for (int i = 0; i < dragAndDropComponents.Count; i++)
        {
            for (int j = 0; j < 2; j++)     //Two slots per DragAndDropComponent
            {
                if (dragAndDropComponents[i].slots[j] != null)
                {
                    dragAndDropComponents[i].RevertingASlot(j); //for each slot that is not empty we show all buttons that are connected to values, hide all buttons that are connected to other slots and disable checking which buttons go to wrong slots.
                }
            }
        }
        // The main check is offered again only if some slot still holds a word.
        if (NumberOfSlotsActive > 0)
        {
            gameMaster.SwitchButtonState(UIButton.Check);
        }
    }

    /// <summary>
    /// This always returns false.
    /// </summary>
    public bool ShouldCheckReActivate() //this won't ever happen since once showall has been pressed the show all button will deactivate.
    {
        return false;
    }

    /// <summary>
    /// This plays through the GameMaster's AudioSource, not the one this component requires.
    /// </summary>
    public void PlaySound(bool playCorrectSound) {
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

    /// <summary>
    /// This always returns true.
    /// </summary>
    public bool hasShowAll()
    {
        return true;
    }

    public void TasksToStopWhenSceneUnloads() {
    }

    public void ChangeToRed(GameObject button) {
        button.transform.GetComponent<Image>().sprite = SelectedButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = SelectedBrown;
    }

    public void ChangeToBlue(GameObject button) {
        button.transform.GetComponent<Image>().sprite = BlueButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = ValrirexBlue;
        button.GetComponent<DragAndDropButton>().isEnabled = true;
        ((Image)button.transform.GetComponent<Image>()).raycastTarget = true;
    }

    public void ChangeToGray(GameObject button) {
        button.transform.GetComponent<Image>().sprite = DisabledButton;
        button.transform.GetChild(0).GetComponent<TMP_Text>().color = Color.gray;
        button.GetComponent<DragAndDropButton>().isEnabled = false;
        ((Image)button.transform.GetComponent<Image>()).raycastTarget = false;
    }

    public Modules ReturnModuleType() {
        return Modules.DragAndDrop;
    }

    /// <summary>
    /// On release over a slot, the drag is handed on as a plain click on that slot. Otherwise the
    /// word leaves the dragged slot and its button is freed.
    /// </summary>
    public void DraggedSlotReleased(DragAndDropSlot draggedSlot) {
        if (slotUnderDraggingMouse) {   //if we have a slotUnderDraggingMouse then we click on it to let the dragged slot's data to be copied to it. 
            //if we are dragging the same lastClickedSlot that we clicked before clicking it, we save its current text in the "finalform" string so that we remove the popup arrow faster. Also because Im invoking this click event directly, we need to set text ourselves.
            if (lastClickedSlot == slotUnderDraggingMouse)      //back to normal appearance
            {
                if (lastClickedSlot.finalForm != string.Empty) //if we have saved a specific string (like "òù")   //its only for the perfect example with òù. we don't use it
                {
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = lastClickedSlot.GetComponent<DragAndDropSlot>().finalForm;  //then we change the string to it
                }
                else    //in other words, basically - clean it up. The downButtonSlot is returning to be a normal slot (orange background on the side and a blue inner text)
                {
                    lastClickedSlot.transform.GetChild(0).GetComponent<TMP_Text>().text = ListWithAllButtons[lastClickedSlot.selected_ID];
                }
            }
            slotUnderDraggingMouse.dragAndDropComponent.SlotClicked(slotUnderDraggingMouse);    //mass, but little change. Stolen this from the begindragevent
        }
        else        //when we don't have a slot under the mouse (although we have confirmed that we're above the scrollview and not the other one) what we want iw 1) return the downButtonSlot to normal appearance. 2) remove data from it.
        {
            // The multi-use counter drops by one. The button turns blue below whatever its count
            // was, with no cap check.
            if (!ThereCanBeOnlyOne)             //changes a bit if we're working with the multipleword version
            {
                buttonUsageCounter[draggedSlot.selected_ID] -= 1;             //since we're taking the multiword out of the slot and now its not used anywhere else then could be used again
            }
            ChangeToBlue(Buttons[draggedSlot.selected_ID]);   //we change the color of the button which data this downButtonSlot had to blue, because it wont have it anymore
            draggedSlot.selectedID = -1;                        //make sure that no data is currently taken at the end-of-drag slot
            NumberOfSlotsActive--;                              //one less active slot means we have to de-activate/hide a few things.
            // This uses the same naming rule as ShowSoloCheckButton: "Slot2" is the second solo
            // button and anything else the first.
            if (draggedSlot.name != "Slot2")                  //greying out the check button under the dragged-out downButtonSlot
            {
                draggedSlot.dragAndDropComponent.soloCheckButtons[0].GetComponent<SoloCheckButton>().ChangeToCheckGray();
            }
            else
            {
                draggedSlot.dragAndDropComponent.soloCheckButtons[1].GetComponent<SoloCheckButton>().ChangeToCheckGray();
            }
            lastClickedSlot = null;
        }
    }

    /// <summary>
    /// This celebrates at most once per component, because nothing here resets haveWeCelebrated.
    /// </summary>
    public void Celebrate() {
        if (haveWeCelebrated) {
            return;
        }
        haveWeCelebrated = true;
        StartCelebration();
    }

    /// <summary>
    /// This does nothing if the object has no TaskCelebrationManager.
    /// </summary>
    public void StartCelebration()
    {
        TaskCelebrationManager taskCelebrationManager = GetComponent<TaskCelebrationManager>();
        if (taskCelebrationManager != null)
        {
            taskCelebrationManager.StartCelebration();
        }
    }
}
