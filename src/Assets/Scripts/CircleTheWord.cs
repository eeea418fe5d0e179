/*
 * A variant of a circle slot that marks selection by tinting its Image instead of filling a ring.
 * It is blue while selected, clear when not, and green or red in the result views. A press toggles
 * isSelected and calls the parent CircleComponent's SlotClicked. That recount copies this
 * isSelected onto the CircleSlot on the same object. Presses are ignored while the parent's check
 * button is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CircleTheWord : MonoBehaviour, IPointerDownHandler
{
    public bool isCorrect;
    public bool isSelected;
    public CircleComponent circleComponent;
    private Color ValrirexBlue = new Color(0, 0.4f, 0.8f, 1);
    private Color ValrirexGreen = new Color(0, 0.8f, 0, 1);

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!circleComponent.soloCheckButton.isSelected)
        {
            if (circleComponent.Slots.Count == 2) //if its e or i
            {
                // With exactly two slots, the other slot is cleared and deselected before this one
                // toggles, without consulting allowOnlyOneCircle. Both slots must carry
                // CircleTheWord.
                if (circleComponent.Slots[0].gameObject == gameObject)
                {
                    circleComponent.Slots[1].GetComponent<Image>().color = Color.clear;
                    circleComponent.Slots[1].GetComponent<CircleTheWord>().isSelected = false;
                }
                else
                {
                    circleComponent.Slots[0].GetComponent<CircleTheWord>().isSelected = false;
                    circleComponent.Slots[0].GetComponent<Image>().color = Color.clear;
                }
                isSelected = !isSelected;
                if (isSelected)
                {
                    GetComponent<Image>().color = ValrirexBlue;
                }
                else
                {
                    GetComponent<Image>().color = Color.clear;
                }
                circleComponent.SlotClicked();
            }
            else //if its such as o o a u y
            {
                // With any other slot count, words toggle independently and several may be
                // selected at once.
                isSelected = !isSelected;
                if (isSelected)
                {
                    GetComponent<Image>().color = ValrirexBlue;
                }
                else
                {
                    GetComponent<Image>().color = Color.clear;
                }
                circleComponent.SlotClicked();
            }
        }
    }
    /// <summary>
    /// Colour-only result: green when correct and red when not. The caller decides which words
    /// reach this.
    /// </summary>
    public void VisualizeResult()
    {
        if (isCorrect)
        {
            GetComponent<Image>().color = ValrirexGreen;
        }
        else //isWrong
        {
            GetComponent<Image>().color = Color.red;
        }
    }
    public void ShowOnlyCorrect()
    {
        DissableSlots();
        if (isCorrect)
        {
            GetComponent<Image>().color = ValrirexGreen;
        }
        else
        {
            GetComponent<Image>().color = Color.clear;
        }
    }
    public void RevertToChecked() 
    {
        if (isSelected)
        {
            if (isCorrect)
            {
                GetComponent<Image>().color = ValrirexGreen;
            }
            else
            {
                GetComponent<Image>().color = Color.red;
            }
        }
        else
        {
            GetComponent<Image>().color = Color.clear;
        }
    }
    /// <summary>
    /// Clears only the tint; isSelected is left unchanged.
    /// </summary>
    public void SetToClear()
    {
        GetComponent<Image>().color = Color.clear;
    }
    public void DissableSlots()
    {
        GetComponent<Image>().raycastTarget = false;
    }
    public void EnableSlots()
    {
        // Keeps raycasts off while the parent's check button is selected.
        if (!circleComponent.soloCheckButton.isSelected)
        {
            GetComponent<Image>().raycastTarget = true;
        }
    }

}
