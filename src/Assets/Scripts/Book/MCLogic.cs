/*
 * Runs a multiple-choice exercise page by coordinating a list of per-question
 * MultipleChoiceComponent objects with the shared check button and audio source held by the
 * GameMaster. PassGameMaster must run before anything that touches gameMaster. New answers come in
 * through ChangeInSelectedButtons and per-question checks through ChangeInSoloCheck, which
 * together keep the active and checked counts. Those counts decide whether the global check button
 * shows as toggled. Check, ShowAll and ReInstatePlayerSelections apply or restore states across
 * every component, and a fully correct set of answers triggers a celebration that runs once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[RequireComponent(typeof(AudioSource))]
public class MultipleChoiceLogic : MonoBehaviour, IInteractiveModuleLogic
{

    public GameMaster gameMaster;
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;
    public Sprite BackgroundImage;

    /// <summary>
    /// Number of answered questions. ReInstatePlayerSelections rebuilds it from scratch, while
    /// ChangeInSelectedButtons only ever adds to it.
    /// </summary>
    public int numberOfActiveEntries;
    /// <summary>
    /// Number of questions whose own check button is selected, recounted from the components by
    /// ChangeInSoloCheck and ReInstatePlayerSelections.
    /// </summary>
    public int numberOfCheckedEntries;
    public string introText;
    public Sprite image;
    public List<string> SentencesList = new List<string>();
    public int gapValue;
    public List<MultipleChoiceComponent> MultipleChoiceComponents = new List<MultipleChoiceComponent>();
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;
    public System.Collections.IEnumerator PlayingAudioCoroutine;
    public bool allowMultipleAnswers;
    public HideShowAndMoveComponents hideShowAndMoveComponents;


    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void Start()
    {
        // Sets the shared static flag on BookNavigation each time this component starts.
        BookNavigation.goStraightToTent = true;
    }

    /// <summary>
    /// Keeps Celebrate to one run for each instance of this component, since nothing here resets
    /// it.
    /// </summary>
    bool haveWeCelebrated = false;
    /// <summary>
    /// When toggled on, every answered question is locked, graded and has its own check button
    /// marked selected, and any unanswered question clears celebrateNow. For example, 3 questions
    /// with 2 correct and 1 blank play the correct sound but don't celebrate. When toggled off,
    /// slots are re-enabled and answered questions are unchecked. The result is always false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        if (checkToggled)
        {
            int countError = 0;

            bool celebrateNow = true;


            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                if (MultipleChoiceComponents[i].oneOptionSelected)
                {
                    MultipleChoiceComponents[i].DissableAllSlots();
                    if (!MultipleChoiceComponents[i].SoloCheck(false))
                    {
                        countError++;
                    }
                    MultipleChoiceComponents[i].soloCheckButton.isSelected = true;
                }
                else
                {
                    celebrateNow = false;
                }
            }
            if (playSound)
            {
                if (countError == 0)
                {
                    PlaySound(true);
                    if (celebrateNow==true)
                    {
                        Celebrate();
                    }
                }
                else
                {
                    PlaySound(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                MultipleChoiceComponents[i].EnableAllSlots();
                if (MultipleChoiceComponents[i].oneOptionSelected)
                {
                    MultipleChoiceComponents[i].UnCheck();
                    MultipleChoiceComponents[i].soloCheckButton.isSelected = false;
                }
            }
        }
        // Recounts the checked entries so that the global button's toggle state matches what the
        // loop just set.
        ChangeInSoloCheck();
        return false;
    }

    /// <summary>
    /// Expands a collapsed panel on any call, pressed or not. Only when pressed does it show the
    /// correct answers and disable or hide the answer, solo-check and show-correct controls.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        if(hideShowAndMoveComponents != null)
        {
            if (hideShowAndMoveComponents.isVisible == false)
            {
                hideShowAndMoveComponents.CompressExpand();
            }
        }

        if (showAllPressed)
        {
            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                MultipleChoiceComponents[i].ShowCorrectOnly();
                MultipleChoiceComponents[i].DissableAllSlots();
                MultipleChoiceComponents[i].soloCheckButton.DisableSmallButton();
                if (MultipleChoiceComponents[i].ShowCorrectButton != null)
                    MultipleChoiceComponents[i].ShowCorrectButton.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Rebuilds the view and both counters from each component's stored state. Checked questions
    /// are graded again and may re-show their correct answer, answered but unchecked ones get their
    /// selections and check button back, and unanswered ones are reopened.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        numberOfActiveEntries = 0;
        numberOfCheckedEntries = 0;
        for (int i = 0; i < MultipleChoiceComponents.Count; i++)
        {
            MultipleChoiceComponents[i].DisplayBlueAndClearClickedSlots();
            if (MultipleChoiceComponents[i].oneOptionSelected)
            {
                {
                    numberOfActiveEntries++;

                    if (MultipleChoiceComponents[i].soloCheckButton.isSelected)
                    {
                        numberOfCheckedEntries++;
                        MultipleChoiceComponents[i].SoloCheck(false);

                        if (MultipleChoiceComponents[i].ShowCorrectButton != null && MultipleChoiceComponents[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().isSelected)
                        {
                            MultipleChoiceComponents[i].ShowCorrectOnly();
                            MultipleChoiceComponents[i].ShowCorrectButton.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
                        }
                    }
                    else
                    {
                        MultipleChoiceComponents[i].ActivateTheSelectedButtons();                       
                        MultipleChoiceComponents[i].soloCheckButton.EnableSmallButton();
                    }
                }
            }
            else
            {
                MultipleChoiceComponents[i].EnableAllSlots();
            }
        }
        // With no answered questions, the global button is left as it was. Otherwise it is turned
        // on and silently toggled only when every answered question is checked, for example 3
        // answered and 3 checked.
        if (numberOfActiveEntries != 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            if( numberOfCheckedEntries == numberOfActiveEntries)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// Plays through the GameMaster's shared audio source rather than the AudioSource this
    /// component requires, so PassGameMaster must have run first.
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
        
        return Modules.Circle;
    }


    /// <summary>
    /// Called once for each new answer. Every call adds one to the active count and silently drops
    /// the global toggle, and the button is turned on when the count reaches 1.
    /// </summary>
    public void ChangeInSelectedButtons()
    {
        numberOfActiveEntries++;
        if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
        if (numberOfActiveEntries == 1)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }
    }

    /// <summary>
    /// With 3 active entries: 3 checked silently toggles the global button, 2 checked silently
    /// untoggles it, and 1 or 0 checked leaves it as it was.
    /// </summary>
    public void ChangeInSoloCheck()
    {
        numberOfCheckedEntries = 0;
        for (int i = 0; i < MultipleChoiceComponents.Count; i++)
        {
            if (MultipleChoiceComponents[i].soloCheckButton.isSelected)
                numberOfCheckedEntries++;
        }
        if (numberOfCheckedEntries == numberOfActiveEntries)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }
        else
        {
            if (numberOfCheckedEntries + 1 == numberOfActiveEntries)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }


    /// <summary>
    /// Celebrates only when the checked count equals the total number of questions and every
    /// answered question passes its own check again.
    /// </summary>
    public void AreAllTheSoloChecksGreen()
    {
        int countError = 0;
        bool areTheEntriesOn = true;
        if (numberOfCheckedEntries == MultipleChoiceComponents.Count)
        {
            for (int i = 0; i < MultipleChoiceComponents.Count; i++)
            {
                
                if (MultipleChoiceComponents[i].oneOptionSelected && !MultipleChoiceComponents[i].SoloCheck(false))
                {
                    countError++;
                }
            }
        }
        else
        {
            areTheEntriesOn = false;
        }
        if (areTheEntriesOn && countError == 0)
        {
            Celebrate();
        }
    }

    public void StopSoundCoroutines()
    {
        if (PlayingAudioCoroutine != null)
        {
            StopCoroutine(PlayingAudioCoroutine);
        }
    }

    /// <summary>
    /// After the first call, later calls return at once, so repeated correct checks don't restart
    /// the celebration.
    /// </summary>
    public void Celebrate()
    {
        if (haveWeCelebrated)
        {
            return;
        }
        haveWeCelebrated = true;
        StartCelebration();
    }

    /// <summary>
    /// Does nothing when no TaskCelebrationManager sits on this GameObject.
    /// </summary>
    public void StartCelebration()
    {
        TaskCelebrationManager theTaskCelebrationManager = GetComponent<TaskCelebrationManager>();
        if(theTaskCelebrationManager != null)
        {
            theTaskCelebrationManager.StartCelebration();
        }
    }


}
