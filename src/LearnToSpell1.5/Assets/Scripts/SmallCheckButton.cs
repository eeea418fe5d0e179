/*
 * A check button that starts disabled and, once enabled, shows Default when unpressed, or Correct
 * or Wrong when pressed, according to isAllCorrect. A press flips isPressed and asks the
 * IInteractiveModuleLogic on myLogic to check, storing the result. SilentlyToggle and
 * SilentlyUntoggle change the state and sprite without running the check.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SmallCheckButton : MonoBehaviour,IPointerDownHandler
{
    public bool isPressed = false;

    public Sprite Dissabled;
    public Sprite Default;
    public Sprite Correct;
    public Sprite Wrong;

    public Image myImage;

    public bool isAllCorrect = false;
    public GameObject myLogic;

    // Start is called before the first frame update
    public void Start()
    {
        DisableSmallButton();

    }

    public void SmallCheckPressed()
    {
        isPressed = !isPressed;
        // The check runs before the sprite update, so the sprite reflects its fresh result.
        isAllCorrect = myLogic.GetComponent<IInteractiveModuleLogic>().Check(isPressed, true);

        if (isPressed == true)
        {
            SilentlyToggle();
        }
        else
        {
            SilentlyUntoggle();
        }
    }

    public void DisableSmallButton()
    { 
        myImage.sprite = Dissabled;
        // Turning off raycasts keeps the button from receiving presses until EnableSmallButton.
        myImage.raycastTarget = false;
    }

    public void EnableSmallButton()
    { 
        myImage.raycastTarget = true;
        if (isPressed)
        {
            // A pressed button shows its last stored result again.
            SilentlyToggle();
        }
        else
        {

            myImage.sprite = Default;
            myImage.raycastTarget = true;
        }
    }

    public void SilentlyUntoggle()
    {
        isPressed = false;
        myImage.sprite = Default;
    }

    /// <summary>
    /// With no argument, isAllCorrect keeps its previous value.
    /// </summary>
    public void SilentlyToggle(int wrongAnswers = -1)
    {
        isPressed = true;
        // a value of -1 is the default, and means we haven't checked the answers yet
        if(wrongAnswers != -1)
        {
            // 0 wrong answers means they are all correct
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

    public void OnPointerDown(PointerEventData eventData)
    {
        SmallCheckPressed();
    }
}
