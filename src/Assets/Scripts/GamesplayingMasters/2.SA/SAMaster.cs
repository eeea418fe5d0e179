/*
 * Plays clips through one required AudioSource in three ways: a main track with play, pause and
 * stop; a single clip picked by an SAButton's ID; and a play-all run through audioClipsSA with a
 * gap between clips. Because all three share the source, the entry points stop whatever coroutine
 * is running first. PlaySACoroutine tracks a single clip, while PlayingAudioCoroutine holds either
 * the main-track watcher or the play-all run. ID_playing and lastUsedSAButtonScript record which
 * button is lit, so a second press on it stops playback, and TweenSpeakersScale adds a pulsing
 * scale tween to the active button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[RequireComponent(typeof(AudioSource))]
public class SAMaster : MonoBehaviour
{
	public AudioClip mainTrack;
	[HideInInspector]
	public AudioSource audioSource;

	/// <summary>
	/// -1 means no single clip is active; otherwise it is the index into audioClipsSA taken from
	/// the button's ID.
	/// </summary>
	private int ID_playing = -1;
	public List<AudioClip> audioClipsSA = new List<AudioClip>();
	private IEnumerator PlaySACoroutine;
	private WaitForSeconds pointTwo = new WaitForSeconds(0.2f);
	public List<SAButton> SAbuttons = new List<SAButton>();
	/// <summary>
	/// Read only once in Awake to build gapTime, so changing it afterwards does not alter the gap.
	/// </summary>
	public float playAllTimeGap = 7;

	private IInteractiveModuleLogic moduleLogic;

	public SAButton lastUsedSAButtonScript;
	public GameMaster gameMaster;
	public IEnumerator PlayingAudioCoroutine;
	public bool TweenSpeakersScale;
	public TMP_Text PlayAllText;
	private WaitForSeconds gapTime;
	private bool playingAll;

	public void Awake()
	{
		audioSource = GetComponent<AudioSource>();
		moduleLogic = GetComponent<IInteractiveModuleLogic>();
		gapTime = new WaitForSeconds(playAllTimeGap);
	}
	public void PauseMedia()
	{
		if (PlayingAudioCoroutine != null)
		{
			StopCoroutine(PlayingAudioCoroutine);
		}
		audioSource.Pause();
	}

	public void PlayMedia()
	{
		if (lastUsedSAButtonScript)
		{
			stopTheCurrentSACoroutine();
		}
		if (PlayingAudioCoroutine != null)
		{
			StopCoroutine(PlayingAudioCoroutine);
		}
		if (audioSource && audioSource.clip != mainTrack)
		{
			audioSource.clip = mainTrack;
		}
		audioSource.Play();
		// The watcher rewinds the source to 0 once the track ends; PauseMedia stops the watcher,
		// so a paused position is kept.
		PlayingAudioCoroutine = SoundIsPlaying();
		StartCoroutine(PlayingAudioCoroutine);
	}

	public void StopMedia()
	{
		if (PlayingAudioCoroutine != null)
		{
			StopCoroutine(PlayingAudioCoroutine);
		}
		audioSource.Stop();
		audioSource.time = 0;
	}

	public IEnumerator SoundIsPlaying()
	{
		while (audioSource.isPlaying)
		{
			yield return null;
		}

		audioSource.time = 0;
	}

	/// <summary>
	/// A running main-track or play-all coroutine is stopped and the lit button reset first. If
	/// sound is still playing, any single clip is stopped, and the pressed clip starts only if its
	/// ID differs from ID_playing. For example, with clip 3 playing, pressing button 3 leaves
	/// silence and sets ID_playing to -1. If the source is silent, the clip simply starts.
	/// </summary>
	public void RequestToPlaySASound(SAButton buttonScript)
	{
		if (PlayingAudioCoroutine != null)
		{
			StopCoroutine(PlayingAudioCoroutine);
			playingAll = false;
			if (lastUsedSAButtonScript != null)
			{
				if (TweenSpeakersScale)
				{
					LeanTween.cancel(lastUsedSAButtonScript.gameObject);
					LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				}
				lastUsedSAButtonScript.SetButtonColorToBlue();
				lastUsedSAButtonScript = null;
			}
		}

		if (audioSource.isPlaying)
		{
			if (PlaySACoroutine != null)
			{
				audioSource.Stop();
				StopCoroutine(PlaySACoroutine);
				audioSource.time = 0;
				if (lastUsedSAButtonScript != null)
				{
					if (TweenSpeakersScale)
					{
						LeanTween.cancel(lastUsedSAButtonScript.gameObject);
						LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
					}
					lastUsedSAButtonScript.SetButtonColorToBlue();
					lastUsedSAButtonScript = null;
				}
				if (PlayAllText != null)
				{
					PlayAllText.text = "Play All";
				}
			}
			if (buttonScript.ID != ID_playing)
			{
				buttonScript.ChangeButtonColor();
				ID_playing = buttonScript.ID;
				PlaySACoroutine = PlaySound_coroutine(buttonScript);
				StartCoroutine(PlaySACoroutine);
				lastUsedSAButtonScript = buttonScript;
			}
			else
			{
				ID_playing = -1;
				if (PlayAllText != null)
					PlayAllText.text = "Play All";
			}
		}
		else
		{
			ID_playing = buttonScript.ID;
			lastUsedSAButtonScript = buttonScript;
			PlaySACoroutine = PlaySound_coroutine(buttonScript);
			StartCoroutine(PlaySACoroutine);
			lastUsedSAButtonScript.ChangeButtonColor();
			if (PlayAllText != null)
			{
				PlayAllText.text = "Stop";
			}
		}
	}

	/// <summary>
	/// Takes its clip from ID_playing, so callers must set that first. When the coroutine is
	/// stopped, the cleanup after the 0.2 s polling loop is skipped, which is why the stopping
	/// methods reset the button and label themselves.
	/// </summary>
	private IEnumerator PlaySound_coroutine(SAButton buttonScript)
	{
		if (TweenSpeakersScale)
		{
			LeanTween.scale(buttonScript.gameObject, Vector3.one * 1.16f, 1.0f).setLoopPingPong(-1);
		}
		audioSource.clip = audioClipsSA[ID_playing];
		audioSource.time = 0;
		audioSource.Play();
		while (GetComponent<AudioSource>().isPlaying)
		{
			yield return pointTwo;
		}
		ID_playing = -1;
		buttonScript.SetButtonColorToBlue();
		if (TweenSpeakersScale)
		{
			LeanTween.cancel(buttonScript.gameObject);
			LeanTween.scale(buttonScript.gameObject, Vector3.one, .2f);
		}

		if (PlayAllText != null)
		{
			PlayAllText.text = "Play All";
		}
	}

	/// <summary>
	/// Expects a single clip to be active, with PlaySACoroutine and lastUsedSAButtonScript both
	/// set.
	/// </summary>
	public void MainWantsSAToStop()
	{
		StopCoroutine(PlaySACoroutine);
		PlaySACoroutine = null;
		audioSource.Stop();
		lastUsedSAButtonScript.SetButtonColorToBlue();
		lastUsedSAButtonScript = null;
		ID_playing = -1;
	}

	/// <summary>
	/// Does nothing unless a single-clip coroutine is recorded; otherwise it stops and rewinds the
	/// source and returns the button, tween and label to idle.
	/// </summary>
	public void stopTheCurrentSACoroutine()
	{
		if (PlaySACoroutine != null)
		{
			StopCoroutine(PlaySACoroutine);
			audioSource.Stop();
			PlaySACoroutine = null;
			audioSource.time = 0;
			if (lastUsedSAButtonScript != null)
			{
				lastUsedSAButtonScript.SetButtonColorToBlue();
				if (TweenSpeakersScale)
				{
					LeanTween.cancel(lastUsedSAButtonScript.gameObject);
					LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
				}
				lastUsedSAButtonScript = null;
			}
			ID_playing = -1;
			if (PlayAllText != null)
			{
				PlayAllText.text = "Play All";
			}
		}
	}

	public void StopTheMainTrackCoroutine()
	{
		if (PlayingAudioCoroutine != null)
		{
			StopCoroutine(PlayingAudioCoroutine);
		}
	}

	public void PlayAllPressed()
	{
		// playingAll is checked too because during the gap between clips the source is silent
		// while the run is still going.
		if (audioSource.isPlaying || playingAll)
		{
			playingAll = false;
			audioSource.Stop();
			PlayAllText.text = "Play All";
			stopTheCurrentSACoroutine();
			if (PlayingAudioCoroutine != null)
			{
				StopCoroutine(PlayingAudioCoroutine);
				if (lastUsedSAButtonScript != null && TweenSpeakersScale)
				{
					LeanTween.cancel(lastUsedSAButtonScript.gameObject);
					LeanTween.scale(lastUsedSAButtonScript.gameObject, Vector3.one, .2f);
					lastUsedSAButtonScript.SetButtonColorToBlue();
				}
			}
		}
		else
		{
			PlayingAudioCoroutine = PlayAllTracks_coroutine();
			StartCoroutine(PlayingAudioCoroutine);
			playingAll = true;
			PlayAllText.text = "Stop";
		}
	}

	/// <summary>
	/// Whenever SAbuttons is non-empty it is indexed with the clip index, so it needs at least as
	/// many entries as audioClipsSA. In tween mode, ChangeButtonColor is called when a clip starts
	/// and again after it ends; otherwise the speaker's own coroutine animates it. The gap is also
	/// waited after the last clip, so the label returns to Play All playAllTimeGap seconds after
	/// the final clip ends.
	/// </summary>
	private IEnumerator PlayAllTracks_coroutine()
	{
		for (int i = 0; i < audioClipsSA.Count; i++)
		{
			if (SAbuttons.Count > 0)
			{
				lastUsedSAButtonScript = SAbuttons[i];
			}
			audioSource.clip = audioClipsSA[i];
			audioSource.Play();
			if (TweenSpeakersScale && SAbuttons.Count > 0)
			{
				SAbuttons[i].ChangeButtonColor();
				LeanTween.scale(SAbuttons[i].gameObject, Vector3.one * 1.16f, 1.0f).setLoopPingPong(-1);
			}
			else if (SAbuttons.Count > 0)
				StartCoroutine(SAbuttons[i].GetComponent<DancingSpeakerController>().ClipPlaying_coroutine());
			while (audioSource.isPlaying)
			{
				yield return pointTwo;
			}
			if (TweenSpeakersScale && SAbuttons.Count > 0)
			{
				LeanTween.cancel(SAbuttons[i].gameObject.gameObject);
				LeanTween.scale(SAbuttons[i].gameObject, Vector3.one, .2f);
				SAbuttons[i].ChangeButtonColor();
			}
			yield return gapTime;
		}
		lastUsedSAButtonScript = null;
		PlayingAudioCoroutine = null;
		playingAll = false;
		PlayAllText.text = "Play All";
	}
}
