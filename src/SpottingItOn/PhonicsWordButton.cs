using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PhonicsWordButton : MonoBehaviour, IPointerDownHandler
{

    //pressed = true when the button is currently selected
    bool pressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = !pressed;

        // if button is pressed
        if (pressed)
        {
            //set this to the red button and animate the word towards the caret
            GetComponent<Image>().sprite = transform.parent.parent.parent.parent.parent.GetComponent<PhonicsSelectionManager>().IndividualWordButtonPressed(transform);
        }
        else //button deselected
        {
            GetComponent<Image>().sprite = transform.parent.parent.parent.parent.parent.GetComponent<PhonicsSelectionManager>().IndividualWordButtonDeselected(transform);
        }
    }

    //when the tab is visited first time,  turn this button to red
    public void SetToPressed(Sprite redButton)
    {
        GetComponent<Image>().sprite = redButton;
        pressed = true;
    }

    //when the tab is visited first time,  turn this button to yellow for no matches
    public void SetToUnselected(Sprite yellowButton)
    {
        GetComponent<Image>().sprite = yellowButton;
        pressed = false;
    }
}
