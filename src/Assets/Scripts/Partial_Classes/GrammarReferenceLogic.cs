/*
 * Answers each module query for grammar reference pages with a fixed value: no check result, no
 * Show All, a null audio source and module type GrammarReference.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrammarReferenceLogic : MonoBehaviour, IInteractiveModuleLogic

{
    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return false;
    }

    
    /// <summary>
    /// The GameMaster is not stored, so no method here can call back into it.
    /// </summary>
    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }

    public void ReInstatePlayerSelections()
    {
        
    }

    public AudioSource ReturnModuleAudioSource()
    {
        return null;
    }

    public Modules ReturnModuleType()
    {
        return Modules.GrammarReference;
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    public void ShowAll(bool isShowAllPressed)
    {
        
    }

    public void StartCelebration()
    {
        
    }

    public void StopSoundCoroutines()
    {
        
    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }
}
