/*
 * Drives a tick box in a true-sentence exercise and reaches shared buttons through
 * ModuleLogic.gameMaster. A click is refused while the check or show-all button reports its toggle
 * on, and that button is asked to Complain. Otherwise the box toggles its sprite and passes its ID
 * to ModuleLogic.ButtonPressed. The SetTo methods show results and leave isSelected unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class FourStateTickButtonScr : MonoBehaviour
{

    public int ID;
    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;
    public bool isSelected = false;

    public CanvasRenderer myRenderer;

    public TickTheTrueSentenceLogic ModuleLogic;

    public GameObject ShowButton;



    public void ButtonClicked()
    {
        // The check button is tested first, so when both buttons are on only the check button
        // complains.
        if(ModuleLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().isToggleOn()){
            ModuleLogic.gameMaster.checkButton.GetComponent<IInteractiveButton>().Complain();
        }
        else if (ModuleLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().isToggleOn())
        {
            ModuleLogic.gameMaster.showAllButton.GetComponent<IInteractiveButton>().Complain();
        }
        else
        {
            ChangeButtonState();
            // The state is toggled before the logic is told, so ButtonPressed runs with the new
            // isSelected.
            ModuleLogic.ButtonPressed(ID);
        }
       
    }
       
    
    public void ChangeButtonState()
    {
        isSelected = !isSelected;

        if (isSelected)
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
        }
    }

    public void SetToCorrect(bool isPressed)
    {
        if (isPressed)
        {
            myRenderer.GetComponent<Image>().sprite = correct;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }
        
    }
    
    public void SetToWrong(bool isPressed)
    {
        if (isPressed)
        {
            myRenderer.GetComponent<Image>().sprite = wrong;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }

    }

    /// <summary>
    /// When isPressed is true the default sprite comes back; when it is false the selected sprite
    /// is shown.
    /// </summary>
    public void SetToDefault(bool isPressed)
    {

        if (isPressed)
        {
            myRenderer.GetComponent<Image>().sprite = defaultIcon;
        }
        else
        {
            myRenderer.GetComponent<Image>().sprite = selected;
        }

    }
}
