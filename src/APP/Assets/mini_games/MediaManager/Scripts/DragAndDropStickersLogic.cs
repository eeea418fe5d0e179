using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// New cattegoty. The ever needed functiuonality of Drag&Drop, used int he madia manager and in checkpoint 5. It handles the stickers and slots interactions, celebration calling and manages
/// the sounds as well.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DragAndDropStickersLogic : MonoBehaviour, IInteractiveModuleLogic
{
    #region Variables
    /// <summary>
    /// If the stickers are a type of rectanle or of free form shape?
    /// </summary>
    public bool stickersAreRectangle = true;
    /// <summary>
    /// Taken from the settings manager of the game master.
    /// </summary>
    public bool isTapTap = true;
    /// <summary>
    /// Which red is to be used for the stickers to get darker when toggled.
    /// </summary>
    public Color lightRed = new Color(1f, (float)0.44, (float)0.44);
    /// <summary>
    /// Which blue is to be used for the stickers to get darker when toggled. 
    /// </summary>
    public Color lightBlue = new Color((float)0.78, (float)0.90, 1f);

    public Action ShowAllSubscription;
    public Action HideAllSubscription;
    public Action CheckSubscription;
    public Action UncheckSubscription;
    /// <summary>
    /// The list of all the stickers used in the current module.
    /// </summary>
    public List<DragAndDropSticker> Stickers = new List<DragAndDropSticker>();
    /// <summary>
    /// The list of all the slots used in the current module.
    /// </summary>
    public List<StickerSlot> StickerSlots = new List<StickerSlot>();
    /// <summary>
    /// To Count the number of times the button is used.
    /// </summary>
    public List<int> buttonUsageCounter = new List<int>();

    /// <summary>
    /// The slot currently under the dragging mouse.
    /// </summary>
    public StickerSlot slotUnderDraggingMouse;

    /// <summary>
    /// Number of sticker slots, so that we can check if all of them are empty for the checkButton.
    /// </summary>
    public int numberOfSlots = -1;

    /// <summary>
    /// The game master.
    /// </summary>
    public GameMaster gameMaster;

    /// <summary>
    /// The content container.
    /// </summary>
    public GameObject content_Container;

    /// <summary>
    /// The ...activeSlots number. 
    /// </summary>
    public int NumberOfSlotsActive;

    /// <summary>
    /// The number of checkerd slots
    /// </summary>
    public int NumberOfSlotsChecked;

    /// <summary>
    /// Saving what we have clicked last in order to change that state.
    /// </summary>
    public DragAndDropSticker lastClickedSticker;

    /// <summary>
    /// The last clicked slot.
    /// </summary>
    public StickerSlot lastClickedSlot;

    /// <summary>
    /// The enable mass check. For Checkpoint 5 the checkup is pref page-wice, but not to be dependant on the page assembler.
    /// </summary>
    public bool EnableMassCheck = true;

    /// <summary>
    /// The dots only.
    /// </summary>
    public Sprite DotsOnly;
    public Sprite StickerBack;
    public Sprite StickerSelected;

    public int gapValue;

    /// <summary>
    /// The audio source.
    /// </summary>
    public AudioSource audioSource;

    /// <summary>
    /// The correct.
    /// </summary>
    public AudioClip Correct;

    /// <summary>
    /// The wrong.
    /// </summary>
    public AudioClip Wrong;

    // handle the ability to set one sticker in maltiple slots?

    public bool thereCanBeOnlyOne = true;

    /// <summary>
    /// The scroll rect g.
    /// </summary>
    public GameObject ScrollRectG;
    #endregion

    #region PhraseMethod
    /// <summary>
    /// The place immovable scroll rect.
    /// </summary>
    /// <returns>The <see cref="IEnumerator"/>.</returns>
    public IEnumerator PlaceImmovableScrollRect()
    {
        Destroy(ScrollRectG.GetComponent<ScrollRect>());

        yield return null;

        ScrollRectG.AddComponent<PreventDraggingScrollRect>();
        PreventDraggingScrollRect scrollRectScript = ScrollRectG.GetComponent<PreventDraggingScrollRect>();
        scrollRectScript.content = content_Container.GetComponent<RectTransform>();
        scrollRectScript.horizontal = false;
        scrollRectScript.movementType = ScrollRect.MovementType.Elastic;
        scrollRectScript.scrollSensitivity = this.gameMaster.GetComponent<SettingsManager>().scrollSpeed; // normal is 1
        scrollRectScript.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }

    /// <summary>
    /// The place scroll rect.
    /// </summary>
    /// <returns>The <see cref="IEnumerator"/>.</returns>
    public IEnumerator PlaceScrollRect()
    {
        Destroy(ScrollRectG.GetComponent<PreventDraggingScrollRect>());

        yield return null;


        ScrollRect scrollRectScript = ScrollRectG.AddComponent<ScrollRect>();
        scrollRectScript.content = content_Container.GetComponent<RectTransform>();
        scrollRectScript.horizontal = false;
        scrollRectScript.movementType = ScrollRect.MovementType.Elastic;
        scrollRectScript.scrollSensitivity = this.gameMaster.GetComponent<SettingsManager>().scrollSpeed;// normal is 1
        scrollRectScript.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.AutoHide;
    }
    #endregion
    #region DragAndDriopFunctions
    /// <summary>
    /// The pass game master.
    /// </summary>
    /// <param name="theGameMaster">The the game master.</param>
    public void PassGameMaster(GameMaster theGameMaster)
    {
        this.gameMaster = theGameMaster;
        isTapTap = this.gameMaster.GetComponent<SettingsManager>().isTapTap;
    }

    /// <summary>
    /// The awake.
    /// </summary>
    public void Awake()
    {
        numberOfSlots = this.StickerSlots.Count;
    }

    /// <summary>
    /// The start.
    /// </summary>
    public void Start()
    {
        BookNavigation.goStraightToTent = true;
    }

    /// <summary>
    /// The sticker clicked.
    /// </summary>
    /// <param name="buttonScript">The button script.</param>
    public void StickerClicked(DragAndDropSticker buttonScript)
    {
        if (lastClickedSticker != null)
        {
            if (lastClickedSticker != buttonScript)
            {
                if (buttonScript.isEnabled)
                {

                    ChangeToBlue(this.lastClickedSticker);
                    this.lastClickedSticker.isToggled = false;
                    this.lastClickedSticker = buttonScript;
                    ChangeToRed(buttonScript);
                    this.lastClickedSticker.isToggled = true;
                }
            }
            else
            {
                ChangeToBlue(buttonScript);
                this.lastClickedSticker.isToggled = false;
                this.lastClickedSticker = null;
            }
        }
        else
        {
            if (buttonScript.isEnabled)
            {
                this.lastClickedSticker = buttonScript;
                ChangeToRed(buttonScript);
                this.lastClickedSticker.isToggled = true;
            }
        }
        if (lastClickedSlot != null)
        {
            Stickers[lastClickedSlot.selected_ID].GetComponent<DragAndDropSticker>().isEnabled = true;
            ChangeToBlue(Stickers[lastClickedSlot.selected_ID]);
            SetSlotToDots(true);
            ShowSoloCheckButton(false, lastClickedSlot.gameObject);
            lastClickedSlot = null;
        }
    }

    /// <summary>
    /// The drag slot clicked.
    /// </summary>
    /// <param name="slotScript">The slot script.</param>
    public void DragSlotClicked(StickerSlot slotScript)
    {
        if (lastClickedSticker != null)
        {

            // clicked slot already has stickeer
            if (slotScript.selected_ID != -1)
            {
                // setting the hiden slot to unticked
                this.Stickers[slotScript.selected_ID].isEnabled = true;
                ChangeToBlue(Stickers[slotScript.selected_ID]);

                // puting the custom sticker into this slot
                slotScript.selected_ID = lastClickedSticker.ID;
                SetSlotToSticker(slotScript);

                // disable the sticker forever.
                ChangeToGray(this.lastClickedSticker);

            }
            else
            {
                if (this.gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                {
                    SetAllActiveCheckButtonsToPressed();
                    if (this.EnableMassCheck)
                    {
                        this.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                    }
                }


                slotScript.selected_ID = lastClickedSticker.ID;
                SetSlotToSticker(slotScript);

                // disable the sticker forever.
                ChangeToGray(this.lastClickedSticker);

                if (this.thereCanBeOnlyOne)
                {
                    this.lastClickedSticker.isEnabled = false;
                }

                this.lastClickedSticker = null;

                // ading one to the NumberOfActiveSlots
                // visible solo check button.
                ShowSoloCheckButton(true, slotScript.gameObject);
            }
            // no button selected
            lastClickedSticker = null;
        }
        else
        {
            // click on slot when slot is selected
            if (lastClickedSlot != null)
            {

                // DE-Selecting the last slot
                if (lastClickedSlot == slotScript)
                {
                    lastClickedSlot = null;
                }
                // if the slots are different
                else
                {
                    // first we empty the current slot.
                    if (slotScript.selected_ID != -1)
                    {
                        ChangeToBlue(Stickers[slotScript.selected_ID]);
                        this.NumberOfSlotsActive--;

                        if (this.EnableMassCheck)
                        {
                            if (numberOfSlots == 0)
                            {
                                this.gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                            }
                            else if (NumberOfSlotsActive == NumberOfSlotsChecked)
                            {
                                this.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                            }
                        }

                        // setting the hiden slot to unticked
                        Stickers[slotScript.selected_ID].isEnabled = true;
                        ChangeToBlue(Stickers[slotScript.selected_ID]);
                    }

                    // then we chnage the selected IDs
                    slotScript.selected_ID = lastClickedSlot.selected_ID;
                    // and we change the sloc
                    SetSlotToSticker(slotScript);
                    SetSlotToDots(true);
                    ShowSoloCheckButton(false, lastClickedSlot.gameObject);

                    ShowSoloCheckButton(true, slotScript.gameObject);
                    lastClickedSlot = null;
                }
            }
            else
            {
                //selecting the slot when no slot has been selected yet.
                if (slotScript.selected_ID != -1)
                {
                    this.lastClickedSlot = slotScript;
                    this.lastClickedSlot.backgroundImage.sprite = this.StickerSelected;
                }
            }
            lastClickedSticker = null;
        }
    }

    /// <summary>
    /// The set all active check buttons to pressed.
    /// </summary>
    public void SetAllActiveCheckButtonsToPressed()
    {
        for (int i = 0; i < (int)this.StickerSlots.Count; i++)
        {
            if (this.StickerSlots[i].selected_ID != -1)
            {
                this.StickerSlots[i].soloCheckButton.isSelected = true;
            }
        }
    }

    /// <summary>
    /// The show solo check button.
    /// </summary>
    /// <param name="show">The show.</param>
    /// <param name="slot">The slot.</param>
    public void ShowSoloCheckButton(bool show, GameObject slot)
    {
        var soloCheckButton = slot.GetComponent<StickerSlot>().soloCheckButton;

        if (show == true)
        {
            this.NumberOfSlotsActive++;

            soloCheckButton.ChangeToCheckBlue();

            if (NumberOfSlotsActive == 1)
            {
                if (!this.gameMaster.checkButton.GetComponent<MyUIToggle>().isActive)
                {
                    if (this.EnableMassCheck)
                    {
                        this.gameMaster.SwitchButtonState(UIButton.Check);
                    }
                }
            }
        }
        else
        {
            this.NumberOfSlotsActive--;
            soloCheckButton.ChangeToCheckGray();
            if (NumberOfSlotsActive == 0)
            {
                if (this.EnableMassCheck)
                {
                    this.gameMaster.SwitchButtonState(UIButton.Check);
                }
            }
        }
    }

    /// <summary>
    /// The solo check button pressed.
    /// </summary>
    /// <param name="isCheckOn">The is check on.</param>
    public void SoloCheckButtonPressed(bool isCheckOn)
    {
        if (isCheckOn)
        {
            this.NumberOfSlotsChecked++;
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                if (this.EnableMassCheck)
                {
                    this.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                }
            }

            ShoulWeCelebrateAfterSoloCheck();
        }
        else
        {
            this.NumberOfSlotsChecked--;
            if (this.EnableMassCheck)
            {
                this.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    /// <summary>
    /// The should we celebrate after solo check.
    /// </summary>
    private void ShoulWeCelebrateAfterSoloCheck()
    {
        bool shouldWeCelebrate = true;
        for (int i = 0; i < (int)this.StickerSlots.Count; i++)
        {
            if (!this.StickerSlots[i].IsSlotCorrect())
            {
                shouldWeCelebrate = false;
            }
            else
            {
                if (!this.StickerSlots[i].soloCheckButton.isSelected)
                {
                    shouldWeCelebrate = false;
                }
            }
        }
        if (shouldWeCelebrate)
        {
            Celebrate();
        }
    }

    /// <summary>
    /// The outside point clicked.
    /// </summary>
    public void OutsidePointClicked()
    {
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selected_ID != -1)
            {
                Stickers[lastClickedSlot.selected_ID].isEnabled = true;
                ChangeToBlue(Stickers[lastClickedSlot.selected_ID]);
            }


            SetSlotToDots(true);

            ShowSoloCheckButton(false, lastClickedSlot.gameObject);
            lastClickedSlot = null;

            if (NumberOfSlotsActive == 0)
            {
                if (this.EnableMassCheck)
                {
                    this.gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                }
            }
            else if (NumberOfSlotsActive == NumberOfSlotsChecked)
            {
                if (this.EnableMassCheck)
                {
                    this.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                }
            }

        }
        else
        {
            if (lastClickedSticker != null)
            {
                ChangeToBlue(lastClickedSticker);
                this.lastClickedSticker.isToggled = false;
                this.lastClickedSticker = null;
            }
        }
    }

    /// <summary>
    /// The check.
    /// </summary>
    /// <param name="checkToggled">The check toggled.</param>
    /// <param name="playSound">The play sound.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    public bool Check(bool checkToggled, bool playSound)
    {
        //remove slot highlights
        if (lastClickedSlot != null)
        {
            if (lastClickedSlot.selected_ID != -1)
            {
                //if there is a selected slot then deselect it.
                lastClickedSlot.backgroundImage.sprite = this.StickerBack;
                lastClickedSlot = null;
            }
        }
        int wrongCounter = 0;
        bool allSlotsFilled = true;
        if (checkToggled == true)
        {
            this.NumberOfSlotsChecked = NumberOfSlotsActive;
            for (int i = 0; i < this.StickerSlots.Count; i++)
            {
                if (StickerSlots[i].selected_ID != -1)
                {
                    if (!this.StickerSlots[i].IsSlotCorrect())
                    {
                        wrongCounter++;
                    }
                }
                else
                {
                    allSlotsFilled = false;
                }

                if (this.StickerSlots[i].selectedID != -1)
                {
                    this.StickerSlots[i].Check();
                }
            }
            if (CheckSubscription != null) { this.CheckSubscription(); }
            if (playSound)
            {
                if (wrongCounter == 0)
                {
                    this.PlaySound(true);

                    if (allSlotsFilled)
                    {
                        Celebrate();
                    }
                    return true;
                }
                else
                {
                    this.PlaySound(false);
                    return false;
                }
            }
            return false;
        }
        else
        {
            this.NumberOfSlotsChecked = 0;
            for (int i = 0; i < this.StickerSlots.Count; i++)
            {
                if (StickerSlots[i].selectedID != -1)
                {
                    this.StickerSlots[i].UnCheckSoloCheckButton();

                }

            }
            if (UncheckSubscription != null) { this.UncheckSubscription(); }
            return false;
        }
    }

    /// <summary>
    /// The show all.
    /// </summary>
    /// <param name="showAllPressed">The show all pressed.</param>
    public void ShowAll(bool showAllPressed)
    {
        if (lastClickedSlot != null && lastClickedSlot.selectedID != -1)
        {
            SetSlotToDots(false);
            lastClickedSlot = null;
        }

        if (lastClickedSticker != null)
        {
            lastClickedSticker = null;
        }
        if (showAllPressed)
        {
            for (int i = 0; i < this.StickerSlots.Count; i++)
            {
                this.StickerSlots[i].AllShowButtonPressed();
                this.StickerSlots[i].DissableSlot();
                StickerSlots[i].soloCheckButton.ChangeToCheckGray();
                if (StickerSlots[i].soloCheckCorrectButton != null)
                {
                    StickerSlots[i].soloCheckCorrectButton.SetActive(false);
                }
            }
            if (this.ShowAllSubscription != null) { this.ShowAllSubscription(); }
        }

        for (int i = 0; i < this.Stickers.Count; i++)
        {
            ChangeToGray(this.Stickers[i]);
        }
    }

    /// <summary>
    /// The re in state player selections.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < this.Stickers.Count; i++)
        {
            ChangeToBlue(this.Stickers[i]);
        }

        for (int i = 0; i < this.StickerSlots.Count; i++)
        {
            this.StickerSlots[i].RevertingTheSlot();

        }
        if (this.NumberOfSlotsActive > 0)
        {
            if (this.EnableMassCheck)
            {
                this.gameMaster.SwitchButtonState(UIButton.Check);
            }
        }

        if (this.HideAllSubscription != null) { this.HideAllSubscription(); }
    }

    /// <summary>
    /// The should check re activate.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// The play sound.
    /// </summary>
    /// <param name="playCorrectSound">The play correct sound.</param>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            this.gameMaster.audioSource.clip = this.Correct;
        }
        else
        {
            this.gameMaster.audioSource.clip = this.Wrong;
        }
        this.gameMaster.audioSource.Play();
    }

    /// <summary>
    /// The has show all.
    /// </summary>
    /// <returns>The <see cref="bool"/>.</returns>
    public bool hasShowAll()
    {
        return true;
    }

    /// <summary>
    /// The tasks to stop when scene unloads.
    /// </summary>
    public void TasksToStopWhenSceneUnloads()
    {
    }

    /// <summary>
    /// The change to red.
    /// </summary>
    /// <param name="sticker">The sticker.</param>
    public void ChangeToRed(DragAndDropSticker sticker)
    {
    }

    /// <summary>
    /// The change to blue.
    /// </summary>
    /// <param name="sticker">The sticker.</param>
    public void ChangeToBlue(DragAndDropSticker sticker)
    {
        sticker.backgroundImage.sprite = sticker.StickerSprite;

        sticker.GetComponent<DragAndDropSticker>().isEnabled = true;
        sticker.GetComponent<DragAndDropSticker>().isToggled = false;
        sticker.transform.GetComponent<Image>().raycastTarget = true;
        sticker.gameObject.SetActive(true);
    }

    /// <summary>
    /// The change to gray.
    /// </summary>
    /// <param name="sticker">The sticker.</param>
    public void ChangeToGray(DragAndDropSticker sticker)
    {
        if (thereCanBeOnlyOne)
        {
            sticker.gameObject.SetActive(false);

            sticker.backgroundImage.sprite = sticker.StickerSprite;

            sticker.GetComponent<DragAndDropSticker>().isEnabled = false;
            sticker.transform.GetComponent<Image>().raycastTarget = false;
        }
        else
        {
            ChangeToBlue(sticker);
            sticker.GetComponent<DragAndDropSticker>().isEnabled = true;
        }
    }

    /// <summary>
    /// The return module type.
    /// </summary>
    /// <returns>The <see cref="Modules"/>.</returns>
    public Modules ReturnModuleType()
    {
        return Modules.DragAndDrop;
    }

    /// <summary>
    /// The dragged slot released.
    /// </summary>
    /// <param name="draggedStickerSlot">The dragged sticker slot.</param>
    public void DraggedSlotReleased(StickerSlot draggedStickerSlot)
    {
        // if the mouse is over another slot we need to dissable this slot and mark it empty in the amounts.
        if (slotUnderDraggingMouse)
        {
            if (lastClickedSlot == slotUnderDraggingMouse)
            {
                lastClickedSlot.stickerImage.sprite = this.Stickers[lastClickedSlot.selected_ID].stickerImage.sprite;
            }

            DragSlotClicked(this.slotUnderDraggingMouse);
            // that's the end of that...

        }
        else
        {
            // the stickersprites go bac in the base sudoku (inparticular the non-available stickers), number of slots decreses, 

            ChangeToBlue(Stickers[draggedStickerSlot.selected_ID]);
            draggedStickerSlot.selected_ID = -1;
            this.NumberOfSlotsActive--;

            draggedStickerSlot.soloCheckButton.ChangeToCheckGray();
            lastClickedSlot = null;
        }
    }

    /// <summary>
    /// The set slot to sticker.
    /// </summary>
    /// <param name="slotScript">The slot script.</param>
    private void SetSlotToSticker(StickerSlot slotScript)
    {
        slotScript.stickerImage.sprite = Stickers[slotScript.selected_ID].stickerImage.sprite;
        slotScript.stickerImage.color = Color.white;


        slotScript.backgroundImage.sprite = this.StickerBack;
        slotScript.backgroundImage.type = Image.Type.Simple;

        if (slotScript.hasPlaceHolderImage)
        {
            slotScript.placeHolderImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The set slot to dots.
    /// </summary>
    private void SetSlotToDots(bool SetSelectedIDToMinusOne)
    {
        lastClickedSlot.stickerImage.sprite = null;
        lastClickedSlot.stickerImage.color = Color.clear;
        lastClickedSlot.backgroundImage.sprite = this.DotsOnly;

        if (stickersAreRectangle)
        {
            lastClickedSlot.backgroundImage.type = Image.Type.Sliced;
        }

        if (lastClickedSlot.hasPlaceHolderImage)
        {
            lastClickedSlot.placeHolderImage.gameObject.SetActive(true);
        }

        if (SetSelectedIDToMinusOne)
        {
            lastClickedSlot.selected_ID = -1;
        }
    }
    #endregion
    #region CelebrationFunctioality
    /// <summary>
    /// The have we celebrated.
    /// </summary>
    private bool haveWeCelebrated;

    /// <summary>
    /// The celebrate.
    /// </summary>
    public void Celebrate()
    {
        if (this.haveWeCelebrated)
        {
            return;
        }
        this.haveWeCelebrated = true;
        StartCelebration();
    }

    /// <summary>
    /// The start celebration.
    /// </summary>
    public void StartCelebration()
    {
        TaskCelebrationManager confetti = this.GetComponent<TaskCelebrationManager>();
        if (confetti != null)
        {
            confetti.StartCelebration();
        }
    }
    #endregion
}
