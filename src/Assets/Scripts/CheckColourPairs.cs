/*
 * Checks a colour-matching exercise when pressed. Each small-letter image must share its colour
 * with the capital-letter image at the same index, and no colour may be white or used by more than
 * one pair. The result plays the Correct or Wrong clip through the MatchLogic audio source.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CheckColourPairs : MonoBehaviour,IPointerDownHandler
{
    public MatchLogic logic;
    public List<Image> smallLettersImages = new List<Image>();
    public List<Image> capitalLettersImages = new List<Image>();
    
    public void OnPointerDown(PointerEventData eventData)
    {
        bool isCorrect = true;
        List<Color> colorList = new List<Color>();
        colorList.Add(Color.white); // so color cant be white
        // Assumes capitalLettersImages has at least as many entries as smallLettersImages, and an
        // empty list passes. Example: pairs red/red and blue/blue pass, while red/red and red/red
        // fail because red repeats.
        for (int i = 0; i < smallLettersImages.Count; i++)
        {
            if (smallLettersImages[i].color != capitalLettersImages[i].color)
            {
                isCorrect = false;
                break;
            }
            for (int j = 0; j < colorList.Count; j++)
            {
                if (smallLettersImages[i].color == colorList[j])
                {
                    isCorrect = false; // so the color is used twice at least
                    // This break leaves only the inner loop, so the outer loop still adds the
                    // colour, but isCorrect stays false.
                    break;
                }
            }
            colorList.Add(smallLettersImages[i].color);
        }
        if (isCorrect)
        {
            logic.audioSource.PlayOneShot(logic.Correct);
        }
        else
        {
            logic.audioSource.PlayOneShot(logic.Wrong);
        }
    }
}
