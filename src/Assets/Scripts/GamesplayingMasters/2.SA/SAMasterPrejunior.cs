/*
 * Runs a track player for audioClipsSA together with an AudioPlayerController: a play-all run from
 * currentIndex onward, one clip started from a button, previous and next steps, pause, resume and
 * stop. currentIndex = -1 means nothing is selected, and playMode records whether a Solo clip or
 * the All run is active. PlayAllCoroutine and PlaySingleAudioCoroutine hold the two kinds of run,
 * and the stop, pause, skip and button paths halt the running one before anything else uses the
 * shared AudioSource. The controller's isPaused flag makes the next play resume the loaded clip
 * instead of loading a new one, and its morph and EndOfTrack calls keep the player buttons in
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SAMasterPrejunior : MonoBehaviour
{
	public AudioClip[] audioClipsSA;
	public SAButton[] SAbuttons;

	[HideInInspector]
	public AudioSource audioSource;

	private IEnumerator PlayAllCoroutine;
	private WaitForSeconds pointTwo = new WaitForSeconds(0.2f);
	public float playAllTimeGap = 7f;

	public enum PlayMode { Solo, All }
	public PlayMode playMode = PlayMode.All;

	private IEnumerator PlaySingleAudioCoroutine;

	[HideInInspector]
	public AudioPlayerController audioPlayerController;
	private IInteractiveModuleLogic moduleLogic;

	public SAButton lastUsedSAButtonScript;
	public GameMaster gameMaster;
	public bool TweenSpeakersScale;
	private WaitForSeconds gapTime;

	public int currentIndex = -1;
	/// <summary>
	/// Index where the current play-all run begins; in the resume branch it also picks the clip
	/// that is reloaded after the paused one ends.
	/// </summary>
	public int startingTrackIndex;

	public void Awake()
	{
		audioSource = GetComponent<AudioSource>();
		moduleLogic = GetComponent<IInteractiveModuleLogic>();
		gapTime = new WaitForSeconds(playAllTimeGap);
	}

	public void Start()
	{
		// Points every button back to this master.
		for (int i = 0; i < SAbuttons.Length; i++)
			SAbuttons[i].master = this;
	}

	/// <summary>
	/// Unlike StopPressed, this leaves currentIndex and the button visuals untouched, then calls
	/// the controller's StopPressed.
	/// </summary>
	public void StopMedia()
	{
		if (PlayAllCoroutine != null)
		{
			StopCoroutine(PlayAllCoroutine);
			PlayAllCoroutine = null;
		}
		if (PlaySingleAudioCoroutine != null)
		{
			StopCoroutine(PlaySingleAudioCoroutine);
			PlaySingleAudioCoroutine = null;
		}
		audioSource.Stop();
		audioSource.time = 0;
		audioPlayerController.StopPressed();
	}

	public void PlayAll()
	{
		if (currentIndex == -1)
			currentIndex = 0;
		playMode = PlayMode.All;
		PlayAllCoroutine = PlayAllTracks_coroutine();
		StartCoroutine(PlayAllCoroutine);
	}

	/// <summary>
	/// currentIndex must already be a valid clip index here; the idle value -1 cannot index
	/// SAbuttons.
	/// </summary>
	public void PlaySingleTrack()
	{
		playMode = PlayMode.Solo;
		lastUsedSAButtonScript = SAbuttons[currentIndex];
		PlaySingleAudioCoroutine = PlaySingleTrack_coroutine(currentIndex);
		StartCoroutine(PlaySingleAudioCoroutine);
	}

	public bool isFirstTrack()
	{
		return currentIndex <= 0;
	}

	/// <summary>
	/// Before anything has started (-1), only a one-clip list counts as being at its last track;
	/// otherwise, with 3 clips and currentIndex 2, the result is true.
	/// </summary>
	public bool isLastTrack()
	{
		if (currentIndex == -1)
		{
			if (audioClipsSA.Length == 1)
				return true;
			else
				return false;
		}
		else
			return currentIndex == audioClipsSA.Length - 1;
	}

	/// <summary>
	/// The paused branch finishes the clip already in the source without reassigning it. In tween
	/// mode it lights the button only if it is still blue, then waits the gap and advances
	/// currentIndex. For example, if paused on clip 1, the main loop then starts at 2.
	/// </summary>
	private IEnumerator PlayAllTracks_coroutine()
	{
		if (audioPlayerController.isPaused)
		{
			startingTrackIndex = currentIndex;
			audioSource.Play();
			if (lastUsedSAButtonScript != null)
			{
				if (TweenSpeakersScale)
				{
					if (lastUsedSAButtonScript.isBlue)
					{
						lastUsedSAButtonScript.ChangeButtonColor();
						LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one * 1.16f, 1.0f).setLoopPingPong(-1);
					}
				}
				else
					StartCoroutine(lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ClipPlaying_coroutine());
			}
			while (audioSource.isPlaying)
			{
				yield return pointTwo;
			}
			if (lastUsedSAButtonScript != null)
			{
				if (TweenSpeakersScale)
				{
					LeanTween.cancel(lastUsedSAButtonScript.gameObject);
					LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
					lastUsedSAButtonScript.ChangeButtonColor();
				}
				else
					lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
			}
			yield return null;
			if (startingTrackIndex < SAbuttons.Length)
			{
				lastUsedSAButtonScript = SAbuttons[startingTrackIndex];
				audioSource.clip = audioClipsSA[startingTrackIndex];
			}
			yield return gapTime;
			currentIndex++;
		}

		startingTrackIndex = currentIndex;
		// Clips beyond the last button still play, just without a highlighted speaker; each step
		// shows Previous and closes Next on the final clip.
		for (int i = startingTrackIndex; i < audioClipsSA.Length; i++)
		{
			if(SAbuttons.Length - 1 >= i)
				lastUsedSAButtonScript = SAbuttons[i];
			else
				lastUsedSAButtonScript = null;
			currentIndex = i;
			audioPlayerController.morph.ShowPrevious();
			if (isLastTrack())
				audioPlayerController.morph.CloseNext();

			audioSource.clip = audioClipsSA[i];
			audioSource.Play();
			if (SAbuttons.Length - 1 >= i)
			{
				if (TweenSpeakersScale)
				{
					SAbuttons[i].ChangeButtonColor();
					LeanTween.scale(SAbuttons[i].gameObject, Vector3.one * 1.16f, 1.0f).setLoopPingPong(-1);
				}
				else
					StartCoroutine(SAbuttons[i].GetComponent<DancingSpeakerController>().ClipPlaying_coroutine());
			}
			while (audioSource.isPlaying)
			{
				yield return pointTwo;
			}
			if (SAbuttons.Length - 1 >= i)
			{
				if (TweenSpeakersScale)
				{
					LeanTween.cancel(SAbuttons[i].gameObject.gameObject);
					LeanTween.scale(SAbuttons[i].gameObject, Vector3.one, .2f);
					SAbuttons[i].ChangeButtonColor();
				}
				else
					lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
			}
			yield return null;
			// Preloads the next clip and button while a button exists for i + 1. The gap is
			// skipped after the last clip, so EndOfTrack follows at once.
			if (i + 1 < SAbuttons.Length)
			{
				lastUsedSAButtonScript = SAbuttons[i + 1];
				audioSource.clip = audioClipsSA[i + 1];
			}
			if (i != audioClipsSA.Length - 1)
				yield return gapTime;
		}
		lastUsedSAButtonScript = null;
		PlayAllCoroutine = null;
		audioPlayerController.EndOfTrack();
		currentIndex = -1;
	}

	/// <summary>
	/// Hides both skip buttons and shows pause for solo play. If the controller is paused, the
	/// loaded clip resumes and isPaused is cleared; otherwise clip ID is loaded. In tween mode, the
	/// colour change and tween are applied only while the button is still blue. On finishing,
	/// everything returns to idle with currentIndex -1 and playMode All.
	/// </summary>
	public IEnumerator PlaySingleTrack_coroutine(int ID)
	{
		audioPlayerController.morph.CloseNext();
		audioPlayerController.morph.ClosePrevious();
		audioPlayerController.morph.ShowPause();
		audioPlayerController.playStopButton.SetButtonToStopped();
		playMode = PlayMode.Solo;
		currentIndex = ID;
		lastUsedSAButtonScript = SAbuttons[ID];
		if (!audioPlayerController.isPaused)
			audioSource.clip = audioClipsSA[currentIndex];
		else
			audioPlayerController.isPaused = false;
		audioSource.Play();
		if (TweenSpeakersScale)
		{
			if (SAbuttons[currentIndex].isBlue)
			{
				SAbuttons[currentIndex].ChangeButtonColor();
				LeanTween.scale(SAbuttons[currentIndex].gameObject, Vector3.one * 1.16f, 1.0f).setLoopPingPong(-1);
			}
		}
		else
			StartCoroutine(SAbuttons[currentIndex].GetComponent<DancingSpeakerController>().ClipPlaying_coroutine());
		while (audioSource.isPlaying)
		{
			yield return pointTwo;
		}
		if (TweenSpeakersScale)
		{
			LeanTween.cancel(SAbuttons[currentIndex].gameObject.gameObject);
			LeanTween.scale(SAbuttons[currentIndex].gameObject, Vector3.one, .2f);
			SAbuttons[currentIndex].ChangeButtonColor();
		}
		else
			lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
		PlaySingleAudioCoroutine = null;
		currentIndex = -1;
		audioPlayerController.EndOfTrack();
		playMode = PlayMode.All;
	}

	/// <summary>
	/// Full reset: the index goes to -1, both runs stop, the lit button returns to idle (blue only
	/// in tween mode) and the source stops.
	/// </summary>
	public void StopPressed()
	{
		currentIndex = -1;
		if (PlayAllCoroutine != null)
		{
			StopCoroutine(PlayAllCoroutine);
			PlayAllCoroutine = null;
		}
		if (PlaySingleAudioCoroutine != null)
		{
			StopCoroutine(PlaySingleAudioCoroutine);
			PlaySingleAudioCoroutine = null;
		}
		if (lastUsedSAButtonScript != null)
		{
			if (TweenSpeakersScale)
			{
				LeanTween.cancel(lastUsedSAButtonScript.gameObject);
				LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				lastUsedSAButtonScript.SetButtonColorToBlue();
			}
			else
				lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
		}
		audioSource.Stop();
	}

	/// <summary>
	/// Stops the runs but keeps the clip, currentIndex and lastUsedSAButtonScript, which the resume
	/// branches of both coroutines rely on once the controller's isPaused is set.
	/// </summary>
	public void PausePressed()
	{
		if (PlayAllCoroutine != null)
		{
			StopCoroutine(PlayAllCoroutine);
			PlayAllCoroutine = null;
		}
		if (PlaySingleAudioCoroutine != null)
		{
			StopCoroutine(PlaySingleAudioCoroutine);
			PlaySingleAudioCoroutine = null;
		}
		audioSource.Pause();
	}

	/// <summary>
	/// StopAllCoroutines also ends any DancingSpeakerController coroutine, since those are started
	/// on this component. The index steps back and PlayAll restarts there; from 0 it drops to -1,
	/// which PlayAll turns back into 0, replaying the first clip.
	/// </summary>
	public void GoToPreviousTrack()
	{
		StopAllCoroutines();
		audioSource.Stop();
		if (TweenSpeakersScale && lastUsedSAButtonScript != null)
		{
			LeanTween.cancel(lastUsedSAButtonScript.gameObject);
			LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
			lastUsedSAButtonScript.SetButtonColorToBlue();
		}
		PlayAllCoroutine = null;
		PlaySingleAudioCoroutine = null;
		currentIndex--;
		PlayAll();
	}

	public void GoToNextTrack()
	{
		StopAllCoroutines();
		audioSource.Stop();
		if (lastUsedSAButtonScript != null)
		{
			if (TweenSpeakersScale)
			{
				LeanTween.cancel(lastUsedSAButtonScript.gameObject);
				LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				lastUsedSAButtonScript.SetButtonColorToBlue();
			}
			else
				lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
		}
		PlayAllCoroutine = null;
		PlaySingleAudioCoroutine = null;
		// With 3 clips, moving from 1 to 2 reaches the last track and closes Next; from -1 the
		// index lands on 0.
		currentIndex++;
		if (isLastTrack())
			audioPlayerController.morph.CloseNext();
		PlayAll();
	}

	/// <summary>
	/// A running play-all run is cancelled and the pressed clip starts solo. With no solo clip, a
	/// paused clip is discarded first, and isPaused is cleared so the new run loads the pressed
	/// clip instead of resuming. With a solo clip running, it is stopped and either ends, if the
	/// same button was pressed, or switches to the new button.
	/// </summary>
	public void RequestToPlaySASound(SAButton buttonScript)
	{
		if (PlayAllCoroutine != null)
		{
			StopCoroutine(PlayAllCoroutine);
			audioSource.Stop();
			PlayAllCoroutine = null;
			audioPlayerController.morph.CloseNext();
			audioPlayerController.morph.ClosePrevious();
			if (TweenSpeakersScale)
			{
				LeanTween.cancel(lastUsedSAButtonScript.gameObject);
				LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				lastUsedSAButtonScript.SetButtonColorToBlue();
			}
			else
				lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
			PlaySingleAudioCoroutine = PlaySingleTrack_coroutine(buttonScript.ID);
			StartCoroutine(PlaySingleAudioCoroutine);
		}
		else
		{
			if (PlaySingleAudioCoroutine == null)
			{
				if (audioPlayerController.isPaused)
				{
					audioPlayerController.isPaused = false;
					audioSource.Stop();
					if (TweenSpeakersScale)
					{
						LeanTween.cancel(lastUsedSAButtonScript.gameObject);
						LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
					}
					else
						lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
					lastUsedSAButtonScript.SetButtonColorToBlue();
				}

				currentIndex = buttonScript.ID;
				PlaySingleAudioCoroutine = PlaySingleTrack_coroutine(buttonScript.ID);
				StartCoroutine(PlaySingleAudioCoroutine);
			}
			else
			{
				StopCoroutine(PlaySingleAudioCoroutine);
				PlaySingleAudioCoroutine = null;
				audioSource.Stop();
				if (TweenSpeakersScale)
				{
					LeanTween.cancel(lastUsedSAButtonScript.gameObject);
					LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				}
				else
					lastUsedSAButtonScript.GetComponent<DancingSpeakerController>().ResetSpeakerExternally();
				lastUsedSAButtonScript.SetButtonColorToBlue();
				// currentIndex still holds the stopped clip's index set by
				// PlaySingleTrack_coroutine, so equality means the same button was pressed again.
				if (currentIndex == buttonScript.ID)
				{
					lastUsedSAButtonScript = null;
					audioPlayerController.EndOfTrack();
					currentIndex = -1;
				}
				else
				{
					lastUsedSAButtonScript = buttonScript;
					PlaySingleAudioCoroutine = PlaySingleTrack_coroutine(buttonScript.ID);
					StartCoroutine(PlaySingleAudioCoroutine);
				}
			}
		}
	}

}
