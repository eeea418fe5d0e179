/*
 * Supports show-all on a writing page over its writeComponents list while checking stays off:
 * Check and ShouldCheckReActivate return false and hasShowAll returns true.
 */
using System.Collections.Generic;
using UnityEngine;

public class WriteLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<WriteComponent> writeComponents = new List<WriteComponent>();
    public GameMaster gameMaster;
    public AudioSource audioSource;

    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public void PassGameMaster(GameMaster theGameMaster)
    {
        this.gameMaster = theGameMaster;
    }

    public bool Check(bool isCheckPressed, bool playSound)
    {
        return false;
    }

    public bool hasShowAll()
    {
        return true;
    }

    /// <summary>
    /// When leaving show-all, each component hides itself if it was not selected.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        for (int i = 0; i < writeComponents.Count; i++)
        {
            writeComponents[i].HideIfWasNotSelected();
        }
    }

    public bool ShouldCheckReActivate()
    {
        return false;
    }

    /// <summary>
    /// Calls Show on every component, whatever the value of isShowAllPressed.
    /// </summary>
    public void ShowAll(bool isShowAllPressed)
    {
        for (int i = 0; i < writeComponents.Count; i++)
        {
            writeComponents[i].Show();
        }        
    }

    public void TasksToStopWhenSceneUnloads()
    {
    }

    public Modules ReturnModuleType()
    {
        return Modules.Write;
    }

    public void StartCelebration()
    {
    }
}
