/*
 * A multiple-choice answer button that toggles between default and selected sprites when picked.
 * It can also be set to correct or wrong sprites for marking. Picks are reported to
 * MultipleChoiceComponent, and EnableButton and DissableButton turn pointer hits on its own Image
 * on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FourStateMultipleChoicesButton : MonoBehaviour, IPointerDownHandler
{
    public int ID;
    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;
    public bool isSelected;
    
    public CanvasRenderer myRenderer;
    public MultipleChoiceLogic multipleChoiceLogic;
    public MultipleChoiceComponent multipleChoiceComponent;
    

#pragma warning disable
    public void ButtonClicked() {
        IInteractiveButton logicHandler;

        // While the game master's check or show-all toggle is on, the pick is refused with a
        // complaint and the state stays unchanged.
        if(multipleChoiceLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().isToggleOn()) {
            logicHandler = multipleChoiceLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>();
            logicHandler.Complain();
            return;
        }else if (multipleChoiceLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().isToggleOn()){
           logicHandler = multipleChoiceLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>();
            logicHandler.Complain();
            return;
        }

        ChangeButtonState();
        multipleChoiceComponent.ChoiceButtonPressed();
    }

    public void ChangeButtonState() {
        isSelected = !isSelected;
        if (isSelected) {
            myRenderer.GetComponent<Image>().sprite = selected;
        }
        else {
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
        }
    }

    /// <summary>
    /// The SetTo methods only change the sprite and leave isSelected as it was.
    /// </summary>
    public void SetToCorrect() {
        myRenderer.GetComponent<Image>().sprite = correct;
    }

    public void SetToWrong() {
        myRenderer.GetComponent<Image>().sprite = wrong;
    }

    public void SetToSelected() {
        myRenderer.GetComponent<Image>().sprite = selected;
    }

    public void SetToDefault() {
        myRenderer.GetComponent<Image>().sprite = defaultIcon;
    }

    public void EnableButton() {
        GetComponent<Image>().raycastTarget = true;
    }
    public void DissableButton() {
        GetComponent<Image>().raycastTarget = false;
    }

    public void OnPointerDown(PointerEventData eventData) {
        // Here the component is notified before the toggle, so it runs while isSelected still
        // holds the old value, and the check and show-all toggles are not consulted.
        multipleChoiceComponent.ChoiceButtonPressed();
        ChangeButtonState();
    }
#pragma warning restore
}
