/*
 * Toggles an AudioSource between playing and paused from either a collider mouse-down or a UI
 * pointer-down, swapping the button sprite to match; ExternalStop lets other code force the paused
 * look and state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler
{
    Image myImage;
    public Sprite musicButtonEnabled;
    public Sprite musicButtonDissabled;
    public AudioSource musicAudiosource;

    public void Start()
    {
        // Cached here, so ActionForMusic and ExternalStop depend on Start having run.
        myImage = GetComponent<Image>();
    }

    public void OnMouseDown()
    {
        ActionForMusic();
    }

    private void ActionForMusic()
    {
        // The current playback state picks the branch, so the sprite always follows the source.
        if (musicAudiosource.isPlaying)
        {
            myImage.sprite = musicButtonDissabled;
            musicAudiosource.Pause();
        }
        else
        {
            musicAudiosource.Play();
            myImage.sprite = musicButtonEnabled;
        }
    }
    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
       ActionForMusic();
    }

    public void ExternalStop()
    {
        myImage.sprite = musicButtonDissabled;
        musicAudiosource.Pause();
    }
}
