/*
 * A true-or-false answer button. On pointer down it toggles its own Image between the default and
 * selected sprites and hands its GameObject to trueOrFalseComponent. SetToCorrect and SetToWrong
 * change only the sprite. SetToSelected and SetToDefault set the flag and the sprite together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class FourStateTrueOrFalseButton : MonoBehaviour, IPointerDownHandler
{

    public int ID;
    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;  
    public bool isSelected = false;

    public TrueOrFalseComponent trueOrFalseComponent;

    public void ButtonClicked()
    {
        ChangeButtonState();
        trueOrFalseComponent.ButtonPressed(gameObject);
      
    }
       
    
    public void ChangeButtonState()
    {
        isSelected = !isSelected;

        if (isSelected)
            GetComponent<Image>().sprite = selected;
        else
            GetComponent<Image>().sprite = defaultIcon;    
    }

    public void SetToCorrect()
    {
        GetComponent<Image>().sprite = correct;
    }
    
    public void SetToWrong()
    {
        GetComponent<Image>().sprite = wrong;
    }

    public void SetToSelected()
    {
        isSelected = true;
        GetComponent<Image>().sprite = selected;
    }
    public void SetToDefault()
    {
        isSelected = false;
        GetComponent<Image>().sprite = defaultIcon;
    }

    /// <summary>
    /// Input is switched through the Image's raycastTarget, so a disabled button stops getting
    /// OnPointerDown but stays visible.
    /// </summary>
    public void EnableButton()
    {
        GetComponent<Image>().raycastTarget = true;
    }

    public void DissableButton()
    {
        GetComponent<Image>().raycastTarget = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        ButtonClicked();
    }
}
