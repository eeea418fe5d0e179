/*
 * A press toggles the hidden text between a visible color and fully clear, and recolors the icon
 * to match; Hide clears the text and deactivates this button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;

public class ShowButton : MonoBehaviour, IPointerDownHandler
{
    public TMP_Text hiddenText;
    public bool isSelected;

    Color BlueText = new Color(0, 0.4f, 0.8f, 1);
    Color BlueButton = new Color(0.96f, 0.407f, 0.75f, 1);
    Color OrangeButton = new Color(0.945f, 0.529f, 0.105f, 1);

    public Image CrossOff;
    public Image showButtonIcon;

    public void OnPointerDown(PointerEventData eventData)
    {
        // When isSelected is true, the text shows with the orange icon; when false, the text
        // becomes transparent.
        isSelected = !isSelected;

        if(isSelected)
		{
            showButtonIcon.color = OrangeButton;
            hiddenText.color = BlueText;
		}
        else
		{
            showButtonIcon.color = BlueButton;
            hiddenText.color = Color.clear;
        }
    }

    public void Hide()
	{
        hiddenText.color = Color.clear;
        gameObject.SetActive(false);
    }
}
