/*
 * Switches a button between blue and orange sprites on each press and reports its ID to an
 * optional WriteComponent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WriteButton : MonoBehaviour, IPointerDownHandler {

    public bool isBlue = true;
    public int ID;
    public Sprite Blue;
    public Sprite Orange;
    public WriteComponent writeComponent;

    public bool isSelected = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        isSelected = !isSelected;

        // The component is told about the press before the colour changes.
        if (writeComponent != null)
            writeComponent.ButtonPressed(ID);

        isBlue = !isBlue;

        if (isBlue)
            GetComponent<Image>().sprite = Blue;
        else
            GetComponent<Image>().sprite = Orange;
    }

    /// <summary>
    /// The two setters force a colour without touching isSelected or notifying the component.
    /// </summary>
    public void SetButtonColorToBlue()
    {
        isBlue = true;
        GetComponent<Image>().sprite = Blue;
    }

    public void SetButtonColorToOrange()
    {
        isBlue = false;
        GetComponent<Image>().sprite = Orange;

    }

}
