/*
 * Module logic for a cross-off task that passes ShowAll and ReInstatePlayerSelections on to each
 * CrossOffComponent in list order. Check and ShouldCheckReActivate return false, hasShowAll
 * returns true, and no celebration starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CrossOffLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<CrossOffComponent> CrossOffComponents = new List<CrossOffComponent>();
    public GameMaster gameMaster;

    public AudioSource audioSource;
    private IEnumerator PlayingAudioCoroutine;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return true;
    }

    public void ReInstatePlayerSelections() 
    {
        // Leaving show all asks each component to hide what the player had not selected, and an
        // empty list does nothing.
        for(int i = 0; i < CrossOffComponents.Count; i++)
        {
            CrossOffComponents[i].HideIfWasNotSelected();
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        // isShowAllPressed is ignored, so every component is told to show all either way.
        for (int i = 0; i < CrossOffComponents.Count; i++)
        {
            CrossOffComponents[i].ShowAll();
        }

    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }


    public Modules ReturnModuleType()
    {
        return Modules.CrossOff;
    }

    public void StartCelebration()
    {
    }




}
