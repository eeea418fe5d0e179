/*
 * Drives a tick box in a multiple-sentence exercise. A click toggles between the default and
 * selected sprites and reports the box's ID to tickMultipleSentencesComponent. The SetTo methods
 * later show results: each picks a sprite from isPressed and uses the selected sprite when it is
 * false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class FourStateTickButtonMultipleTickSentences : MonoBehaviour
{

    public int ID;
    public Sprite defaultIcon;
    public Sprite selected;
    public Sprite correct;
    public Sprite wrong;
    public bool isSelected = false;

    public CanvasRenderer myRenderer;

    public TickMultipleSentenceLogic ModuleLogic;

    public TickMultipleSentencesComponent tickMultipleSentencesComponent;

    public GameObject ShowButton;



    public void ButtonClicked()
    {
        ChangeButtonState();
        // The sprite and isSelected flip before the component is told, so the component sees the
        // ID after the state has already changed.
        tickMultipleSentencesComponent.ButtonPressed(ID);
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

    /// <summary>
    /// This changes only the sprite. isSelected is left as it was, so a later ChangeButtonState
    /// toggles from the earlier value.
    /// </summary>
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
