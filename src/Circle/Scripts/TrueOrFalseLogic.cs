/*
 * Marks a set of true-or-false items and keeps GameMaster's check toggle in step with them. An
 * item counts as answered when its lastSelectedButton is not null. Check marks answered items with
 * MassCheck, counts the wrong ones and plays a clip, and unchecking restores the player's choices.
 * ShowAll reveals every answer and locks the slots, and ReInstatePlayerSelections reverts that
 * reveal. Call PassGameMaster before Check, ReEvaluateTheStateOfTheUICheckButton,
 * ReInstatePlayerSelections or PlaySound, because they reach the check button or audio through
 * gameMaster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TrueOrFalseLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;
    public Sprite BackgroundImage;

    public List<TrueOrFalseComponent> trueOrFalseComponents = new List<TrueOrFalseComponent>();
    public int numberOfButtonsPressed = 0;
    public string mytextArea = "";
    public SmallCheckButton smallCheckButton;
    public string introText;
    public Sprite image;
    public int gapValue;


    //audio
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    IEnumerator PlayingAudioCoroutine;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        this.gameMaster = theGameMaster;
    }

    /// <summary>
    /// Counts the answered items and, among them, those whose soloCheckButton.isSelected is set,
    /// then drives the main check toggle. With no answers the toggle is turned off, and an inactive
    /// toggle is only turned on. Otherwise it is silently untoggled when some answered item is not
    /// selected, and silently toggled when all are. Example: 3 answered, 2 selected and an active
    /// toggle gives an untoggle.
    /// </summary>
    public void ReEvaluateTheStateOfTheUICheckButton()
    {
            int buttonPressedCounter = 0;
            // This local hides the field of the same name, so the public field is not updated
            // here.
            int numberOfButtonsPressed = 0;
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                if (trueOrFalseComponents[i].lastSelectedButton != null)
                {
                    numberOfButtonsPressed++;
                    if (trueOrFalseComponents[i].soloCheckButton.isSelected == true)
                        buttonPressedCounter++;
                }
            }

            if (numberOfButtonsPressed == 0)
            {
                //we should switch off the check button, by talking to the progress bar
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
            else
            {
                if (!gameMaster.checkButton.GetComponent<MyUIToggle>().isActive)
                    gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                else if (numberOfButtonsPressed > buttonPressedCounter)
                {
                    if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                }
                //all buttons have been selected
                else
                {
                    if (!gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
                        gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                }
            }
    }

    /// <summary>
    /// With checkToggled, counts the answered items whose MassCheck fails and skips unanswered
    /// ones, so a page with no answers returns true. Without it, every item is re-enabled and
    /// answered ones get their selection back. errorCounter stays 0 in that case, so unchecking
    /// always returns true.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        int errorCounter = 0;
        if (checkToggled)
        {
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                // The null test comes first, so MassCheck runs only for answered items.
                if ((trueOrFalseComponents[i].lastSelectedButton != null) && !trueOrFalseComponents[i].MassCheck())
                {
                    errorCounter++;
                    // A wrong item gets its soloCheckButton marked as selected and its ShowCorrect
                    // button reset to blue and unselected.
                    trueOrFalseComponents[i].soloCheckButton.isSelected = true;
                    if (trueOrFalseComponents[i].ShowCorrect != null)
                    {
                        trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
                        trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                        if (trueOrFalseComponents[i].soloCheckButton.GetComponent<ShowAndHide>())
                        {
                            trueOrFalseComponents[i].soloCheckButton.GetComponent<ShowAndHide>().Hide();
                        }
                    }
                }
            }

            // The Correct clip plays only when no answered item failed.
            if (playSound)
            {
                if (errorCounter == 0)
                {
                    PlaySound(true);
                }
                else
                {
                    PlaySound(false);
                }
            }
        }
        //if unchecked
        else
        {
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {

                // This is the counterpart of DissableAllSlots in ShowAll, and it runs for every
                // item, answered or not.
                trueOrFalseComponents[i].EnableAllSlots();

                if (trueOrFalseComponents[i].lastSelectedButton != null)
                {
                    // Gives the chosen answer back its selected look, clears the small check
                    // marker, and resets and hides ShowCorrect.
                    trueOrFalseComponents[i].lastSelectedButton.GetComponent<FourStateTrueOrFalseButton>().SetToSelected();
                    trueOrFalseComponents[i].soloCheckButton.ChangeToCheckBlue();
                    trueOrFalseComponents[i].soloCheckButton.isSelected = false;
                    if (trueOrFalseComponents[i].ShowCorrect != null)
                    {
                        trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(false);
                        trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
                        trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                        if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>())
                        {
                            trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Hide();
                        }
                    }
                }
            }
        }
        return errorCounter == 0;
    }

    /// <summary>
    /// Only a true flag does anything. Each item shows only its correct answer and has its slots
    /// and small check button disabled. Its ShowCorrect is shown through ShowAndHide, then its
    /// GameObject is deactivated.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        if (showAllPressed)
        {
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                trueOrFalseComponents[i].ShowCorrectOnly();
                trueOrFalseComponents[i].DissableAllSlots();
                trueOrFalseComponents[i].soloCheckButton.DisableSmallButton();
                if (trueOrFalseComponents[i].ShowCorrect)
                {
                    if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>())
                    {
                        trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Show();
                    }
                    trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(false);
                }
            }
        }
    }

    public void ReInstatePlayerSelections()
    {
        // The toggle state is read before the loop, and it decides at the end whether checking is
        // applied again.
        bool checkWasActive = false;
        if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
            checkWasActive = true;
        
        for (int i = 0; i < trueOrFalseComponents.Count; i++)
        {
            // Each item leaves the show-all state and hides ShowCorrect's ShowAndHide. If
            // ShowCorrect was selected, that button comes back active, unselected and blue.
            trueOrFalseComponents[i].RevertFromMassShowAll();
            if (trueOrFalseComponents[i].ShowCorrect)
            {
                if (trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>())
                {
                    trueOrFalseComponents[i].ShowCorrect.GetComponent<ShowAndHide>().Hide();
                }
            }            
            if (trueOrFalseComponents[i].ShowCorrect && (trueOrFalseComponents[i].ShowCorrect.isSelected))
            {
                trueOrFalseComponents[i].ShowCorrect.gameObject.SetActive(true);
                trueOrFalseComponents[i].ShowCorrect.isSelected = false;
                trueOrFalseComponents[i].ShowCorrect.SetButtonColorToBlue();
            }
        }

        if (checkWasActive)
        {
            //this loop is here so that the check repeats, cause it was just ticked off also                
            for (int i = 0; i < trueOrFalseComponents.Count; i++)
            {
                trueOrFalseComponents[i].MassCheck();
            }

            // After the items are marked again, the toggle state is worked out afresh from the
            // current answers and selections.
            ReEvaluateTheStateOfTheUICheckButton();
        }
    }

    /// <summary>
    /// Returns true as soon as at least one item has a lastSelectedButton.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        int buttonClickCounter = 0;

        for (int i = 0; i < trueOrFalseComponents.Count; i++)
        {
            if(trueOrFalseComponents[i].lastSelectedButton != null)
                buttonClickCounter++;
        }

        if (buttonClickCounter == 0)
            return false;
        return true;
    }

    /// <summary>
    /// Plays through gameMaster.audioSource by swapping its clip, not through this component's
    /// audioSource field.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
            gameMaster.audioSource.clip = Correct;
        else
            gameMaster.audioSource.clip = Wrong;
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
        return Modules.Circle;
    }

    public void StartCelebration()
    {
    }
}
