using UnityEngine;
using UnityEngine.UI;

// the part of the audio player that changes shape: the previous and next buttons open and close,
// the pause button shows pause while a track plays and resume while it is paused
public class AudioPlayerMorph : MonoBehaviour
{
    public GameObject previousButton;
    public GameObject nextButton;
    public Image pauseButtonImage;
    public Sprite pauseSprite;
    public Sprite resumeSprite;

    public void ShowPrevious()
    {
        Open(previousButton);
    }

    public void ClosePrevious()
    {
        Close(previousButton);
    }

    public void ShowNext()
    {
        Open(nextButton);
    }

    public void CloseNext()
    {
        Close(nextButton);
    }

    public void ShowPause()
    {
        pauseButtonImage.gameObject.SetActive(true);
        pauseButtonImage.sprite = pauseSprite;
    }

    public void ShowResume()
    {
        pauseButtonImage.sprite = resumeSprite;
    }

    public void ClosePause()
    {
        pauseButtonImage.gameObject.SetActive(false);
    }

    void Open(GameObject button)
    {
        if (button.activeSelf) return;
        button.SetActive(true);
        button.transform.localScale = new Vector3(0f, 1f, 1f);
        LeanTween.scaleX(button, 1f, 0.2f).setEaseOutSine();
    }

    void Close(GameObject button)
    {
        LeanTween.cancel(button);
        button.transform.localScale = Vector3.one;
        button.SetActive(false);
    }
}
