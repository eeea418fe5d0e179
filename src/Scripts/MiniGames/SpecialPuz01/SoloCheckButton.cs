using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursorUI2))]
public class SoloCheckButton : MonoBehaviour
{
    public bool isSelected;

    public Sprite Disabled;
    public Sprite Available;
    public Sprite Correct;
    public Sprite Wrong;

    public Image myImage;

    public bool isAllCorrect;

    public int ID;

    public void Start()
    {
        DisableSmallButton();
    }
    public void DisableSmallButton()
    {
        myImage.sprite = Disabled;
        myImage.raycastTarget = false;
    }

    public void EnableSmallButton()
    {
        
        myImage.raycastTarget = true;
        if (isSelected) // if this button was already used before
        {
            SilentlyToggle(); // toggle to the correct result or wrong result
        }
        else
        {
            myImage.sprite = Available;
        }
    }

    public void SilentlyUntoggle()
    {
        // change button to not selected, but do not trigger celebrate
        isSelected = false;
        myImage.sprite = Available;
    }

    public void SilentlyToggle(int wrongAnswers = -1)
    {
        // change button to selected, but do not trigger celebrate
        isSelected = true;
        if (wrongAnswers != -1)    
        {
            if (wrongAnswers == 0)
            {
                isAllCorrect = true;
            }
            else
            {
                isAllCorrect = false;
            }
        }

        if (isAllCorrect)
        {
            myImage.sprite = Correct;            
        }
        else
        {
            myImage.sprite = Wrong;
        }

    }

    public void Toggle()
    {
        // change button to selected, but do not trigger celebrate
        isSelected = true;
        if (isAllCorrect)
        {
            myImage.sprite = Correct;            
        }
        else
        {
            myImage.sprite = Wrong;            
        }

    }

    public void UnToggle()
    {
        // change button to not selected, but do not trigger celebrate
        isSelected = false;
        myImage.sprite = Available;
    }

    public void ChangeToCheckBlue()
    {
        myImage.sprite = Available;
        myImage.raycastTarget = true;
    }
    public void ChangeToCheckGray()
    {
        myImage.sprite = Disabled;
        myImage.raycastTarget = false;
    }

    public void ChangeToCorrect()
    {
        myImage.sprite = Correct;        
        myImage.raycastTarget = true;
    }

    public void ChangeToWrong()
    {
        myImage.sprite = Wrong;        
        myImage.raycastTarget = true;
    }

    public bool IsDisabled()
    {
        return (myImage.sprite.Equals(Disabled));
    }



}
