/*
 * A toggle button that switches its Image between the Blue and Orange sprites. Turning orange
 * starts a coroutine that plays the clip once, then sets the button back to Blue when the source
 * stops playing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayMeOneShot : MonoBehaviour, IPointerDownHandler
{
    public AudioSource myAudioSourse;
    public AudioClip myClip;
    public Sprite Blue;
    public Sprite Orange;

    private bool isBlue = true;

    public void OnEnable()
    {
        isBlue = true;
        GetComponent<Image>().sprite = Blue;
    }



    public void OnPointerDown(PointerEventData eventData)
    {
        // A second press while the clip plays turns the button Blue again, but it does not stop
        // the coroutine that is already running.
        isBlue = !isBlue;

        if (isBlue)
        {
            GetComponent<Image>().sprite = Blue;
        }
        else
        {
            GetComponent<Image>().sprite = Orange;
            StartCoroutine(PlayOneShot_coroutine());
        }
    }

    public IEnumerator PlayOneShot_coroutine()
    {
        //Make sure the audio plays from start
        myAudioSourse.Stop();
        yield return null;
        yield return null;
        myAudioSourse.PlayOneShot(myClip);

        // Checked once per frame until the source reports that it is no longer playing.
        while (myAudioSourse.isPlaying)
        {
            yield return null;
        }
        GetComponent<Image>().sprite = Blue;
        isBlue = true;
    }
}
