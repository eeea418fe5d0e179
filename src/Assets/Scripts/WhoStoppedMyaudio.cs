/*
 * Latches trigger1 to true the first frame this GameObject's AudioSource is found playing; nothing
 * here ever sets it back.
 */
using UnityEngine;

public class WhoStoppedMyaudio : MonoBehaviour
{
    AudioSource audioSource;
    bool trigger1 = false;

    public void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (audioSource.isPlaying == true && trigger1 == false)
        {
            trigger1 = true;
            
        }
    }
}
