/*
 * Runs an exercise in which the player ticks slots in a list of sentence entries, each held in a
 * TickMultipleSentencesComponent. It also drives the GameMaster's shared check button, deciding
 * from each entry's active and selected state whether that button is on, off, toggled or
 * untoggled. Check marks or unmarks every active entry, runs that entry's SoloCheck, and plays the
 * Correct or Wrong clip on the GameMaster's audio source. ShowAll overlays the right answers and
 * locks the slots, and ReInstatePlayerSelections puts back what the player had before.
 * PassGameMaster must run before any method that uses gameMaster.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TickMultipleSentenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public Sprite BackgroundImage;
    /// <summary>
    /// One item per sentence entry. Every method walks this list by index, and ButtonPressed reads
    /// isClicked with the same indexes, so isClicked needs at least as many items.
    /// </summary>
    public List<TickMultipleSentencesComponent> TickMultipleSentencesComponents = new List<TickMultipleSentencesComponent>();
    public List<Boolean> isClicked = new List<bool>();
    /// <summary>
    /// Stays true while no isClicked item is set. ButtonPressed uses it so that SwitchButtonState
    /// is called only when the clicked count crosses between zero and non-zero.
    /// </summary>
    public bool noClicks = true;

    public int gapValue;
    public FourStateTickButtonScr fourStateTickButtonScr;
    public AudioSource audioSource;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    public AudioClip Correct;
    public AudioClip Wrong;
    private IEnumerator PlayingAudioCoroutine;


    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void Start()
    {
        // goStraightToTent is static, so setting it here changes the value for every reader of
        // BookNavigation.
        BookNavigation.goStraightToTent = true;
    }

    /// <summary>
    /// Leaves the check button enabled but untoggled. TurnOnButton is called only when isActive is
    /// false.
    /// </summary>
    public void SetActiveAndUntoggleTheCheckButton()
    {
        if (gameMaster.checkButton.GetComponent<MyUIToggle>().isActive == false)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }
        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
    }

    /// <summary>
    /// Counts the entries with an active slot, and how many of those have their solo check button
    /// selected. With none active the button is turned off. Otherwise it is turned on, and toggled
    /// only when every active entry is checked: 3 active and 3 checked gives toggled, 3 active and
    /// 2 checked gives untoggled.
    /// </summary>
    public void ShouldWeDisabletheCheckButton()
    {
        int numberOfActiveEntries = 0;
        int numberOfCheckedEntries = 0;

        for (int i = 0; i < TickMultipleSentencesComponents.Count; i++)
        {
            if (TickMultipleSentencesComponents[i].atleastOnSlotIsActive)
            {
                numberOfActiveEntries++;
                if (TickMultipleSentencesComponents[i].soloCheckButton.isSelected)
                {
                    numberOfCheckedEntries++;
                }
            }
        }
        if (numberOfActiveEntries == 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
        }
        else
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            if (numberOfActiveEntries == numberOfCheckedEntries)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    /// <summary>
    /// Counts isCheckSetActive and isChecked independently over all entries. If the counts are
    /// equal and above zero, the button is toggled. If both are zero, it is untoggled and turned
    /// off. If they differ, it is turned on when any entry is active (its toggle state is
    /// untouched), or only untoggled when none is. Example: 2 active and 2 checked gives toggled; 0
    /// active and 1 checked gives untoggled, with the enabled state left as it was.
    /// </summary>
    public void CompareCheckedAgainstActive()
    {
        int numberOfActiveEntries = 0;
        int numberOfStillToBeChecked = 0;

        for (int i = 0; i < TickMultipleSentencesComponents.Count; i++)
        {
            if (TickMultipleSentencesComponents[i].isCheckSetActive)
            {
                numberOfActiveEntries++;
            }
            if (TickMultipleSentencesComponents[i].isChecked)
            {
                numberOfStillToBeChecked++;
            }

        }
        if (numberOfStillToBeChecked == numberOfActiveEntries)
        {
            if (numberOfActiveEntries > 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                return;               
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
                return;
            }
        }
        else
        {
            if (numberOfActiveEntries > 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                return;
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                return;
            }
        }
    }

    /// <summary>
    /// Flips the pressed entry's flag, then recounts all set flags. Example: pressing 0 gives a
    /// count of 1, so noClicks becomes false and SwitchButtonState runs. Pressing 1 gives 2, so
    /// nothing is called. Pressing both again gives 0, so noClicks is true again and
    /// SwitchButtonState runs a second time.
    /// </summary>
    public void ButtonPressed(int id)
    {
        int countButtonTrueStates = 0;
        isClicked[id] = !isClicked[id];

        for (int i = 0; i < TickMultipleSentencesComponents.Count; i++)
        {
            if (isClicked[i])
                countButtonTrueStates++;
        }

        if (noClicks && countButtonTrueStates > 0)
        {
            noClicks = false;
            gameMaster.SwitchButtonState(UIButton.Check);
        }
        if (!noClicks && countButtonTrueStates == 0)
        {
            noClicks = true;
            gameMaster.SwitchButtonState(UIButton.Check);
        }
    }

    /// <summary>
    /// When toggled, it selects and checks every entry with an active slot, counting the entries
    /// whose SoloCheck fails. It returns true only with zero failures, which includes the case
    /// where no entry is active. Example: 4 active with 1 failing gives false and the Wrong clip.
    /// When untoggled, it deselects and rechecks the same entries and always returns false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        if (checkToggled)
        {
            int countErrors = 0;
            for (int i = 0; i < TickMultipleSentencesComponents.Count; i++)
            {
                if (TickMultipleSentencesComponents[i].atleastOnSlotIsActive)
                {
                    TickMultipleSentencesComponents[i].soloCheckButton.isSelected = true;
                    if (!TickMultipleSentencesComponents[i].SoloCheck(false))
                    {
                        countErrors++;
                    }
                }
            }
            if (playSound)
            {
                if (countErrors == 0)
                {
                    PlaySound(true);
                }
                else
                {
                    PlaySound(false);
                }
            }
            if (countErrors > 0)
            {
                return false;
            }
            return true;
        }
        else
        {
            for (int i = 0; i < TickMultipleSentencesComponents.Count; i++)
            {
                if (TickMultipleSentencesComponents[i].atleastOnSlotIsActive)
                {
                    TickMultipleSentencesComponents[i].soloCheckButton.isSelected = false;
                    TickMultipleSentencesComponents[i].SoloCheck(false);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Acts on every entry, active or not. Each slot whose index appears in IndexesOfCorrectAnswers
    /// is set to correct, and every other slot is set to default.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        for(int i = 0; i < TickMultipleSentencesComponents.Count; i++)
        {
            for(int j = 0; j < TickMultipleSentencesComponents[i].ListOfButtonScr.Count; j++)
            {
                if(TickMultipleSentencesComponents[i].IndexesOfCorrectAnswers.IndexOf(j) != -1) // IndexOf returns -1 if not present in the List.
                {
                    TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToCorrect(true);
                }
                else
                {
                    TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToDefault(true);
                }
                // With raycastTarget off, the slot stops receiving clicks until
                // ReInstatePlayerSelections turns it back on.
                TickMultipleSentencesComponents[i].ListOfButtonScr[j].GetComponent<Image>().raycastTarget = false;
            }
            TickMultipleSentencesComponents[i].soloCheckButton.ChangeToCheckGray();
            TickMultipleSentencesComponents[i].ShowCorrectButton.isSelected = false;
            TickMultipleSentencesComponents[i].ShowCorrectButton.SetButtonColorToBlue();
            // Hides the show-correct button after resetting it to unselected and blue.
            TickMultipleSentencesComponents[i].ShowCorrectButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Undoes ShowAll, with three cases. For an active entry that was checked, its slots are reset
    /// and SoloCheck runs again. For an active entry that was not checked, each slot is made
    /// clickable and set from isButtonSelected, passing false to SetToDefault for selected slots
    /// and true for the rest. For an inactive entry, every slot goes to default and is made
    /// clickable.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for(int i = 0;i < TickMultipleSentencesComponents.Count; i++)
        {
            if (TickMultipleSentencesComponents[i].atleastOnSlotIsActive)
            {
                if (TickMultipleSentencesComponents[i].soloCheckButton.isSelected)
                {
                    for(int j = 0; j < TickMultipleSentencesComponents[i].ListOfButtonScr.Count; j++)
                    {
                        TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToDefault(true);
                    }
                    TickMultipleSentencesComponents[i].SoloCheck(false);
                    TickMultipleSentencesComponents[i].ShowCorrectButton.SetButtonColorToBlue();
                    // Makes the show-correct button clickable again.
                    TickMultipleSentencesComponents[i].ShowCorrectButton.GetComponent<Image>().raycastTarget = true;
                }
                else
                {
                    for(int j = 0;j < TickMultipleSentencesComponents[i].ListOfButtonScr.Count; j++)
                    {
                        TickMultipleSentencesComponents[i].soloCheckButton.EnableSmallButton();
                        TickMultipleSentencesComponents[i].ListOfButtonScr[j].GetComponent<Image>().raycastTarget = true;
                        if (TickMultipleSentencesComponents[i].isButtonSelected[j])
                        {
                            TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToDefault(false);
                        }
                        else
                        {
                            TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToDefault(true);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < TickMultipleSentencesComponents[i].ListOfButtonScr.Count; j++)
                {
                    TickMultipleSentencesComponents[i].ListOfButtonScr[j].SetToDefault(true);
                    TickMultipleSentencesComponents[i].ListOfButtonScr[j].GetComponent<Image>().raycastTarget = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns true as soon as one entry has an active slot; an empty list gives false.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        for(int i = 0; i < TickMultipleSentencesComponents.Count; i++)
        {
            if (TickMultipleSentencesComponents[i].atleastOnSlotIsActive)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets the clip on the GameMaster's audio source, not on this module's audioSource field, and
    /// Play then starts that clip on the shared source.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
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

    public Modules ReturnModuleType()
    {
        return Modules.TickMultipleSentences;
    }

    public void StartCelebration()
    {
        
    }
}
