/*
 * Animates a speaker image in step with an audio clip. On start it may take its AudioSource and
 * clip from a SAButton's master. A press starts a coroutine that samples the source while it plays
 * that clip. The coroutine scales the speaker's first child to the loudness and switches between
 * idle and loud sprites. At the end it returns to the sleeping sprite. Hover sprites apply only
 * while no playback coroutine runs, and ResetSpeakerExternally stops and resets everything.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DancingSpeakerController : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    Image mrSpeaker;
    public AudioSource audioSource;
    public Sprite sleeping, idle, loud;
    /// <summary>
    /// Non-null exactly while a playback coroutine is tracked; it guards against starting two.
    /// </summary>
    IEnumerator ClipPlayingCoroutine = null;
    public float clipLoudness;
    public int sampleDataLength = 512;
    float[] clipSampleData;

    GameObject speakerBelly;
    AudioClip myAudioClip;

    // Start is called before the first frame update
    public IEnumerator Start()
    {
        // Lets one frame pass before reading the children and the SAButton.
        yield return null;
        speakerBelly = transform.GetChild(0).gameObject;
        mrSpeaker = GetComponent<Image>();
        clipSampleData = new float[sampleDataLength];
        SAButton SAButtonScript = GetComponent<SAButton>();
        if (SAButtonScript != null)   //set in this case by  SAButton
        {
            audioSource = SAButtonScript.master.audioSource;
            // Uses the SAButton ID as an index into the master's clip array.
            myAudioClip = SAButtonScript.master.audioClipsSA[SAButtonScript.ID];
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A press only starts watching the source and does not play audio.
        if (ClipPlayingCoroutine == null)
        {
            ClipPlayingCoroutine = ClipPlaying_coroutine();
            StartCoroutine(ClipPlayingCoroutine);
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (ClipPlayingCoroutine == null)
            mrSpeaker.sprite = idle;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (ClipPlayingCoroutine == null)
            mrSpeaker.sprite = sleeping;
    }

    public IEnumerator ClipPlaying_coroutine()
    {
        // Two frames pass first; if the source is not then playing this clip, the loop is skipped
        // and the speaker goes to sleep.
        yield return null;
        yield return null;
        float SmushAmount = 1;
        while (audioSource.isPlaying && audioSource.clip == myAudioClip)
        {
            // Reads sampleDataLength samples starting at the current playback position.
            audioSource.clip.GetData(clipSampleData, audioSource.timeSamples); //I read this goes from 0 - 1
            clipLoudness = 0;
            foreach (var sample in clipSampleData)
            {
                clipLoudness += Mathf.Abs(sample);
            }
            // Mean absolute amplitude of the sampled block.
            clipLoudness /= sampleDataLength; //clipLoudness is what you are looking for

            if (clipLoudness > 0.1f)
            {
                // Scale is six times the loudness, clamped to 1..1.4. At loudness 0.2 the scale is
                // 1.2 with the loud sprite. At 0.15 it gives 0.9, clamped to 1 with idle. At 0.3
                // it gives 1.8, clamped to 1.4.
                SmushAmount = clipLoudness * 6;
                if (SmushAmount > 1.4f)
                {
                    SmushAmount = 1.4f;
                    mrSpeaker.sprite = loud;
                }
                else if (SmushAmount < 1f)
                {
                    SmushAmount = 1f;
                    mrSpeaker.sprite = idle;
                }
                else
                {
                    mrSpeaker.sprite = loud;
                }
            }
            else
            {
                SmushAmount = 1;
                mrSpeaker.sprite = idle;
            }

            // The 0.19 s tween finishes just before the next 0.2 s sample.
            LeanTween.scale(speakerBelly, SmushAmount * Vector3.one, 0.19f);
            yield return new WaitForSeconds(0.2f);
        }
        LeanTween.scale(speakerBelly, Vector3.one, 0.1f);
        mrSpeaker.sprite = sleeping;

        // Cleared so later presses and hovers work again.
        ClipPlayingCoroutine = null;
    }

    public void SetAudioClip(AudioClip audioClip)
    {
        // Changes which clip the playback loop accepts; a different clip on the source ends the
        // loop.
        myAudioClip = audioClip;
    }
    public void ResetSpeakerExternally()
    {
        if (ClipPlayingCoroutine != null)
        {
            StopCoroutine(ClipPlayingCoroutine);            
            ClipPlayingCoroutine = null;
        }
        mrSpeaker.sprite = sleeping;
        // Sets the scale directly; a running scale tween is not cancelled here.
        speakerBelly.transform.localScale = Vector3.one;
    }
}
