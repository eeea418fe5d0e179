/*
 * Highlights one child text at a time: the child at the given index turns orange, and the
 * previously chosen child goes back to white.
 */
using UnityEngine;
using TMPro;

public class ColorTheLetter : MonoBehaviour
{
    public Color Orange;
    /// <summary>
    /// -1 means nothing has been highlighted yet.
    /// </summary>
    public int LastPressedLetterID = -1;
    public void ColorIn(int id)
    {
      if(LastPressedLetterID != -1)
        transform.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
      LastPressedLetterID = id;
      transform.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Orange;
    }
}
