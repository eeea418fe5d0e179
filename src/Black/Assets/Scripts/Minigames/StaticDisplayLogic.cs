/*
 * Implements the module-logic interface for a display-only module. Check and ShouldCheckReActivate
 * always return false. The only interaction is showing or re-hiding a list of ShowAndHide items
 * styled as orange or blue toggle buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StaticDisplayLogic : MonoBehaviour, IInteractiveModuleLogic {

    GameMaster gameMaster;

    public AudioSource audioSource;

    /// <summary>
    /// Each entry's GameObject must also carry an Image and an OrangeBlueToggleButton, which are
    /// fetched with GetComponent.
    /// </summary>
    public List<ShowAndHide> ShowHideComponents = new List<ShowAndHide>();

    private System.Collections.IEnumerator SingleSoundCoroutine;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;

    public System.Collections.IEnumerator PlayingAudioCoroutine;

    private SAMaster SA_Master;

    public void Awake() {
        SA_Master = GetComponent<SAMaster>();
    }

    public void PassGameMaster(GameMaster theGameMaster) {
        gameMaster = theGameMaster;
    }

    public bool Check(bool isCheckPressed, bool playSound) {
        return false;
    }

    /// <summary>
    /// Reports a show-all option only when there is at least one item to reveal.
    /// </summary>
    public bool hasShowAll() { 
        if(ShowHideComponents.Count > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns every item to its hidden, unselected, blue and clickable state.
    /// </summary>
    public void ReInstatePlayerSelections() {
        for(int i = 0; i < ShowHideComponents.Count; i++) {
            ShowHideComponents[i].Hide();
            ShowHideComponents[i].gameObject.GetComponent<Image>().raycastTarget = true;
            ShowHideComponents[i].gameObject.GetComponent<OrangeBlueToggleButton>().SetButtonColorToBlue();
            ShowHideComponents[i].gameObject.GetComponent<OrangeBlueToggleButton>().isSelected = false;
        }
    }

    public Modules ReturnModuleType() {
        return Modules.StaticDisplay;
    }

    public bool ShouldCheckReActivate() {
        return false;
    }

    public void ShowAll(bool isShowAllPressed) {
        for (int i = 0; i < ShowHideComponents.Count; i++) {
            ShowHideComponents[i].Show();
            // Turning off raycastTarget stops revealed items from receiving clicks until
            // ReInstatePlayerSelections turns it back on.
            ShowHideComponents[i].gameObject.GetComponent<Image>().raycastTarget = false;
            ShowHideComponents[i].gameObject.GetComponent<OrangeBlueToggleButton>().SetButtonColorToOrange();
        }
    }

    public void SecondarySoundWantsMainTrackToPause() {
        // Stop rather than Pause is used, so the next Play starts the main track from the
        // beginning.
        audioSource.Stop();
    }

    public void TasksToStopWhenSceneUnloads() {

    }

    public void StartCelebration() {
    }
}
