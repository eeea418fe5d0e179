/*
 * Plain data holder for an English text, a Greek text and an image path.
 */
using UnityEngine;

public class WordListData
{
    public string EnglishText;
    public string GreekText;
    public string ImagePath;
}
