/*
 * Toggles video playback through VideoManager messages and swaps an Image sprite. The sprite shows
 * the next action: the play sprite after pausing and the pause sprite after playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayPauseSendVideoMessageSimple : MonoBehaviour, IPointerDownHandler
{
    public Sprite playButton;
    public Sprite pauseButton;
    public VideoManager videoManager;
    public Image buttonImage;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (videoManager.videoPlayer.isPlaying)
        {
            videoManager.ReceiveMessage(VideoMessages.PAUSE);
            buttonImage.sprite = playButton;
        }
        else
        {
            videoManager.ReceiveMessage(VideoMessages.PLAY);
            buttonImage.sprite = pauseButton;
        }
    }

    /// <summary>
    /// These setters let other code sync the icon without sending any video message.
    /// </summary>
    public void SetToPlay()
    {
        buttonImage.sprite = playButton;
    }

    public void SetToPause()
    {
        buttonImage.sprite = pauseButton;
    }
}
