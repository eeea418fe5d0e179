/*
 * Toggles video playback by sending PLAY or PAUSE to the VideoManager on a pointer press and swaps
 * the RawImage texture. Other code can call SetToPlay and SetToPause to set the icon directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayPauseButton : MonoBehaviour, IPointerDownHandler
{
    public VideoManager videoManager;
    public Texture2D play;
    public Texture2D pause;

    public void OnPointerDown(PointerEventData eventData)   
    {
        // The texture shows the new state: pause after pausing, play after playing.
        if (videoManager.videoPlayer.isPlaying)
        {
            videoManager.ReceiveMessage(VideoMessages.PAUSE);
            GetComponent<RawImage>().texture = pause;
        }
        else
        {
            videoManager.ReceiveMessage(VideoMessages.PLAY);
            GetComponent<RawImage>().texture = play;
        }
    }

    public void SetToPlay()
    {
        GetComponent<RawImage>().texture = play;
    }

    public void SetToPause()
    {
        GetComponent<RawImage>().texture = pause;
    }
}
