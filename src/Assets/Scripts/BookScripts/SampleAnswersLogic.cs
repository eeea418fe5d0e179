/*
 * Handles sample answers. It keeps a list of WriteComponent entries and an audio source, and
 * ReInstatePlayerSelections asks each entry to hide itself if it was not selected. It reports no
 * Show All, and its Check always returns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds an SAMaster to the GameObject along with this component and will not remove it while
/// this one is present.
/// </summary>
[RequireComponent(typeof(SAMaster))]
public class SampleAnswersLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<WriteComponent> entries = new List<WriteComponent>();
    public AudioSource audioSource;

    private GameMaster gameMaster;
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
        return false;
    }

    public void ReInstatePlayerSelections()
    {
        for(int i = 0; i < entries.Count; i++)
        {
            entries[i].HideIfWasNotSelected();
        }
    }

    public AudioSource ReturnModuleAudioSource()
    {
        return audioSource;
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        
    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }

    public Modules ReturnModuleType()
    {
        return Modules.SampleAnswers;
    }

    public void StartCelebration()
    {
        
    }
}
