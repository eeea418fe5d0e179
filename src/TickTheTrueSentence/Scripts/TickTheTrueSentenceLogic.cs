/*
 * Runs a tick-the-true-sentences task. isClicked records the sentences the player ticked and
 * isTrueList the true ones, both lined up with tickTheTrueSentencesComponents. ButtonPressed
 * updates the ticks and switches the check controls when the page goes from no ticks to some, or
 * back. Check colours the ticked buttons, counts mismatches, plays a sound, reveals image buttons
 * and silently keeps the small and main check controls in step. ShowAll reveals the true
 * sentences, ReInstatePlayerSelections restores the ticks afterwards, and PassGameMaster must be
 * called before any method that uses gameMaster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TickTheTrueSentenceLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public GameMaster gameMaster;
    //not used in code, drag & drop from Editor
    public GameObject content_Container;
    public GameObject entries_Container;
    public GameObject imageHolder;
    public Sprite BackgroundImage;
    /// <summary>
    /// When false, ticking a sentence clears every other tick, so at most one stays ticked.
    /// </summary>
    public bool allowMultipleAnswers = true;
    public List<TickTheTrueSentencesComponent> tickTheTrueSentencesComponents = new List<TickTheTrueSentencesComponent>();
    /// <summary>
    /// Holds the right answer for each sentence. Check and ShowAll index it both by button ID and
    /// by position, so IDs must equal positions.
    /// </summary>
    public List<bool> isTrueList = new List<bool>();
    public List<bool> isClicked = new List<bool>();

    /// <summary>
    /// True while no sentence is ticked; the check controls are switched only when this changes.
    /// </summary>
    public bool noClicks = true;
    public string mytextArea = "";
    public SmallCheckButton smallCheckButton;
    public Sprite image;
    public int gapValue;
    public FourStateTickButtonScr fourStateTickButtonScr;

    /// <summary>
    /// Image buttons sit at the same positions as the sentences, and null entries are skipped.
    /// </summary>
    public List<GameObject> ShowImage_buttons = new List<GameObject>();

    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    bool haveWeCelebrated;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    IEnumerator PlayingAudioCoroutine;


    public void PassGameMaster(GameMaster theGameMaster)
    {
        this.gameMaster = theGameMaster;
    }


    /// <summary>
    /// Flips the look of every ticked sentence other than ID and clears its flag; the caller then
    /// toggles ID itself.
    /// </summary>
    public void DeselectThePreviousPressedButton(int ID)
    {
        for (int i = 0; i < isClicked.Count; i++)
        {
            if (isClicked[i] && i != ID)
            {
                tickTheTrueSentencesComponents[i].fourStateButton.ChangeButtonState();
                isClicked[i] = false;
            }
        }
    }

    /// <summary>
    /// Toggles the tick for id, recounts all ticks, and calls SwitchButtonState only when the count
    /// moves between zero and some. Example: in single-answer mode with sentence 1 ticked, pressing
    /// 2 clears 1 and ticks 2. The count stays at 1, so nothing is switched.
    /// </summary>
    public void ButtonPressed(int id)
    {
        if (!allowMultipleAnswers)
        {
            DeselectThePreviousPressedButton(id);
        }

        int clickCounter = 0;
        isClicked[id] = !isClicked[id];

        for (int i = 0; i < tickTheTrueSentencesComponents.Count; i++)
        {
            if (isClicked[i])
                clickCounter++;
        }
        //if in TappingTrueSentences, Check All, then single click, it should deactivate
        if (noClicks && (clickCounter > 0))
        {
            noClicks = false;
            gameMaster.SwitchButtonState(UIButton.Check);
            smallCheckButton.EnableSmallButton();

        }
        else if (!noClicks && (clickCounter == 0))
        {
            noClicks = true;
            gameMaster.SwitchButtonState(UIButton.Check);
            smallCheckButton.DisableSmallButton();
        }
    }

    /// <summary>
    /// Sets isSelected to true before ChangeButtonState so every button starts from the same state,
    /// then clears all ticks. The check controls are left as they are.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < tickTheTrueSentencesComponents.Count; i++)
        {
            tickTheTrueSentencesComponents[i].fourStateButton.isSelected = true;
            tickTheTrueSentencesComponents[i].fourStateButton.ChangeButtonState();
            isClicked[i] = false;
        }
        noClicks = true;
    }

    /// <summary>
    /// Selected buttons are coloured on both check and uncheck, with checkToggled passed on to
    /// SetToCorrect or SetToWrong.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        int totalNumberOfErrors = 0;
        for (int i = 0; i < tickTheTrueSentencesComponents.Count; i++)
        {
            fourStateTickButtonScr = tickTheTrueSentencesComponents[i].fourStateButton;

            if (fourStateTickButtonScr.isSelected)
            {
                if (isTrueList[fourStateTickButtonScr.ID] == true)                        
                    fourStateTickButtonScr.SetToCorrect(checkToggled);                        
                else                    
                    fourStateTickButtonScr.SetToWrong(checkToggled);                    
            }
        }

        if (checkToggled)
        {
            // A missed true sentence and a ticked false one each count as an error. Example:
            // isTrueList [true,false,true] with isClicked [true,true,false] gives 2 errors.
            for (int j = 0; j < tickTheTrueSentencesComponents.Count; j++)
                if (isTrueList[j] != isClicked[j])
                    totalNumberOfErrors++;


            if (playSound)
            {
                if (totalNumberOfErrors == 0)
                {
                    PlaySound(true);
                    // On a fully correct answer every image button appears; otherwise only those
                    // for true sentences the player ticked appear.
                    for (int j = 0; j < ShowImage_buttons.Count; j++)
                    {
                        if (ShowImage_buttons[j] != null)
                            ShowImage_buttons[j].SetActive(true);
                    }
                }
                else
                {
                    PlaySound(false);
                    for (int j = 0; j < ShowImage_buttons.Count; j++)
                    {
                        if (isTrueList[j] && isClicked[j] == true)
                        {
                            if (ShowImage_buttons[j] != null)
                                ShowImage_buttons[j].SetActive(true);
                        }
                    }
                }
            }

            // Gives the share of sentences judged right: 4 sentences with 1 error give (4 - 1) *
            // 100 / 4 = 75.
            float scorePercentage = (tickTheTrueSentencesComponents.Count - totalNumberOfErrors) * 100.0f / tickTheTrueSentencesComponents.Count;

            // Whichever check control is out of step is aligned silently. If the small button's
            // pressed state differs from checkToggled, it is toggled with the error count;
            // otherwise the main check toggle is.
            if (smallCheckButton.isPressed != checkToggled)
                smallCheckButton.SilentlyToggle(totalNumberOfErrors);
            else
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();

            if (totalNumberOfErrors > 0)
                return false;

            return true;
        }
        else
        {
            // Unchecking hides every image button, closes its pop-up and marks its image
            // invisible. It then untoggles the controls the same way and always returns false.
            for (int j = 0; j < ShowImage_buttons.Count; j++)
            {
                if (ShowImage_buttons[j] != null)
                {
                    ShowImage_buttons[j].SetActive(false);
                    ShowImage_buttons[j].GetComponent<PopUpImage>().CloseWindow();
                    ShowImage_buttons[j].GetComponent<PopUpImage>().ImageVisible = false;
                }
            }

            //untoggle ShowAll in tick the true sentences
            if (smallCheckButton.isPressed != checkToggled)
                smallCheckButton.SilentlyUntoggle();
            else
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();

            return false;
        }
    }

    /// <summary>
    /// A false flag does nothing. A true one shows every image button, whatever the player ticked.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        if (showAllPressed)
        {
            for (int i = 0; i < tickTheTrueSentencesComponents.Count; i++)
            {
                fourStateTickButtonScr = tickTheTrueSentencesComponents[i].fourStateButton;

                if (isTrueList[fourStateTickButtonScr.ID] == true)
                    fourStateTickButtonScr.SetToCorrect(showAllPressed);
                else
                    fourStateTickButtonScr.SetToDefault(showAllPressed);

                smallCheckButton.DisableSmallButton();
            }          
            //turn on show and hide overlay
            for (int j = 0; j < ShowImage_buttons.Count; j++)
            {
                if (ShowImage_buttons[j] != null)
                    ShowImage_buttons[j].SetActive(true);
            }
        }
    }


    /// <summary>
    /// Rebuilds each button from isClicked through SetToDefault. While the check toggle is on it
    /// hides only the image buttons of unticked sentences, otherwise it hides all of them. It then
    /// closes any open pop-up controllers and enables the small check button again if anything is
    /// ticked.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < tickTheTrueSentencesComponents.Count; i++)
        {
            fourStateTickButtonScr = tickTheTrueSentencesComponents[i].fourStateButton;


            if (isClicked[fourStateTickButtonScr.ID])
            {
                fourStateTickButtonScr.SetToDefault(false);
            }
            else
            {
                fourStateTickButtonScr.SetToDefault(true);
            }
        }
        if (gameMaster.checkButton.GetComponent<MyUIToggle>().isToggled)
        {
            for (int j = 0; j < ShowImage_buttons.Count; j++)
            {
                if (!isClicked[j])
                {
                    if (ShowImage_buttons[j] != null)
                    {
                        ShowImage_buttons[j].SetActive(false);
                        ShowImage_buttons[j].GetComponent<PopUpImage>().CloseWindow();
                        ShowImage_buttons[j].GetComponent<PopUpImage>().ImageVisible = false;
                    }
                }
            }
        }
        else
        {
            for (int j = 0; j < ShowImage_buttons.Count; j++)
            {
                if (ShowImage_buttons[j] != null)
                {
                    ShowImage_buttons[j].SetActive(false);
                    ShowImage_buttons[j].GetComponent<PopUpImage>().CloseWindow();
                    ShowImage_buttons[j].GetComponent<PopUpImage>().ImageVisible = false;
                }
            }
        }

        //when returning from other pages, if image is enlarged, resize
        for (int j = 0; j < ShowImage_buttons.Count; j++)
        {
            if (ShowImage_buttons[j])
            {
                ShowImage_buttons[j].GetComponent<PopUpImage>().PopUpImageController.gameObject.SetActive(false);
            }
        }
        if (ShouldCheckReActivate())
                smallCheckButton.EnableSmallButton();
    }


    /// <summary>
    /// True when at least one sentence is ticked.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        if (noClicks == true)
            return false;
        return true;
    }
    /// <summary>
    /// Plays through gameMaster.audioSource by swapping its clip.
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
        return Modules.TickTheTrueSentences;
    }

    /// <summary>
    /// haveWeCelebrated lets this run only once, while StartCelebration itself has no such guard.
    /// </summary>
    public void Celebrate()
    {
        if (haveWeCelebrated)
            return;
        haveWeCelebrated = true;
        StartCelebration();
    }

    /// <summary>
    /// Does nothing when there is no TaskCelebrationManager on the same GameObject.
    /// </summary>
    public void StartCelebration()
    {
        TaskCelebrationManager taskCelebrationManager = gameObject.GetComponent<TaskCelebrationManager>();

        if (taskCelebrationManager != null)
            taskCelebrationManager.StartCelebration();
    }
}
