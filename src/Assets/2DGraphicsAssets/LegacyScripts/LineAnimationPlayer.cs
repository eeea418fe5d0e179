/*
 * A play button that draws the LineRendererUI lines in ListOfLines one after another. In normal
 * mode a press starts the sequence, with the pen when penTransform is set, and a second press
 * stops it and erases what was drawn; isLoopOn repeats the sequence. In step mode each press draws
 * only the next line without a pen. Presses made while a step is drawing start nothing, and the
 * player's object is destroyed after the last line. Each line coroutine is handed this player, and
 * the sequence waits on lineIsRunning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LineAnimationPlayer : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Sprite playButton;
    public Sprite stopButton;
    private Image buttonImage;
    public List<LineRendererUI> ListOfLines = new List<LineRendererUI>();

    public IEnumerator LineSequenceCoroutine = null;
    private IEnumerator LineAnimationCoroutine = null;

    [HideInInspector]
    public bool lineIsRunning = false;

    [HideInInspector]
    public bool isLoopOn = false;

    /// <summary>
    /// A shared 0.1 s wait used by every polling loop.
    /// </summary>
    private WaitForSeconds pointOne = new WaitForSeconds(0.1f);

    private GameObject button;
    private GameObject shadow;

    private int stepCounter = -1;

    public Transform penTransform;

    public bool playInSteps;

    public void Awake()
    {
        // Child 0 must be the shadow and child 1 the button image.
        shadow = transform.GetChild(0).gameObject;
        button = transform.GetChild(1).gameObject;
        buttonImage = button.GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        StartButtonPressed();
        LeanTween.scale(button, Vector3.one * 0.8f, 0.3f).setEasePunch();
        LeanTween.scale(shadow, Vector3.one * 0.9f, 0.3f).setEasePunch();
        LeanTween.alpha((RectTransform)shadow.transform, 1f, 0.3f).setEasePunch();
    }

    private void StartButtonPressed()
    {
        if (LineSequenceCoroutine == null)
        {
            if (!playInSteps)
            {
                LineSequenceCoroutine = LineSequence_coroutine();
                StartCoroutine(LineSequenceCoroutine);
                buttonImage.sprite = stopButton;
            }
            else
            {
                if (stepCounter < ListOfLines.Count)
                {
                    LineSequenceCoroutine = LineSequenceInSteps_coroutine();
                    StartCoroutine(LineSequenceCoroutine);
                }
            }
        }
        else
        {
            // In step mode a press during a running step is ignored; only normal mode stops.
            if (!playInSteps)
            {
                StopAnimations();
            }
        }
    }

    private IEnumerator LineSequenceInSteps_coroutine()
    {
        stepCounter++;

        lineIsRunning = true;
        LineAnimationCoroutine = ListOfLines[stepCounter].LineCreationWithNoPen_Coroutine(this);
        StartCoroutine(LineAnimationCoroutine);
        // Nothing in this class sets lineIsRunning to false, so the wait ends only when the line
        // coroutine given this player clears it.
        while (lineIsRunning)
        {
            yield return pointOne;
        }

        LineSequenceCoroutine = null;

        if (stepCounter == ListOfLines.Count - 1)
        {
            // buttonImage sits on child 1, so its parent is this object, and the whole player is
            // removed after the last step.
            Destroy(buttonImage.transform.parent.gameObject);
        }

        buttonImage.raycastTarget = true;
    }

    private IEnumerator LineSequence_coroutine()
    {
        do
        {
            // Every pass, including each loop repeat, erases the previous drawing first.
            DeleteAllLines();
            for (int i = 0; i < ListOfLines.Count; i++)
            {
                lineIsRunning = true;
                if (penTransform != null)
                {
                    LineAnimationCoroutine = ListOfLines[i].LineCreation_Coroutine(this, penTransform);
                }
                else
                {
                    LineAnimationCoroutine = ListOfLines[i].LineCreationWithNoPen_Coroutine(this);
                }

                StartCoroutine(LineAnimationCoroutine);

                while (lineIsRunning)
                {
                    yield return pointOne;
                }
            }
            if (penTransform != null)
            {
                // The pen is parked, hidden, under the first child of this object's parent.
                penTransform.SetParent(transform.parent.GetChild(0));
                penTransform.gameObject.SetActive(false);
            }

            // A 1.6 s pause follows each full drawing before a repeat or the reset.
            yield return new WaitForSeconds(1.6f);
        } while (isLoopOn);

        buttonImage.sprite = playButton;
        buttonImage.raycastTarget = true;
        LineSequenceCoroutine = null;
    }

    /// <summary>
    /// For each line, destroys child 0 of every point except the last and cancels its tweens. It
    /// stops that line at the first point with no child.
    /// </summary>
    private void DeleteAllLines()
    {
        for (int i = 0; i < ListOfLines.Count; i++)
        {
            for (int j = 0; j < ListOfLines[i].Points.Count - 1; j++)
            {
                if (ListOfLines[i].Points[j].childCount > 0)
                {
                    LeanTween.cancel(ListOfLines[i].Points[j].GetChild(0).gameObject);
                    Destroy(ListOfLines[i].Points[j].GetChild(0).gameObject);
                }
                else
                {
                    break;
                }
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Cancelling first keeps the hover tweens from mixing with the press tweens or earlier
        // hover tweens.
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);

        LeanTween.scale(button, Vector3.one, 0.3f);
        LeanTween.scale(shadow, Vector3.one * 1.2f, 0.3f);
        LeanTween.alpha((RectTransform)shadow.transform, 0.9f, 0.3f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);

        LeanTween.scale(button, Vector3.one * 0.9f, 0.3f);
        LeanTween.scale(shadow, Vector3.one, 0.3f);
        LeanTween.alpha((RectTransform)shadow.transform, 1f, 0.3f);
    }

    public void StopAnimations()
    {
        if (penTransform != null)
        {
            penTransform.SetParent(transform.parent.GetChild(0));
            penTransform.gameObject.SetActive(false);
        }

        // Both coroutines are stopped before the handles are cleared, so the next press starts
        // afresh.
        StopCoroutine(LineSequenceCoroutine);
        StopCoroutine(LineAnimationCoroutine);

        LineSequenceCoroutine = null;
        LineAnimationCoroutine = null;

        DeleteAllLines();

        buttonImage.sprite = playButton;
    }
}
