/*
 * Handles the contents page, with no checking or Show All. When handed the GameMaster, it disables
 * the shared go-up button unless isGoUpAvailable is true.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ContentLogic : MonoBehaviour, IInteractiveModuleLogic
{

    public bool isGoUpAvailable = false;

    /// <summary>
    /// The flag is read only here, so it must be set before PassGameMaster runs. When the flag is
    /// true the button is left as it was, not enabled.
    /// </summary>
    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;

        if (!isGoUpAvailable)
        {
            gameMaster.DisableButton(gameMaster.goUpButton);
        }
    }
    private GameMaster gameMaster;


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
        return Modules.Contents;
    }

    public void StopSoundCoroutines()
    {
        
    }

    public void StartCelebration()
    {
        
    }
}
