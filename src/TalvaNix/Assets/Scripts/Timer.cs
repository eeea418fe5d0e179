/*
 * A countdown timer panel: the user drags the minute and second digits to set a time, and Start,
 * Pause and Continue run a coroutine that ticks the stored values down once per second. When the
 * countdown reaches 00:00, a second coroutine shakes the digits, plays a sound and puts the
 * toolbar and the digit group back in place. The same digit group (minutesSecondsOBJ) can be
 * reparented and tweened between the panel and a toolbar point, and the panel hides itself while
 * the clock sits in the toolbar. startingMinutes and startingSeconds are the only record of the
 * time left, and the drag, tick and reset code all read and write them.
 */
using System.Collections;
using System.Collections.Generic;
using Mkey;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public bool isTimerOn;
    public GameMaster gameMaster;
    public int startingMinutes;
    public int startingSeconds;

    public TMP_Text timerTextMinutes;
    public TMP_Text timerTextSeconds;

    /// <summary>
    /// Mouse position from the previous drag event; Clicked sets it on press so the first drag
    /// compares against the press point.
    /// </summary>
    Vector3 StartPos;
    /// <summary>
    /// These count drag events per direction, and only every third one changes a value. They are
    /// not reset when the direction changes.
    /// </summary>
    int plusCounter;
    int minusCounter;
    /// <summary>
    /// Holds the running countdown so a pause or reset can stop that exact instance.
    /// </summary>
    IEnumerator TimerCoroutine;
    public AudioClip TimeIsUpSound;
    public TMP_Text StartButtonText;
    public Image StartButton;
    public Image ResetButton;

    public Vector2 hotSpot = Vector2.zero;
    public Texture2D cursorTexture;
    public CursorMode cursorMode = CursorMode.Auto;

    public Canvas timerCanvas;

    public GameObject minutesSecondsOBJ;
    public GameObject ToolBarReferencePoint;

    /// <summary>
    /// Panel local position saved before the clock moves to the toolbar, so it can be restored
    /// later.
    /// </summary>
    Vector3 TimepPanelLastPosition;
    public float transitionTime = 1f;

    public LeanTweenType easeTypeIN;
    public LeanTweenType easeTypeOUT;

   public void StartTimer()
    {
        if (!isTimerOn)
        {
            // The position is stored on every start, so the finish sequence returns the panel to
            // where it was when this run began.
            TimepPanelLastPosition =transform.gameObject.transform.GetChild(0).transform.localPosition;
            
          // Resuming builds a new coroutine that continues from the current startingMinutes and
          // startingSeconds, so a paused time carries on where it stopped.
          TimerCoroutine=  TimerCountDown_coroutine();
            StartCoroutine(TimerCoroutine);
            isTimerOn = true;
            StartButtonText.text = "Pause";
        }
        else
        {
            // Pausing only stops the coroutine; the remaining time stays in the fields.
            StopCoroutine(TimerCoroutine);
            isTimerOn = false;
            StartButtonText.text ="Continue";

        }
    }

    /// <summary>
    /// The first decrement happens before the first wait. Example: from 1:00 the display shows
    /// 00:59 at once, and it reaches 00:00 after 59 more seconds. The loop then waits one more
    /// second before finishing.
    /// </summary>
    IEnumerator TimerCountDown_coroutine()
    {
      
            while (startingMinutes != 0 || startingSeconds != 0)
            {
                // A minute borrows into seconds: 3:00 becomes 2:59.
                if (startingSeconds == 0)
                {
                    startingMinutes -= 1;
                    timerTextMinutes.text = startingMinutes.ToString();
                    DisplayMinutes();
                    startingSeconds = 59;

                }
                else
                {
                    startingSeconds -= 1;
                }
                DisplaySeconds();
                yield return new WaitForSeconds(1);
            }
            // Start is disabled because 00:00 has nothing left to count.
            StartButtonText.text = "Start";
            isTimerOn = false;
        StartButton.raycastTarget = false;
        
        StartCoroutine(TimerFinished_coroutine());
        ResetButton.raycastTarget = false;
        
    }

    /// <summary>
    /// Blocks clicks on the toolbar timer button while the time-up animation runs, and clears that
    /// block after 2.1 seconds.
    /// </summary>
    IEnumerator TimerFinished_coroutine()
    {
        gameMaster.timerButton.transform.GetChild(2).GetComponent<Image>().raycastTarget = false;
        LTSeq TimeIsUpShakeSequence = LeanTween.sequence(true);
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0,35,-35), 0.06f));
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0,35,-35), 0.06f));

        // Each digit then swings to the opposite tilt 16 times at 0.1 s per swing, followed by a
        // 1.6 s hold and an eased return to zero.
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0, -35, 35), 0.1f)
            .setLoopCount(16));
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0, -35, 35), 0.1f)
            .setLoopCount(16));
        TimeIsUpShakeSequence.append(1.6f);
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(0).gameObject, new Vector3(0, 0, 0), 0.1f).setEaseOutSine());
        TimeIsUpShakeSequence.append(LeanTween.rotate(minutesSecondsOBJ.transform.GetChild(1).gameObject, new Vector3(0, 0, 0), 0.12f).setEaseOutBack());


        gameObject.GetComponent<AudioSource>().PlayOneShot(TimeIsUpSound);

        // Waits until the shake sequence is about done, then forces both angles to zero so no
        // leftover rotation remains.
        yield return new WaitForSeconds(2.1f);
        minutesSecondsOBJ.transform.GetChild(0).transform.eulerAngles = Vector3.zero;
        minutesSecondsOBJ.transform.GetChild(1).transform.eulerAngles = Vector3.zero; 

        gameMaster.timerButton.transform.GetChild(2).GetComponent<Image>().raycastTarget = true;
        // Move toolBar Back
        LeanTween.value(gameMaster.timerButton.transform.parent.GetComponent<RectTransform>().sizeDelta.x, 202, 0.3f).setOnUpdate(gameMaster.ResizeSocket);
        // Together with the resize above, this shrinks the toolbar socket to width 202 and slides
        // the timer button back to x 0 over 0.3 s.
        LeanTween.moveLocalX(gameMaster.timerButton, 0f, 0.3f);

        // Move Timer Back 
        minutesSecondsOBJ.transform.SetParent(gameObject.transform.GetChild(0).transform, true);
        // Passing true to SetParent keeps the world transform, so the toolbar scale of 0.62 is
        // reset here.
        minutesSecondsOBJ.GetComponent<RectTransform>().localScale = Vector3.one; 


        minutesSecondsOBJ.GetComponent<RectTransform>().anchoredPosition = new Vector3(-7.6f, 0, 0);
        // Restores the panel position saved in StartTimer.
        gameObject.transform.GetChild(0).gameObject.GetComponent<RectTransform>().localPosition = TimepPanelLastPosition;

    }


    /// <summary>
    /// Returns true only when the value changed. A change needs three drag events in one direction:
    /// three downward moves take 05 to 04, clamped to 0–99 for minutes and 0–59 for seconds. No
    /// vertical movement counts as upward.
    /// </summary>
    public bool DragFloat(bool isMinutes)
    {
        int slectedNum = 0;
        bool hasChanged = false;
        if (StartPos.y > Input.mousePosition.y)
        {
            minusCounter++;
            if (minusCounter == 3)
            {
                slectedNum -= 1;
                minusCounter = 0;
                hasChanged = true;
            }
        }
        else
        {
            plusCounter++;
            if (plusCounter == 3)
            {
                slectedNum += 1;
                plusCounter = 0;
                hasChanged = true;
            }
        }
        // Each call compares against the previous event, not the press point, so the step rate
        // follows how often the event fires.
        StartPos = Input.mousePosition;

       
        if (hasChanged)
        {
            if (isMinutes)
            {
                startingMinutes += slectedNum;
                startingMinutes = Mathf.Clamp(startingMinutes, 0, 99);
            }
            else
            {
                startingSeconds += slectedNum;
                startingSeconds = Mathf.Clamp(startingSeconds, 0, 59);
            }
        }
        return hasChanged;
    }
    /// <summary>
    /// Values can only be edited while the timer is stopped. The button check below runs either
    /// way.
    /// </summary>
    public void TimeDrag(bool isMinutes)
    {
        if(!isTimerOn)
        {
            if (isMinutes)
            {
                bool hasChanged = DragFloat(isMinutes);
                if (hasChanged)
                    DisplayMinutes();
            }
            else
            {
                bool hasChanged = DragFloat(isMinutes);
                if (hasChanged)
                    DisplaySeconds();
            }
        }

        // Start and Reset accept clicks only when the time is not 00:00.
        if(startingMinutes == 0 && startingSeconds == 0)
        {
            StartButton.raycastTarget = false;
            ResetButton.raycastTarget = false;
        }
        else 
        {
            if(StartButton.raycastTarget == false)
            {
                StartButton.raycastTarget = true;
                ResetButton.raycastTarget = true;
            }
            

        }

    }
    /// <summary>
    /// Pads to two digits: 7 shows as "07".
    /// </summary>
    void DisplayMinutes()
    {
        if (startingMinutes < 10)
        {
            timerTextMinutes.text = "0" + startingMinutes.ToString();
        }
        else
        {
            timerTextMinutes.text = startingMinutes.ToString();
        }
    }
    void DisplaySeconds()
    {
        if (startingSeconds < 10)
        {
            timerTextSeconds.text = "0" + startingSeconds.ToString();
        }
        else
        {
            timerTextSeconds.text = startingSeconds.ToString();
        }
    }

    public void Clicked()
    {
        StartPos = Input.mousePosition;
    }

    public void CursorEntered()
    {
        if (!isTimerOn)
        {
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
            
        }
    }
    public void CursorExit()
    {
        // While the left button is held, the drag cursor stays on when the pointer leaves, and
        // MouseReleased restores the default cursor.
        if (!Input.GetMouseButton(0))
        {
            Cursor.SetCursor(null, Vector2.zero, cursorMode);
        }
    }
    public void MouseReleased()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }


    /// <summary>
    /// Buttons Stuff
    /// </summary>
    public void ResetTimer()
    {
        // TimerCoroutine is null until the timer has first been started.
        if (TimerCoroutine != null)
            StopCoroutine(TimerCoroutine);
        isTimerOn = false;
        timerTextSeconds.text = "00";
        timerTextMinutes.text = "00";
        startingMinutes = 0;
        startingSeconds = 0;
        StartButtonText.text = "Start";
        // At 00:00 both buttons are disabled, the same rule TimeDrag applies.
        StartButton.raycastTarget = false;
        ResetButton.raycastTarget = false;
    }
    public void ClosePanel()
    {
        gameMaster.ToggleTimer();
    }

    /// <summary>
    /// Reparents the digits to the toolbar point while keeping their world position, then tweens
    /// them to scale 0.62 at its origin with digits spread to ±53. It also slides the panel out to
    /// the right.
    /// </summary>
    public void AnimateClockToToolBar()
    {
        minutesSecondsOBJ.transform.SetParent(ToolBarReferencePoint.transform, true);
        LeanTween.scale(minutesSecondsOBJ, Vector3.one * 0.62f,transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(0).gameObject, -53, transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(1).gameObject, 53, transitionTime);
        
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(0).gameObject, Vector3.one, transitionTime);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(1).gameObject, Vector3.one, transitionTime);
        LeanTween.moveLocal(minutesSecondsOBJ, Vector3.zero, transitionTime).setEase(easeTypeIN);
        TimepPanelLastPosition = transform.gameObject.transform.GetChild(0).transform.localPosition;
        // Target x is half this object's width plus half the panel's width plus 10. Example: 800
        // and 400 give 610, which puts the panel past the right edge. The canvas is disabled when
        // the tween completes.
        LeanTween.moveLocalX(transform.gameObject.transform.GetChild(0).gameObject, (gameObject.GetComponent<RectTransform>().sizeDelta.x / 2) + 
            (transform.gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x / 2) + 10
            , transitionTime / 2).setEaseInBack().setOnComplete(DisablePanel);

        timerTextMinutes.color = new Color(0.35f, 0.35f, 0.35f, 1f);
        timerTextSeconds.color = new Color(0.35f, 0.35f, 0.35f, 1f);
    }

    /// <summary>
    /// Reverses AnimateClockToToolBar: digits back under the panel at (150,147), spread to ±76 and
    /// scaled 1.2, and the panel re-enabled and slid back to the saved x.
    /// </summary>
    public void AnimateClockToTimerPanel()
    {
        minutesSecondsOBJ.transform.SetParent(transform.gameObject.transform.GetChild(0).transform, true);
        LeanTween.scale(minutesSecondsOBJ, Vector3.one, transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(0).gameObject, -76, transitionTime);
        LeanTween.moveLocalX(minutesSecondsOBJ.transform.GetChild(1).gameObject, 76, transitionTime);
        LeanTween.moveLocal(minutesSecondsOBJ, new Vector3(150, 147, 0), transitionTime).setEase(easeTypeOUT);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(0).gameObject, Vector3.one * 1.2f, transitionTime);
        LeanTween.scale(minutesSecondsOBJ.transform.GetChild(1).gameObject, Vector3.one * 1.2f, transitionTime);

        EnablePannel();
        LeanTween.moveLocalX(transform.gameObject.transform.GetChild(0).gameObject, TimepPanelLastPosition.x, transitionTime);

        timerTextMinutes.color = Color.black;
        timerTextSeconds.color = Color.black;
    }

    /// <summary>
    /// Hides the canvas and stops the CanvasGroup from blocking raycasts, so the off-screen panel
    /// takes no clicks.
    /// </summary>
    public void DisablePanel()
    {
        gameObject.GetComponent<Canvas>().enabled = false;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }
    public void EnablePannel()
    {
        gameObject.GetComponent<Canvas>().enabled = true;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

}
