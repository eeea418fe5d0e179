/*
 * Fills the module interface for a warm-up page with fixed answers: Check, hasShowAll and
 * ShouldCheckReActivate return false, ReturnModuleType returns WarmUp, and the other hooks do
 * nothing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds an SAMaster to the GameObject if one is missing when this component is added.
/// </summary>
[RequireComponent(typeof(SAMaster))]

public class WarmUpLogic : MonoBehaviour, IInteractiveModuleLogic
{
    GameMaster gameMaster;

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
        return Modules.WarmUp;
    }

    public void StartCelebration()
    {
    }
}
