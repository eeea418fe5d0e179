/*
 * Loads a clip from Resources through a path built from the parent object's name and this object's
 * sibling index. It then plays the clip on an AudioSource, stopping any playback already in
 * progress first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlaySound : MonoBehaviour, IPointerDownHandler
{
    public AudioClip audioClip;
    public bool isSelected;
    public AudioSource audioSource;

    public void PlayTheSound()
    {
        // When no AudioSource is assigned, the first one found in the scene is used.
        if (audioSource == null)
        {
            audioSource = FindObjectOfType<AudioSource>();
        }
        //doing this path system to find the audioClip from the resources library
        string parentName = gameObject.transform.parent.name;
        string myName = string.Empty;
        // Only sibling positions 0, 3 and 6 map to a clip name, so any other index leaves myName
        // empty. For example, parent "Go" at index 3 gives the path "Irregular Verbs/Go/Audio 02".
        switch (transform.GetSiblingIndex())
        {
            case 0:
                myName = "Audio 01";
                break;
            case 3:
                myName = "Audio 02";
                break;
            case 6:
                myName = "Audio 03";
                break;
            default:
                break;
        }
        string myPath = "Irregular Verbs/" + parentName + "/" + myName;
        audioClip = Resources.Load<AudioClip>(myPath);

        // Either way, the newly loaded clip replaces the source's clip and plays from the start.
        if (audioSource.isPlaying == false)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();

            audioSource.clip = audioClip;
            audioSource.Play();
        }

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayTheSound();
    }
}
