/*
 * Runs a colouring task in which each Image in coloringObjects is painted with the current brush
 * colour. The colour chosen for each object is recorded by index and graded against the colour of
 * the matching correctColorImages entry. A SpecialColorCheck on the same GameObject, when present,
 * takes over checking, unchecking and reinstating. Colour picks go through CursorControllerStatic
 * to switch the cursor to a brush, and DisableTaskImages and EnableTaskImages turn raycasts off
 * and on for other task images. ShowAll paints the correct colours, ReInstatePlayerSelections
 * restores the recorded ones, and a correct check plays a clip and celebrates once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ColorInLogic : MonoBehaviour, IInteractiveModuleLogic
{

    public List<Image> coloringObjects = new List<Image>();
    public List<Image> correctColorImages = new List<Image>();
    /// <summary>
    /// These lists run parallel to coloringObjects by index: correctColors is copied from
    /// correctColorImages in Awake, and selectedColors starts white and is updated by
    /// RequestingSelectedColor(int). Both stay empty unless CheckColor is set or a
    /// SpecialColorCheck is present.
    /// </summary>
    private List<Color> correctColors = new List<Color>();
    private List<Color> selectedColors = new List<Color>();
    public Color selectedColor = Color.red;

    public List<Image> ImagesToDissableWhileColouring = new List<Image>();

    public List<Image> SoloChecks = new List<Image>();

    [HideInInspector]
    public GameMaster gameMaster;

    public Action ShowAllSubscription;
    public Action HideAllSubscription;

    public bool CheckColor;

    [HideInInspector]
    public SpecialColorCheck specialColorCheck;

    public bool CheckColorIgnoreNonWhite;

    public bool startTaskWithPaintBrush;

    public InTaskCursorController inTaskCursorController;

    private AudioSource audioSource;

    public AudioClip Correct;

    public AudioClip Wrong;

    [HideInInspector]
    public bool atLeastOneObjectCollored = false;

    public bool haveWeCelebrated = false;


    public void Awake()
    {
        specialColorCheck = GetComponent<SpecialColorCheck>();
        // The component registers with the scene's CursorControllerUI, so one must exist when
        // Awake runs.
        FindObjectOfType<CursorControllerUI>().GetComponent<CursorControllerUI>().RequestingColorInLogic(this);
        if (startTaskWithPaintBrush)
        {

            CursorControllerStatic.CursorToPaintBrush();
        }

        // Setup needs correctColorImages to have at least as many entries as coloringObjects, and
        // each coloring object needs a ColoredObjectUI whose SetID gives the index later passed to
        // RequestingSelectedColor.
        if (CheckColor || specialColorCheck != null)
        {
            for (int i = 0; i < coloringObjects.Count; i++)
            {
                selectedColors.Add(Color.white);
                correctColors.Add(correctColorImages[i].color);

                coloringObjects[i].GetComponent<ColoredObjectUI>().SetID(i);
            }

            audioSource = GetComponent<AudioSource>();
        }
    }

    public void Start()
    {
        BookNavigation.goStraightToTent = true;
    }

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }
    /// <summary>
    /// The method returns false when SpecialColorCheck handles the check and true otherwise. With
    /// isCheckPressed false and no SpecialColorCheck, it does nothing.
    /// </summary>
    public bool Check(bool isCheckPressed, bool playSound)
    {
        bool isCorrect = true;
        Debug.Log("isCheckPressed="+ isCheckPressed.ToString() + "playSound="+ playSound.ToString() + "isCheckPressed="+ isCheckPressed.ToString());
        if(specialColorCheck != null)
        {
            if (isCheckPressed)
            {
                isCorrect = specialColorCheck.MassCheck(isCheckPressed, playSound);
                Debug.Log(isCorrect);
            }
            else
            {
                specialColorCheck.MassCheckUncheck();
            }
            return false;
        }

        if (isCheckPressed) {
            // Each object's recorded colour is compared with its correct one, and the loop stops
            // at the first failure. With CheckColorIgnoreNonWhite, a mismatch counts only where
            // the correct colour is white or the player left the object white. For example,
            // correct blue with green selected passes, correct white with green selected fails,
            // and correct blue left white fails.
            for (int i = 0; i < correctColors.Count; i++)
            {
                if (correctColors[i] != selectedColors[i])
                {
                    if (CheckColorIgnoreNonWhite)
                    {
                        if (correctColors[i] == Color.white)
                        {
                            isCorrect = false;
                            break;
                        }
                        else
                        {
                            if(selectedColors[i] == Color.white)
                            {
                                isCorrect = false;
                                break;
                            }
                          
                        }
                    }
                    else
                    {
                        isCorrect = false;
                        break;
                    }

                }
            }
            // Only a correct result calls Celebrate, and Celebrate itself starts the celebration
            // just once.
            if (playSound)
            {
            
                if (isCorrect)
                {
                    PlaySound(true);
                    Celebrate();
                }
                else
                {
                    PlaySound(false);
                }
            }
       }

        return true;
    }

    public bool hasShowAll()
    {
        if (CheckColor)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ReInstatePlayerSelections() 
    {
        // The recorded colours are restored and each object is made clickable again, which undoes
        // ShowAll.
        for (int i = 0; i < coloringObjects.Count; i++)
        {
            coloringObjects[i].color = selectedColors[i];
            coloringObjects[i].raycastTarget = true;
        }

        if(specialColorCheck != null)
        {
            specialColorCheck.ReInstatePlayerSelections();
        }

        if(HideAllSubscription != null)
        {
            HideAllSubscription();
        }

    }

    public bool ShouldCheckReActivate()
    {
        if (atLeastOneObjectCollored)
        {
            return true;
        }
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        // Only the displayed colours are overwritten; selectedColors keeps the player's choices so
        // ReInstatePlayerSelections can bring them back. isShowAllPressed is not consulted.
        for (int i = 0; i < coloringObjects.Count; i++)
        {
            coloringObjects[i].color = correctColors[i];
        }

        if(specialColorCheck != null)
        {
            specialColorCheck.DisableChecks();
        }
        if(ShowAllSubscription != null)
        {
            ShowAllSubscription();
        }
        
        

    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }

    public Modules ReturnModuleType()
    {
        return Modules.Coloring;
    }

    public void ColorObjectPressed(Color color)
    {
        // Picking a colour switches to the brush cursor if needed, and also updates the in-task
        // buttons when that controller is set.
        if (!CursorControllerStatic.isCursorBrush)
        { 
            CursorControllerStatic.CursorToPaintBrush();
            if(inTaskCursorController != null)
            {
                inTaskCursorController.SetButtonsToShowBrushSelected();
            }
           
        }
        selectedColor = color;

        // While painting, the other task images and solo checks are taken out of the raycast path
        // so that clicks reach the coloring objects.
        DisableTaskImages();
        CursorControllerStatic.ChangeBrushTipColor(selectedColor);
        CursorControllerStatic.ShowSquishedBrush();
    }

    public void BrushReleased()
    {
        CursorControllerStatic.ShowNormalBrush();
    }


    public Color RequestingSelectedColor()
    {
        return selectedColor;
    }

    /// <summary>
    /// This is called with an object's ID when it is painted. The first call turns on the check
    /// button, and every call records the brush colour at that index before returning it. It needs
    /// gameMaster set and _id within selectedColors.
    /// </summary>
    public Color RequestingSelectedColor(int _id)
    {
        if (!atLeastOneObjectCollored)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
            atLeastOneObjectCollored = true;
        }
        selectedColors[_id] = selectedColor;
        return selectedColor;
    }


    public void DisableTaskImages()
    {
        // With a SpecialColorCheck present, raycasts are left as they are.
        if(specialColorCheck == null)
        {
            for (int i = 0; i < ImagesToDissableWhileColouring.Count; i++)
            {
                ImagesToDissableWhileColouring[i].raycastTarget = false;
            }

            for (int i = 0; i < SoloChecks.Count; i++)
            {
                SoloChecks[i].raycastTarget = false;
            }
        }
       
    }

    public void EnableTaskImages()
    {
        // This falls back to the object tagged GameMaster when PassGameMaster has not run.
        if (gameMaster == null)
        {
            gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        }
        // While show all is toggled on the images stay non-clickable. Otherwise they are
        // re-enabled, except solo checks that report themselves disabled.
        if (!gameMaster.showAllButton.GetComponent<MyUIToggle>().isToggleOn())
        {
            for (int i = 0; i < ImagesToDissableWhileColouring.Count; i++)
            {
                ImagesToDissableWhileColouring[i].raycastTarget = true;
            }

            for (int i = 0; i < SoloChecks.Count; i++)
            {
                Debug.Log(SoloChecks[i].GetComponent<SoloCheckButton>().myImage.sprite.name);
                if (!SoloChecks[i].GetComponent<SoloCheckButton>().IsDisabled())
                {
                    SoloChecks[i].raycastTarget = true;
                }
            }
        }
    }


    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            audioSource.PlayOneShot(Correct);
        }
        else
        {
            audioSource.PlayOneShot(Wrong);
            
        }
    }

    public void Celebrate()
    {
        // After the first celebration this returns at once.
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
        // Celebration is optional; nothing happens without a TaskCelebrationManager.
        TaskCelebrationManager CelebrationManager = GetComponent<TaskCelebrationManager>();
        if (CelebrationManager != null)
        {
            CelebrationManager.StartCelebration();
        }
    }
}
