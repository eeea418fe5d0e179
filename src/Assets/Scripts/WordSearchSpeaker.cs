using UnityEngine;

public class WordSearchSpeaker : MonoBehaviour
{
    public WordSearchManager wordSearchManager;
    public bool isSelected = false;
    public AudioSource audioSource;

    //When we click the speaker symbol we play the sound from top 
    public void SpeakerClicked()
    {
        isSelected = !isSelected;

        string placementPath = wordSearchManager.ReturnAudioPath();

        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        //nullpath happens quite often, it's easier to just catch it out here...and we don't want to delete the label checks in WordSearch Manager
        if (placementPath != null)
        {
            audioSource.PlayOneShot(Resources.Load<AudioClip>(placementPath));
        }

    }
}
