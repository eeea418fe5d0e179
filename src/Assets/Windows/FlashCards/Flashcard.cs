using System.Collections.Generic;
using UnityEngine;

// one flashcard: its picture, its number and its sound clips with the text of each
public class Flashcard : ScriptableObject
{
    public Sprite sprite;
    public int Id;
    public List<AudioClip> soundbytes = new List<AudioClip>();
    public List<string> soundbyteTexts = new List<string>();
}
