/*
 * Shows a drag-and-drop slot's answer as a letter, offset from 'A' by the option index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class LetterDisplay : MonoBehaviour
{
    public DragAndDropSlot mySlot;
    public TMP_Text ChangingText;

    public void Awake()
    {
        // Updates the letter each time the slot raises OnVariableChange.
        mySlot.OnVariableChange += OnValueChange;
    }

    public void ColorChange(Color selectedColor)
    {
        ChangingText.color = selectedColor;

        // Exact red values pick the case: 0 or 1 shows the selected option, and anything else
        // shows the correct one.
        if (selectedColor.r == 0f) //mavi / correct
        {
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.selectedID);
        }
        else if (selectedColor.r == 1f) //kirmizi / wrong
        {
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.selectedID);
        }
        else  //siyah yesil  / not selected
        {
            ChangingText.text = char.ConvertFromUtf32(65 + mySlot.correctID);
        }
    }

    private void OnValueChange(int selectedButton)
    {
        // -1 marks an empty slot and clears the letter; otherwise an index of 2 becomes "C".
        if (selectedButton == -1)
        {
            ChangingText.text = string.Empty;
        }
        else
        {
            ChangingText.text = char.ConvertFromUtf32(65 + selectedButton);
        }
    }

    public void ShowCorrect()
    {
        ChangingText.text = char.ConvertFromUtf32(65 + mySlot.correctID);
    }
}
