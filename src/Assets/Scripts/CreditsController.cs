/*
 * Slides BlackScreen horizontally, to x -1000 to open and to x 0 to close, through a four-state
 * machine held in thisWindow. Each tween's completion calls ChangeState, which settles Opening
 * into Opened and Closing into Closed. TweenID holds the running tween, so reversing direction
 * midway can cancel it before starting the opposite move.
 */
using UnityEngine;
using TMPro;

public class CreditsController : MonoBehaviour
{
    public LeanTweenType easetype;
    public WindowState thisWindow;
    public RectTransform BlackScreen;
    public RectTransform CreditsText;
    int TweenID;
    public void CreditButtonPressed() {
        // Toggle: Closed or Closing opens, and Opened or Opening closes.
        if(thisWindow == WindowState.Closed || thisWindow == WindowState.Closing) {
            OpenMyPanel();
            return;
        }
        CloseMyPanel();
        return;
    }

    public void CloseMyPanel(bool closeInstantly = false) {
        // A call while Closed or Closing matches no case and does nothing.
        switch(thisWindow) {
            case WindowState.Opened:
                thisWindow = WindowState.Closing;
                if(closeInstantly)
                    TweenID = LeanTween.moveX(BlackScreen,0f,0f).setOnComplete(ChangeState).setEaseInCubic().id;
                else
                    TweenID = LeanTween.moveX(BlackScreen,0f,0.7f).setOnComplete(ChangeState).setEaseInCubic().setDelay(0.2f).id;
                break;
            case WindowState.Opening:
                // Reversing midway cancels the opening tween and moves back over 0.6 s from the
                // current x.
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Closing;
                TweenID = LeanTween.moveX(BlackScreen,0f,0.6f).setOnComplete(ChangeState).id;
                break;
        }
    }
    public void OpenMyPanel() {
        switch(thisWindow) {
            case WindowState.Closed:
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveX(BlackScreen,-1000f,0.6f).setEase(easetype).setOnComplete(ChangeState).id;
                break;
            case WindowState.Closing:
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveX(BlackScreen,-1000f,0.6f).setOnComplete(ChangeState).id;
                break;
        }
    }
    /// <summary>
    /// Opened and Closed are left as they are.
    /// </summary>
    public void ChangeState() {
        if(thisWindow == WindowState.Closing)
            thisWindow = WindowState.Closed;
        else if(thisWindow == WindowState.Opening)
            thisWindow = WindowState.Opened;

    }
}
