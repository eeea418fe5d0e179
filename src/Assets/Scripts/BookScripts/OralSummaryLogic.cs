/*
 * Plays sections of a single audio clip for an oral summary. Section N runs from soundMarkers[N]
 * to soundMarkers[N+1] seconds, so the list needs one more marker than there are sections.
 * RequestToPlaySection starts, switches or stops a section, and a coroutine halts playback at the
 * next marker and resets the button colour. ShowAll reveals the entries and
 * ReInstatePlayerSelections hides them again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OralSummaryLogic : MonoBehaviour, IInteractiveModuleLogic
{
    public List<float> soundMarkers = new List<float>();
    public List<GameObject> entries = new List<GameObject>();
    public GameMaster gameMaster;

    /// <summary>
    /// Holds the ID of the section now playing; -1 means none is playing.
    /// </summary>
    private int ID_playing = -1;
    public bool isPaused = false;
    public AudioSource audioSource;
    private IEnumerator SingleSoundCoroutine;
    private IEnumerator AllSoundsCoroutine;
    private IEnumerator PlayingAudioCoroutine;
    public ShowMoreGrammarReferenceVideoLinks moduleLinks;
    private ButtonPlaySection lastUsedButtonScript = null;
    public bool isPlayAllOn = false;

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
        for (int i = 0; i < entries.Count; i++)
        {
            entries[i].SetActive(false);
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
        for (int i = 0; i < entries.Count; i++)
        {
            entries[i].SetActive(true);
        }
    }

    public void TasksToStopWhenSceneUnloads()
    {
        
    }

    /// <summary>
    /// If audio is playing from a known button, that playback is stopped first. A new section then
    /// starts only when the pressed ID differs from the one playing. So pressing the playing
    /// section's button again stops it, and pressing another button switches to that section.
    /// </summary>
    public void RequestToPlaySection(ButtonPlaySection buttonScript)
    {
        if (audioSource.isPlaying)
        {
            if (lastUsedButtonScript != null)
            {
                audioSource.Stop();
                StopCoroutine(PlaySectionCoroutine);
                lastUsedButtonScript.SetButtonColorToBlue();
            }
            if (buttonScript.ID != ID_playing)
            {
                buttonScript.ChangeButtonColor();
                ID_playing = buttonScript.ID;
                PlaySectionCoroutine = PlaySection_coroutine(buttonScript);
                StartCoroutine(PlaySectionCoroutine);
                lastUsedButtonScript = buttonScript;
            }
           
        }
        else
        {
            ID_playing = buttonScript.ID;
            lastUsedButtonScript = buttonScript;
            PlaySectionCoroutine = PlaySection_coroutine(buttonScript);
            StartCoroutine(PlaySectionCoroutine);
            lastUsedButtonScript.ChangeButtonColor();
        }
    }

    private IEnumerator PlaySectionCoroutine;
    /// <summary>
    /// Starts at the section's marker and waits one frame at a time until audio stops or reaches
    /// the next marker. Example: with markers [0, 4.5, 9], ID 1 plays from 4.5 s to 9 s.
    /// </summary>
    private IEnumerator PlaySection_coroutine(ButtonPlaySection buttonScript)
    {
        audioSource.time = soundMarkers[buttonScript.ID];
        audioSource.Play();

        while (audioSource.isPlaying && audioSource.time < soundMarkers[buttonScript.ID+1])
        {
            yield return null;
        }

        audioSource.Stop();
        // Clearing the ID and the last-used button here lets the next request start fresh instead
        // of treating the section as still playing.
        ID_playing = -1;
        buttonScript.SetButtonColorToBlue();
        lastUsedButtonScript = null;
    }

    /// <summary>
    /// Resets only the button colour; it neither stops the audio nor changes the playing ID.
    /// </summary>
    public void RestoreLastUsedButton()
    {
        if (lastUsedButtonScript != null)
        {
            lastUsedButtonScript.SetButtonColorToBlue();
        }
    }

    public Modules ReturnModuleType()
    {
       return Modules.OralSummary;
    }

    public void StartCelebration()
    {
        
    }
}
