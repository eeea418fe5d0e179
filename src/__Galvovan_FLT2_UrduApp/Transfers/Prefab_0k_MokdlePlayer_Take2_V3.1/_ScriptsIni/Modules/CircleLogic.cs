/*
 * Drives a circling task made of CircleComponent entries, each with clickable slots and a small
 * per-entry check button. SlotInteraction recounts how many entries have clicked slots and how
 * many of those are checked, then uses the two counts to enable, disable, toggle or untoggle the
 * GameMaster's check button. SoloCheckButtonInteraction adjusts the same counts one press at a
 * time. Check and ShowAll act on every entry at once, play the Correct or Wrong clip and fire the
 * Mass and ShowAll subscriptions so other listeners can follow. Celebration runs at most once per
 * instance through the haveWeCelebrated flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[RequireComponent(typeof(AudioSource))]
public class CircleLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<string> SentencesList =new List<string>(); 

    /// <summary>
    /// The caller fills this list, and DeleteOldEntries destroys each listed entry's GameObject and
    /// empties it.
    /// </summary>
    public List<CircleComponent> circleComponents = new List<CircleComponent>();

    /// <summary>
    /// These optional listeners are invoked by ShowAll, ReInstatePlayerSelections, Check when
    /// checked and Check when unchecked, in that order, and each is tested for null before the
    /// call.
    /// </summary>
    public Action ShowAllSubscription;
    public Action HideAllSubscription;
    public Action MassChecklSubscription;
    public Action MassUncheckSubscription;

    public  GameMaster gameMaster;
    public GameObject content_Container;
    public List<GameObject> entryContainers;
    public GameObject imageHolder;
    /// <summary>
    /// This counts the entries with at least one clicked slot and is recomputed by SlotInteraction;
    /// NumberOfSlotsChecked counts how many of those have their solo check button selected, and
    /// Check sets it to this value or to zero.
    /// </summary>
    public int NumberOfSlotsActive;
    public int NumberOfSlotsChecked;
    private IEnumerator PlayingAudioCoroutine;

    public Sprite image;


    public int gapValue;

    private AudioSource audioSource;
    public AudioClip Correct;

    public AudioClip Wrong;
    /// <summary>
    /// This flag guards Celebrate so the celebration starts only once, and nothing in this class
    /// resets it.
    /// </summary>
    private bool haveWeCelebrated = false;



    public void Awake()
    {
        // The source is cached once for PlaySound, and RequireComponent guarantees that an
        // AudioSource exists on this GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    public void Start()
    {
        BookNavigation.goStraightToTent = true;
    }

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void DeleteOldEntries()
    {
        for(int i = 0; i < circleComponents.Count; i++)
        {
            // DestroyImmediate removes each object in the same frame, so the list can be cleared
            // and rebuilt straight away without old entries lingering until the end of the frame.
            DestroyImmediate(circleComponents[i].gameObject);
        }
        circleComponents.Clear();
    }

    public void SlotInteraction()
    {
        // Both counts restart from zero on every call, so the method can run after any slot change
        // without drift. For example, three entries with clicks, two of them checked, give Active
        // 3 and Checked 2, which turns the check button on but leaves it untoggled.
        NumberOfSlotsActive = 0;
        NumberOfSlotsChecked = 0;
      for(int i = 0; i < circleComponents.Count; i++)
        {
            if(circleComponents[i].numberOfClickedSlots > 0)
            {
                NumberOfSlotsActive++;
                if (circleComponents[i].soloCheckButton.isSelected)
                {
                    NumberOfSlotsChecked++;
                }
               
            }
        }

        if(gameMaster != null)
        {
            if (NumberOfSlotsActive > 0)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
                if(NumberOfSlotsChecked == NumberOfSlotsActive)
                {
                    // When every active entry is checked the shared check button shows as toggled;
                    // otherwise it shows as untoggled.
                    gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                }
                else
                {
                    gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
                }
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            }
        }
                
    }

    public void SoloCheckButtonInteraction(bool isSelected)
    {
        // The counts move by one here instead of being recounted, so they stay right only if each
        // press is reported exactly once.
        if (isSelected)
        {
            NumberOfSlotsChecked++;
            if(NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                if (gameMaster != null)
                {
                    gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
                }
            }

           // areAnswersAllCorrect becomes true when a checked entry has any slot whose selection
           // differs from isCorrect, and areAnswerSelectedCorrect becomes true when an unchecked
           // entry holds any correct slot. Celebration needs both to stay false. For example, one
           // checked entry whose slots all match plus one unchecked entry with no correct slots
           // leaves both flags false and celebrates.
           bool areAnswersAllCorrect = false;
            bool areAnswerSelectedCorrect = false;
            for (int i = 0; i < circleComponents.Count; i++)
            {
                if(circleComponents[i].soloCheckButton.isSelected)
                {
                    //Check if Correct
                    for(int c = 0; c < circleComponents[i].Slots.Count; c++)
                    {
                        if (circleComponents[i].Slots[c].isCorrect != circleComponents[i].Slots[c].isSelected)
                        {
                            areAnswersAllCorrect = true;
                            break;
                        }
                    }
                }
                else
                {
                    //Is it supposed to be selected
                    for (int c = 0; c < circleComponents[i].Slots.Count; c++)
                    {
                        if (circleComponents[i].Slots[c].isCorrect)
                        {
                            areAnswerSelectedCorrect = true;

                        }
                    }

                }

            }
            if (!areAnswersAllCorrect)
            {
                if(!areAnswerSelectedCorrect)
                {
                    if (!haveWeCelebrated)
                    {
                        Celebrate();
                    }
                }
            }
        }
        else
        {
            // Unchecking any entry means not all are checked any more, so the shared button is
            // untoggled without comparing counts.
            NumberOfSlotsChecked--;
            if (gameMaster != null)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    /// <summary>
    /// The method returns false in both branches. With checkToggled set, every entry with clicks is
    /// graded and marked checked, while entries without clicks are only inspected for correct slots
    /// left unselected.
    /// </summary>
    public bool Check(bool checkToggled,bool playSound)
    {
        bool isCorrectSlotUnSelected = false;
        int numberOfIncorrectAnswers = 0;
        if (checkToggled)
        {   
            for (int i = 0; i < circleComponents.Count; i++)
            {
                                
                if(circleComponents[i].numberOfClickedSlots > 0)
                {
                    if (!circleComponents[i].Check()){
                        numberOfIncorrectAnswers++;
                    }
                    circleComponents[i].soloCheckButton.isSelected = true;
                } 
                else
                {
                   
                    for(int c = 0; c < circleComponents[i].Slots.Count; c++)
                    {
                        if (circleComponents[i].Slots[c].isCorrect)
                        {
                           
                            isCorrectSlotUnSelected = true;
                           
                        } 
                    }
                   
                }
            }
            // Sound and celebration happen only when playSound is set. Any wrongly graded entry
            // plays Wrong, and zero wrong entries play Correct but celebrate only if no untouched
            // entry holds a correct slot. For example, two entries graded right plus a third
            // untouched entry with a correct slot play Correct without a celebration.
            if (playSound)
            {

                if (numberOfIncorrectAnswers == 0)
                {
                    PlaySound(true);
                    if (!isCorrectSlotUnSelected)
                    {
                        Celebrate();
                    }
                } 
                else
                {
                    PlaySound(false);
                }
            }

            // Every active entry is now checked, which keeps the counts consistent for later
            // SoloCheckButtonInteraction calls.
            NumberOfSlotsChecked = NumberOfSlotsActive;
            if(MassChecklSubscription != null)
            {
                MassChecklSubscription();

            }
        }
        else
        {
            // Unchecking reverts only the entries that have clicks, and the checked count is then
            // zeroed.
            for (int i = 0; i < circleComponents.Count; i++)
            {

                if (circleComponents[i].numberOfClickedSlots > 0)
                {
                    circleComponents[i].soloCheckButton.isSelected = false;
                    circleComponents[i].UnCheck();
                }
            }
            NumberOfSlotsChecked = 0;
            ShouldCheckReActivate();
            // In brush mode the task images are disabled again through a ColorInLogic, which is
            // expected on this same GameObject.
            if (CursorControllerStatic.isCursorBrush)
            { 
                GetComponent<ColorInLogic>().DisableTaskImages();
            }

            if (MassUncheckSubscription != null)
            {
                MassUncheckSubscription();

            }
        }
            return false;
    }

    public void ShowAll(bool showAllPressed)
    {
        // Nothing happens when showAllPressed is false; restoring the player's view goes through
        // ReInstatePlayerSelections instead.
        if (showAllPressed)
        {
            // Each entry shows only its correct slots, then its slots and solo button are disabled
            // so the revealed answers cannot be edited.
            for (int i = 0; i < circleComponents.Count; i++)
            {
                circleComponents[i].MassShowCorrectOnly();
                circleComponents[i].DissableAllSlots();
                circleComponents[i].soloCheckButton.DisableSmallButton();
            }

            if (ShowAllSubscription != null)
            {
                ShowAllSubscription();
            }
        }
    }

    public void ReInstatePlayerSelections()
    {
        // Every entry first returns to its unchecked display. The first entry found with clicks
        // then switches GameMaster to the Check button state, and the loop stops there.
        for (int i = 0; i < circleComponents.Count; i++)
        {
            circleComponents[i].ShowAllUnchecked();
           
        }
        for (int i = 0; i < circleComponents.Count; i++)
        {
            if (circleComponents[i].numberOfClickedSlots > 0)
            {
                if(gameMaster != null)
                {
                    gameMaster.SwitchButtonState(UIButton.Check);
                   
                }
                break;
            }
        }

        if (CursorControllerStatic.isCursorBrush)
        {
            
            GetComponent<ColorInLogic>().DisableTaskImages();
        }
        

            if (HideAllSubscription != null)
        {
            HideAllSubscription();

        }
    }

    /// <summary>
    /// This is true as soon as any entry has a clicked slot, and an empty list gives false.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        for (int i = 0; i < circleComponents.Count; i++)
        {

            if (circleComponents[i].numberOfClickedSlots > 0)
            {
                return true;
              
            }
        }
        return false;
    }

    public void PlaySound(bool playCorrectSound)
    {
        if(playCorrectSound)
        {
           
            audioSource.PlayOneShot(Correct);
        }
        else
        {
            audioSource.PlayOneShot(Wrong);
           
        }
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
    /// For example, the first winning check sets the flag and starts the celebration, and every
    /// later call returns at once.
    /// </summary>
    public void Celebrate()
    {
        if (haveWeCelebrated)
        {
            return;
        }
        else
        {
            haveWeCelebrated = true;
            StartCelebration();
        }
    }

    public void StartCelebration()
    {
        // The TaskCelebrationManager is optional; without one on this GameObject nothing happens.
        TaskCelebrationManager CelebrationManager = GetComponent<TaskCelebrationManager>();
        if (CelebrationManager != null)
        {
            CelebrationManager.StartCelebration();
        }
    }



}
