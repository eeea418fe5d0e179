/*
 * One clickable ring in a CircleComponent. Pressing it toggles its selection: selecting fills the
 * Image in blue from its current fill to full over 0.4 s, and deselecting empties it at once. It
 * then tells the parent to recount. The parent drives the result views and enables or disables the
 * slot's raycasts. Clicks are ignored while the parent's check button is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CircleSlot : MonoBehaviour, IPointerDownHandler
{
    public bool isCorrect;
    public bool isSelected;
    private CircleComponent circleComponent;
    public Image circleImage;
    private Color ValrirexBlue = new Color(0, 0.4f, 0.8f, 1);
    private Color ValrirexGreen = new Color(0, 0.8f, 0, 1);
    public void Awake()
    {
        // The ring starts empty. The parent is found up the hierarchy, so this slot must sit under
        // a CircleComponent.
        circleImage = GetComponent<Image>();
        circleImage.fillAmount = 0;
        circleComponent = GetComponentInParent<CircleComponent>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!circleComponent.soloCheckButton.isSelected)
        {
            if (circleComponent.Slots.Count == 2) //if its e or i
            {
                // With exactly two slots in one-circle mode, the other slot is cleared before this
                // one toggles, so at most one stays selected.
                if (circleComponent.allowOnlyOneCircle)
                {
                    if (circleComponent.Slots[0].gameObject == gameObject)
                    {
                        circleComponent.Slots[1].SetToClear();
                    }
                    else
                    {
                        circleComponent.Slots[0].SetToClear();
                    }
                }
                isSelected = !isSelected;
                if (isSelected)
                {
                    circleImage.color = ValrirexBlue;
                    // Cancels any fill tween still running so two tweens never write fillAmount
                    // together. The new tween starts from the current fill, so a half-filled ring
                    // continues rather than restarting.
                    LeanTween.cancel(gameObject);
                    LeanTween.value(gameObject, circleImage.fillAmount, 1, 0.4f).setOnUpdate(FillCircle);
                }
                else
                {
                    circleImage.fillAmount = 0;
                }
            }
            else //if its o a y a u
            {
                isSelected = !isSelected;
                if (isSelected)
                {
                    if (circleComponent.allowOnlyOneCircle)
                    {
                        // Clearing every slot, including this one, keeps a single selection in
                        // one-circle mode.
                        circleComponent.ResetAllSlots();
                        isSelected = true; // because the ResetAllSlots function has made all selsected false
                    }
                    circleImage.color = ValrirexBlue;
                    LeanTween.cancel(gameObject);
                    LeanTween.value(gameObject, circleImage.fillAmount, 1, 0.4f).setOnUpdate(FillCircle);
                }
                else
                {
                    circleImage.fillAmount = 0;
                }
            }

            // Runs after every toggle, so the parent's count, the check button and CircleLogic all
            // see the new state.
            circleComponent.SlotClicked();
        }
    }
    /// <summary>
    /// Shows a checked result as a full ring, green when this slot is correct and red when not.
    /// CircleComponent.Check calls it for selected slots.
    /// </summary>
    public void VisualizeResult()
    {
        circleImage.fillAmount = 1;
        if (isCorrect)
        {
            circleImage.color = ValrirexGreen;
        }
        else //isWrong
        {
            circleImage.color = Color.red;
        }
    }
    public void ShowOnlyCorrect()
    {
        DissableSlots();
        if (isCorrect)
        {
            circleImage.color = ValrirexGreen;
            circleImage.fillAmount = 1;
        }
        else
        {
            circleImage.color = Color.clear;
            circleImage.fillAmount = 0;
        }
    }
    /// <summary>
    /// Restores the checked view after the correct answers were shown. Selected slots get a full
    /// green or red ring, and unselected ones are emptied.
    /// </summary>
    public void RevertToChecked()
    {
        if (isSelected)
        {
            circleImage.fillAmount = 1;
            if (isCorrect)
            {
                circleImage.color = ValrirexGreen;
            }
            else
            {
                circleImage.color = Color.red;
            }
        }
        else
        {
            circleImage.color = Color.blue;
            circleImage.fillAmount = 0;
        }
    }
    public void SetToClear()
    {
        // Cancels the fill tween first, so a running tween cannot refill the ring after it is
        // emptied.
        LeanTween.cancel(gameObject);
        circleImage.fillAmount = 0;
        circleImage.color = ValrirexBlue;
        isSelected = false;
    }
    public void DissableSlots()
    {
        circleImage.raycastTarget = false;
    }
    public void EnableSlots()
    {
        // Leaves raycasts off while the parent's check button is selected, so the slots stay
        // locked during the result view.
        if (!circleComponent.soloCheckButton.isSelected)
        {
            circleImage.raycastTarget = true;
        }
    }
    public void FillCircle(float val)
    {
        circleImage.fillAmount = val;
    }
}
