/*
 * A dot in a matching exercise. A click on it is debounced for 0.31 seconds and forwarded to the
 * shared match logic. The dot can also be checked on its own through its solo-check button.
 * Checking blocks clicks on the dot and on the receiver it is linked to, then colors the
 * connecting line green when linkedID equals ID and red otherwise. Unchecking restores those
 * clicks and the line's normal color. Hovering swaps the cursor to a finger.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MatchDot : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public MatchLogic matchLogic;
    public bool isReceiver;
    public int ID;
    public GameObject lineConnected;
    /// <summary>
    /// A value of -1 means no link. Otherwise the value indexes matchLogic.Receivers, and the link
    /// is correct when it equals ID.
    /// </summary>
    public int linkedID = -1;
    /// <summary>
    /// Stays set for 0.31 seconds after a click, so repeat presses in that window are ignored.
    /// </summary>
    public bool buttonLocked;
    public SoloCheckButton soloCheckButton;
    public Color lineColor;
    public Color ValrirexGreen = new Color(0, .8f, 0, 1);
    public Image colorItem;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!buttonLocked)
        {
            buttonLocked = true;
            // The coroutine clears the lock, and the match logic then receives this dot.
            StartCoroutine(UnlockButton());
            matchLogic.DotClicked(this);
        }
    }

    private IEnumerator UnlockButton()
    {
        yield return new WaitForSeconds(0.31f);
        buttonLocked = false;
    }

    public void SoloCheckPressed1(bool playSound)
    {
        // The selection is flipped first, so the new state decides whether the dot is checked or
        // unchecked.
        soloCheckButton.isSelected = !soloCheckButton.isSelected;
        if(soloCheckButton.isSelected)
        {
            SoloCheck(playSound);
        }
        else
        {
            SoloUncheck();
        }
    }
    public void SoloUncheck()
    {
        matchLogic.SoloCheckIsSelected(false);
        GetComponent<Image>().raycastTarget = true;
        if (colorItem != null)
        {
            colorItem.GetComponent<Image>().raycastTarget = true;
        }

        if (linkedID != -1)
        {
            // In one-to-one mode the linked receiver is Receivers[linkedID], and its color item
            // and any DissableExtra images are unlocked along with it.
            if (matchLogic.oneToOne)
            {
                matchLogic.Receivers[linkedID].GetComponent<Image>().raycastTarget = true;
                if (matchLogic.Receivers[linkedID].colorItem != null)
                {
                    matchLogic.Receivers[linkedID].colorItem.GetComponent<Image>().raycastTarget = true;
                }
                DissableExtra extra = matchLogic.Receivers[linkedID].GetComponent<DissableExtra>();
                if (extra != null)
                {
                    for (int i = 0; i < extra.ItemsToDisable.Length; i++)
                    {
                        extra.ItemsToDisable[i].raycastTarget = true;
                    }
                }
            }
            else
            {
                // Otherwise the receiver is the one sharing this dot's line object. If none shares
                // it, index 0 is used.
                int senderIndex = 0;
                for (int i = 0; i < matchLogic.Receivers.Count; i++)
                {
                    if (matchLogic.Receivers[i].lineConnected == lineConnected)
                    {
                        senderIndex = i;
                        break;
                    }
                }
                matchLogic.Receivers[senderIndex].GetComponent<Image>().raycastTarget = true;


            }
        }

        // The line goes back to the linked receiver's lineColor, or to black when that color is
        // fully transparent. The receiver is found through the MatchDot that parents the solo
        // button.
        soloCheckButton.ChangeToCheckBlue();
        Color myColor = Color.black;
        if (matchLogic.Receivers[soloCheckButton.transform.parent.GetComponent<MatchDot>().linkedID].lineColor.a != 0)
        {
            myColor = matchLogic.Receivers[soloCheckButton.transform.parent.GetComponent<MatchDot>().linkedID].lineColor;
        }
        lineConnected.GetComponent<Image>().color = myColor;
        // A line with exactly one child gets the same color on that child.
        if (lineConnected.transform.childCount == 1)
        {
            lineConnected.transform.GetChild(0).GetComponent<Image>().color = myColor;
        }
    }
    /// <summary>
    /// Returns whether the link is correct. It turns off the same raycast targets that SoloUncheck
    /// turns back on, so locked items can't be relinked while checked.
    /// </summary>
    public bool SoloCheck(bool playSound)
    {
        matchLogic.SoloCheckIsSelected(true);
        GetComponent<Image>().raycastTarget = false;
        if (colorItem != null)
        {
            colorItem.GetComponent<Image>().raycastTarget = false;
        }
        if (linkedID!=-1)
        {
            if (matchLogic.oneToOne)
            {
                matchLogic.Receivers[linkedID].GetComponent<Image>().raycastTarget = false;
                if (matchLogic.Receivers[linkedID].colorItem != null)
                {
                    matchLogic.Receivers[linkedID].colorItem.GetComponent<Image>().raycastTarget = false;
                }
                DissableExtra extra = matchLogic.Receivers[linkedID].GetComponent<DissableExtra>();
                if (extra != null)
                {
                    for (int i = 0; i < extra.ItemsToDisable.Length; i++)
                    {
                        extra.ItemsToDisable[i].raycastTarget = false;
                    }
                }
            }
            else
            {
                int senderIndex = 0;
                for (int i = 0; i < matchLogic.Receivers.Count; i++)
                {
                    if (matchLogic.Receivers[i].lineConnected == lineConnected)
                    {
                        senderIndex = i;
                        break;
                    }
                }
                matchLogic.Receivers[senderIndex].GetComponent<Image>().raycastTarget = false;


            }
        }

        // For example, ID 3 linked to receiver 3 turns green, while ID 3 linked to receiver 1
        // turns red.
        if (linkedID == ID)
        {
            soloCheckButton.ChangeToCorrect();
            lineConnected.GetComponent<Image>().color = ValrirexGreen;
            if (lineConnected.transform.childCount == 1)
            {
                lineConnected.transform.GetChild(0).GetComponent<Image>().color = ValrirexGreen;
            }
            if(playSound)
            {
                // The sound plays only when the caller asks for it, so a batch of checks can run
                // silently.
                matchLogic.PlayCorrect();
            }
            // Only a correct check asks the match logic whether every solo check is now green.
            matchLogic.AreAllTheSoloChecksGreen();
            return true;
        }
        else
        {
            soloCheckButton.ChangeToWrong();
            lineConnected.GetComponent<Image>().color = Color.red;
            if (lineConnected.transform.childCount == 1)
            {
                lineConnected.transform.GetChild(0).GetComponent<Image>().color = Color.red;
            }
            if(playSound)
            {
                matchLogic.PlayWrong();
            }
            return false;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The finger cursor shows while hovering, and leaving restores the default cursor.
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
