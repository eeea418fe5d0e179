using UnityEngine;

public class AudioPlayerController : MonoBehaviour
{
    // the loaded page's speakers and track, set by GameMaster when a page loads
    public SAMasterPrejunior master;
    public AudioPlayerMorph morph;
    public PlayStopButton playStopButton;
    public AudioProgressBar audioProgressBar;
    public bool isPaused;
    bool isTracking;

    public void Update()
    {
        if (master == null) return;
        if (master.audioSource.isPlaying && !isTracking)
        {
            isTracking = true;
            audioProgressBar.moduleAudioSource = master.audioSource;
            audioProgressBar.StartAudioBar();
        }
        else if (!master.audioSource.isPlaying)
        {
            isTracking = false;
        }
    }

    // UI: the play button plays every track from the first; as a stop button it stops
    public void PlayStopPressed()
    {
        if (playStopButton.isStopButton)
        {
            StopPressed();
            return;
        }
        isPaused = false;
        playStopButton.SetButtonToStopped();
        morph.ShowPause();
        morph.ShowNext();
        master.PlayAll();
    }

    // UI: pauses the track, or resumes it where it was
    public void PausePressed()
    {
        if (!isPaused)
        {
            master.PausePressed();
            isPaused = true;
            morph.ShowResume();
            audioProgressBar.PauseAudioBar();
        }
        else
        {
            morph.ShowPause();
            if (master.playMode == SAMasterPrejunior.PlayMode.Solo)
                master.PlaySingleTrack();
            else
                master.PlayAll();
            isPaused = false;
        }
    }

    // UI
    public void NextPressed()
    {
        isPaused = false;
        morph.ShowPause();
        master.GoToNextTrack();
    }

    // UI
    public void PreviousPressed()
    {
        isPaused = false;
        morph.ShowPause();
        morph.ShowNext();
        master.GoToPreviousTrack();
    }

    public void StopPressed()
    {
        master.StopPressed();
        EndOfTrack();
    }

    // the player goes back to its stopped look: only the play button, the bar at the start
    public void EndOfTrack()
    {
        isPaused = false;
        morph.ClosePrevious();
        morph.CloseNext();
        morph.ClosePause();
        playStopButton.SetButtonToPlay();
        audioProgressBar.StopAudioBar();
        audioProgressBar.slider.value = 0f;
    }

    public void Reset()
    {
        isTracking = false;
        EndOfTrack();
    }

    public void PanelDragged()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.05f, 0.1f);
    }

    public void PanelReleased()
    {
        LeanTween.scale(gameObject, Vector3.one, 0.1f);
    }
}
