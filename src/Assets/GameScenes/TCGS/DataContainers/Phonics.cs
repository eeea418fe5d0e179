/*
 * Editor-creatable asset for one phonics word: its text, picture, spoken sound, letters and
 * per-part clips.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class Phonics : ScriptableObject
{
    [SerializeField]
    public string word;
    [SerializeField]
    public Sprite sprite;
    [SerializeField]
    public AudioClip wordSound;
    [SerializeField]
    public List<string> letters = new List<string>();
    [SerializeField]
    public List<AudioClip> phonicSyllabels = new List<AudioClip>();

    /// <summary>
    /// Defaults to 1.4 unless changed in the asset.
    /// </summary>
    [SerializeField]
    public float scaleValue = 1.4f;
}
