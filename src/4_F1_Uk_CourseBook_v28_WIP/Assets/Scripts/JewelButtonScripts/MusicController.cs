/*
 * Toggles one AudioSource between playing and paused on each MusicButtonPressed call.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public AudioSource audioSource;

    public void MusicButtonPressed()
    {
        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }
        else
        {
            audioSource.Play();
        }

    }
}
