/*
 * A toggle that reveals every listed solo item at once and restores them on the second press,
 * swapping its own icon and label. While the items are revealed, each item's raycast target is
 * off, so it can't be toggled on its own. The shared showAll flag decides which branch each press
 * takes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class MassShow : MonoBehaviour, IPointerDownHandler
{
    public ShowAndHideMyFirstChild[] allSoloShowButtons;
    private bool showAll;
    private TMP_Text myText;
    private Image myImage;
    public Sprite EyesOpen,EyesClosed;

    public void Awake()
    {
        // Expects a text as the first child and an image as the second child.
        myText = transform.GetChild(0).GetComponent<TMP_Text>();
        myImage = transform.GetChild(1).GetComponent<Image>();
    }

    public void OnEnable()
    {
        // Each time the object is enabled, it starts in the hidden state with the closed-eyes
        // icon.
        showAll = false;
        myImage.sprite = EyesClosed;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        showAll = !showAll;
        if(showAll)
        {
            for(int i = 0;i < allSoloShowButtons.Length; i++)
            {
                // Items that are already visible are skipped, so Show isn't called on them twice.
                if(!allSoloShowButtons[i].isVisible)
                {
                    allSoloShowButtons[i].Show();
                }

                allSoloShowButtons[i].GetComponent<Image>().raycastTarget = false;
            }
            myImage.sprite = EyesOpen;
            myText.text = "Hide";
        }
        else
        {
            for (int i = 0; i < allSoloShowButtons.Length; i++)
            {
                if (!allSoloShowButtons[i].isVisible)
                {
                    allSoloShowButtons[i].Hide();
                }
                // Clicks on each item are turned back on.
                allSoloShowButtons[i].GetComponent<Image>().raycastTarget = true;
            }
            myImage.sprite = EyesClosed;
            myText.text = "Show All";
        }
    }
}
