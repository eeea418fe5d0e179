/*
 * Shows or hides a strike line and the correct text by colouring them Granite or Color.clear,
 * following writeButton.isSelected. ShowAll reveals both and turns the button orange;
 * HideIfWasNotSelected hides them again and turns the button blue, but only when the button is not
 * selected.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CrossOffComponent : MonoBehaviour
{
    public bool selected;
    public Image CrossOffLine;
    public Color Granite;
    public TMP_Text CorrectText;
    public OrangeBlueToggleButton writeButton;
    public void WriteButtonPressed(){
      if(writeButton.isSelected){
        CrossOffLine.color = Granite;
        CorrectText.color = Granite;
      }
      else{
        CrossOffLine.color = Color.clear;
        CorrectText.color = Color.clear;
      }
    }

    public void ShowAll(){
      CrossOffLine.color = Granite;
      CorrectText.color = Granite;
      writeButton.SetButtonColorToOrange();
    }

    public void HideIfWasNotSelected(){
      if(!writeButton.isSelected){
        CrossOffLine.color = Color.clear;
        CorrectText.color = Color.clear;
        writeButton.SetButtonColorToBlue();
      }
    }
}
