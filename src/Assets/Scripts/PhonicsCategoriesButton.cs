/*
 * Toggles a phonics category button on press. The PhonicsSelectionManager two levels up is given
 * the sibling index and index and supplies the sprite to show.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PhonicsCategoriesButton : MonoBehaviour, IPointerDownHandler
{

    bool pressed = false;


    public int index;
    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = !pressed;
        if (pressed)
        {
            // The manager's return value becomes the sprite, so it decides the pressed look.
            GetComponent<Image>().sprite = transform.parent.parent.GetComponent<PhonicsSelectionManager>().CategoryButtonPressed(transform.GetSiblingIndex(), index);
        }
        else
        {
            GetComponent<Image>().sprite = transform.parent.parent.GetComponent<PhonicsSelectionManager>().CategoryButtonUnselected(transform.GetSiblingIndex(), index);

        }
    }

    /// <summary>
    /// Sets sprite and state directly without calling the manager, so the manager can sync buttons
    /// itself.
    /// </summary>
    public void SetToPressed(Sprite redButton)
    {

        GetComponent<Image>().sprite = redButton;
        pressed = true;
    }

    public void SetToUnselected(Sprite greenButton)
    {
        GetComponent<Image>().sprite = greenButton;
        pressed = false;

    }



}
