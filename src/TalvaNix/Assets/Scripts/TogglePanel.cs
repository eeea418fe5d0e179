/*
 * Slides a panel between y 0 and y 78 through a four-state WindowState machine. ChangeState, run
 * on tween completion, turns Closing into Closed and Opening into Opened.
 */
using UnityEngine;

public class TogglePanel : MonoBehaviour
{

    public LeanTweenType easetype;
    public WindowState thisWindow;
    int TweenID;
    public void CloseMyPanel(bool closeInstantly = false)
    {
        // Children not tagged IgnoreMe are deactivated on every close call, whatever the state.
        // OpenMyPanel does not reactivate them.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).tag != "IgnoreMe")
                transform.GetChild(i).gameObject.SetActive(false);
        }
        switch (thisWindow)
        {
            case WindowState.Opened:
                thisWindow = WindowState.Closing;
                // closeInstantly uses a zero-length tween, so ChangeState still runs and the state
                // still ends Closed.
                if (closeInstantly)
                    TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, 0).setOnComplete(ChangeState).setEaseInCubic().id;
                else
                    TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, 0.7f).setOnComplete(ChangeState).setEaseInCubic().setDelay(0.2f).id;
                break;
            case WindowState.Opening:
                // A close during opening cancels the open tween and reverses from the current
                // position, so the state never completes as Opened.
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Closing;
                TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 0, 0.6f).setOnComplete(ChangeState).id;
                break;
            case WindowState.Closing:
                break;
        }
    }

    public void OpenMyPanel()
    {
        // Calls in the Opened state, or close calls in the Closed state, match no case and change
        // nothing.
        switch (thisWindow)
        {
            case WindowState.Closed:
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 78, 0.6f).setEase(easetype).setOnComplete(ChangeState).id;
                break;
            case WindowState.Closing:
                LeanTween.cancel(TweenID);
                thisWindow = WindowState.Opening;
                TweenID = LeanTween.moveY(gameObject.GetComponent<RectTransform>(), 78, 0.6f).setOnComplete(ChangeState).id;
                break;
            case WindowState.Opening:
                break;

        }
    }

    public void ChangeState()
    {
        if (thisWindow == WindowState.Closing)
        {
            thisWindow = WindowState.Closed;
        }
        else if(thisWindow == WindowState.Opening)
        {
            thisWindow = WindowState.Opened;
        }
    }
}
