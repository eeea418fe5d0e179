/*
 * Polls the video player each frame and shows the particle object only while the video is not
 * playing, hiding it when playback starts and showing it again when playback stops.
 */
using UnityEngine;
using UnityEngine.Video;

public class StopParticleEffectIfVideoIsPlaying : MonoBehaviour
{
    public VideoPlayer myVideoPlayer;
    public GameObject myParticleSystem;
    /// <summary>
    /// Last seen playback state; SetActive is only called when the player's state differs from this
    /// flag, so each change is handled once.
    /// </summary>
    public bool VideoIsPlaying;

    private void OnEnable()
    {
    }
    void Update()
    {
        if (VideoIsPlaying == true)
        {
            if (myVideoPlayer.isPlaying == false)
            {
                VideoIsPlaying = false;
                myParticleSystem.SetActive(true);
            }
        }
        else
        {
            if (myVideoPlayer.isPlaying == true)
            {
                VideoIsPlaying = true;
                myParticleSystem.SetActive(false);
            }
        }
    }
}
