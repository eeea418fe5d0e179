/*
 * Handles short writing with no checking, no Show All and no restore step. It keeps the GameMaster
 * it is passed and an audio source. SoundIsPlaying can be yielded on to wait until that source
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortWritingLogic : MonoBehaviour, IInteractiveModuleLogic
{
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
        return false;
    }

    /// <summary>
    /// Yields one frame at a time while the source plays, so a caller yielding on it resumes on the
    /// first frame isPlaying is false. It finishes at once if nothing is playing.
    /// </summary>
    public IEnumerator SoundIsPlaying()
    {
        while (audioSource.isPlaying)
        {
            yield return null;
        }
    }

    public void ReInstatePlayerSelections()
    {
        
    }

    public Modules ReturnModuleType()
    {
        return Modules.ShortWriting;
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

    public void StartCelebration()
    {
        
    }
}
