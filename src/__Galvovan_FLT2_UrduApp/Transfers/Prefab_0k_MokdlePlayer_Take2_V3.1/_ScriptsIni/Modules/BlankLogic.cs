/*
 * Stub module logic that meets the IInteractiveModuleLogic contract without any interaction.
 * Check, hasShowAll and ShouldCheckReActivate report false, the media getters return null, the
 * module type is NoneSelected and the remaining hooks do nothing. Its only effects are setting
 * BookNavigation.goStraightToTent on Start and storing the GameMaster passed to it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Video;

public class BlankLogic : MonoBehaviour,IInteractiveModuleLogic
{

    private GameMaster gameMaster;

    public void Start()
    {
        BookNavigation.goStraightToTent = true;

    }

    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }

    public bool Check(bool isCheckPressed,bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return false;
    }

    public void PauseMedia()
    {
        
    }

    public void ReInstatePlayerSelections()
    {
    }

    public AudioSource ReturnModuleAudioSource()
    {
        return null;
    }

    public VideoClip ReturnModuleVideo()
    {
        return null;
    }

    public VideoPlayer ReturnModuleVideoPlayer()
    {
        return null;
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
        return Modules.NoneSelected;
    }

    public void StartCelebration()
    {
    }
}
