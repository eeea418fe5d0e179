/*
 * Task logic that reveals ItemsToShow either one at a time through ShowItButton presses or in
 * strict order through tile presses. Each tile press plays a correct or wrong sound with a colored
 * flash on the tile, and the task celebrates once every item has been revealed in order. It plugs
 * into GameMaster through IInteractiveModuleLogic: Check always returns false, show-all is
 * supported and rechecking is declined. stepMade counts ordered successes and is shared by
 * TilePlessed and ReInstatePlayerSelections.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<GameObject> ItemsToShow = new List<GameObject>();
    public List<ShowItButton> showButtons = new List<ShowItButton>();

    public int stepMade;

    AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;

    GameMaster gameMaster;
    Image lastClickedTile;

    bool haveWeCelebrated = false;
    public Image[] ImagesToDisableWithCelebration;

    public void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Start()
    {
        BookNavigation.goStraightToTent = true;
    }

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public void ReInstatePlayerSelections()
    {
        // Hides items from stepMade on, then resets each button to blue and hides the item at the
        // same index, so button i is taken to own item i.
        for (int i = stepMade; i < ItemsToShow.Count; i++)
        {
            ItemsToShow[i].SetActive(false);
        }

        for (int i = 0; i < showButtons.Count; i++)
        {
            showButtons[i].ChangeToBlue();
            ItemsToShow[i].SetActive(false);
        }

    }

    public Modules ReturnModuleType()
    {
        return Modules.ShowLogic;
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < ItemsToShow.Count; i++)
        {
            ItemsToShow[i].SetActive(true);
        }

        for (int i = 0; i < showButtons.Count; i++)
        {
            showButtons[i].ChangeToOrange();
        }
    }

    public void SoloShow(int ID, bool shouldShow)
    {
        if (shouldShow)
            ItemsToShow[ID].SetActive(true);
        else
            ItemsToShow[ID].SetActive(false);
    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }

    public void TilePlessed(int stepIndex, Transform tileParent)
    {
        // tile is captured by each tween's lambda, so overlapping flashes on different tiles each
        // recolor their own tile.
        Image tile = lastClickedTile = tileParent.GetChild(1).GetComponent<Image>();

        // stepIndex counts from 1: with stepMade 2, only stepIndex 3 is correct, which reveals
        // item 2 and raises stepMade to 3.
        if (stepMade == stepIndex - 1)
        {
            audioSource.clip = Correct;
            ItemsToShow[stepMade].SetActive(true);
            // Flashes from green to white over 0.55 seconds; the lambda forces alpha to 1 so only
            // the hue changes.
            LeanTween.value(tileParent.GetChild(1).gameObject, c => tile.color = new Color(c.r, c.g, c.b, 1f), Color.green, Color.white, 0.55f);
            stepMade++;

            if (stepMade == ItemsToShow.Count)
            {
                Celebrate();
            }
        }
        else
        {
            audioSource.clip = Wrong;
            LeanTween.value(tileParent.transform.GetChild(1).gameObject, c => tile.color = new Color(c.r, c.g, c.b, 1f), Color.red, Color.white, 0.55f);
        }

        audioSource.Play();
    }

    void SetColorCallback(Color c)
    {
        c.a = 1;
        lastClickedTile.color = c;
    }

    public void Celebrate()
    {
        // This guard makes the celebration and button locking happen once, even if Celebrate is
        // called again.
        if (haveWeCelebrated)
            return;

        haveWeCelebrated = true;
        StartCelebration();
        LockAllButtons();
    }

    void LockAllButtons()
    {
        // Turning off raycasts stops the listed images from taking clicks after the celebration.
        for (int i = 0; i < ImagesToDisableWithCelebration.Length; i++)
        {
            ImagesToDisableWithCelebration[i].raycastTarget = false;
        }
    }

    public void StartCelebration()
    {
        TaskCelebrationManager celebrationManager = GetComponent<TaskCelebrationManager>();

        if (celebrationManager != null)
            celebrationManager.StartCelebration();
    }
}
