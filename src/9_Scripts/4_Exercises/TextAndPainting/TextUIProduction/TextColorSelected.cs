using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextColorSelected : MonoBehaviour
{
    public DrawTextController drawTextController;
    public GameObject LastSelectedTextColor; //The Gameobject that holds the text selected
    public GameObject LastSelectedFrameColor;//The Gameobject taht holds the Foram Color

    public void PassTheColorToTheTextControlller(Transform button) //From it I pass the the selected color to the text
    {

        
        LastSelectedTextColor.GetComponent<Image>().color = Color.clear; //This deselects the checkmark from the last selected gameobject
        (button).GetComponent<Image>().color = Color.black; //This elects the checkmark in a new selected gameobject

        drawTextController.PassColor((button).GetComponent<ColorValue>().myColor); // we pass the selected color
        LastSelectedTextColor = (button).gameObject; // we store the new gameobject
    }

    public void PassTheColorToTheTextBackground(Transform button) //From it I pass the the selected color to the text frame
    {

        LastSelectedFrameColor.GetComponent<Image>().color = Color.clear; //This deselects the checkmark from the last selected gameobject
        (button).GetComponent<Image>().color = Color.black; //This elects the checkmark in a new selected gameobject

        drawTextController.ColorTheFrame((button).GetComponent<ColorValue>().myColor); // we pass the selected color
        LastSelectedFrameColor = (button).gameObject; // we store the new gameobject
    }


}
