/*
 * Handles recognised voice commands for a naming exercise. A command that matches a voice word
 * hides the target at the same index with a temporary effect, notifies the NameItManager and plays
 * this object's sound. Each word takes effect only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NameAndDissapearVoiceActions : MonoBehaviour, IVoiceActions
{
    public string[] VoiceWords;
    public bool[] alreadyUsed;
    public List<GameObject> targets = new List<GameObject>();
    public Transform explotionEffect;
    public NameItManager nameItManager;
    private AudioSource audioSource;



    public void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        // Sized from targets, so VoiceWords and targets must share their order and VoiceWords must
        // be no longer than targets.
        alreadyUsed = new bool[targets.Count];
    }
    public void ExecuteWordCommands(string voiceCommand)
    {
        Debug.Log(voiceCommand);


        // An exact, case-sensitive match; unknown words return -1 and are ignored.
        int indexOf = Array.IndexOf(VoiceWords, voiceCommand);

        if( indexOf != -1)
        {
            if (alreadyUsed[indexOf] == false)
            {
                alreadyUsed[indexOf] = true;
                StartCoroutine(VanishTarget_coroutine(indexOf));
                nameItManager.ChangeInObjects();
                audioSource.Play();
            }
        }

    }

    public string[] ReturnTheVoiceWords()
    {
        return VoiceWords;
    }

    /// <summary>
    /// Spawns a copy of the effect at the target, hides the target at once and destroys the copy
    /// after 1.2 s.
    /// </summary>
    private IEnumerator VanishTarget_coroutine(int index)
    {
        Transform explotion = Instantiate(explotionEffect.transform);
        explotion.position = targets[index].transform.position;
        explotion.gameObject.SetActive(true);
        targets[index].SetActive(false);
        yield return new WaitForSeconds(1.2f);
        explotion.gameObject.SetActive(false);
        Destroy(explotion.gameObject);
        yield return null;
    }

}
