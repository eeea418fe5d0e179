/*
 * Editor-creatable asset holding a lesson's word-list audio clips.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class WordListSoundLinks : ScriptableObject
{
    public List<AudioClip> LessonWordListSounds = new List<AudioClip>();
}
