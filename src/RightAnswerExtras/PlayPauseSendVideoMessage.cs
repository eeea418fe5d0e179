using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayPauseSendVideoMessage : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Sprite playButton;
    public Sprite pauseButton;
    public VideoManager videoManager;
    public Image buttonImage;

    //Animated buttons
    public GameObject button;
    public GameObject shadow;
    //scale the button at scaleFactor and move it down a little at the same time
    //then bring in back to its original position and animate it back up to its size
    //Also add transparency to the shadow when the pin is depressed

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

        LeanTween.scale(button, Vector3.one * 0.8f, 0.3f).setEasePunch();
        LeanTween.scale(shadow, Vector3.one * 0.9f, 0.3f).setEasePunch();
        LeanTween.alpha(shadow.transform as RectTransform, 1, 0.3f).setEasePunch();
    }

    public void SetToPlay()
    {
        buttonImage.sprite = playButton;
    }

    public void SetToPause()
    {
        buttonImage.sprite = pauseButton;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);

        LeanTween.scale(button, Vector3.one, 0.3f);
        LeanTween.scale(shadow, Vector3.one * 1.2f, 0.3f);
        LeanTween.alpha(shadow.transform as RectTransform, 0.9f, 0.3f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);

        LeanTween.scale(button, Vector3.one * 0.9f, 0.3f);
        LeanTween.scale(shadow, Vector3.one, 0.3f);
        LeanTween.alpha(shadow.transform as RectTransform, 1, 0.3f);
    }
}
