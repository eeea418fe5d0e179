using UnityEngine;
using UnityEngine.UI;

// the audio player's main button: play while nothing plays, stop while a track plays or is paused
public class PlayStopButton : MonoBehaviour
{
    public Image buttonImage;
    public Sprite playSprite;
    public Sprite stopSprite;
    public bool isStopButton;

    public void SetButtonToStopped()
    {
        isStopButton = true;
        buttonImage.sprite = stopSprite;
    }

    public void SetButtonToPlay()
    {
        isStopButton = false;
        buttonImage.sprite = playSprite;
    }
}
