/*
 * Holds four eye controllers, a colour, an id and sound clips for one verb row; RequestToPlaySound
 * plays the clip at the given index as a one-shot.
 */
using System.Collections.Generic;
using UnityEngine;

public class IrregularVerbsComponent : MonoBehaviour
{
    public EyeController InfinitiveEye;
    public EyeController SimplePastEye;
    public EyeController PastParticipleEye;
    public EyeController GreekEye;
    public AudioSource audioSource;
    public Color ValrirexBlue;
    public int id;
    public List<AudioClip> sounds = new List<AudioClip>();



    public void RequestToPlaySound(int id)
    {
        audioSource.PlayOneShot(sounds[id]);
    }
}
