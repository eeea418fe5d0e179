/*
 * Flip button that switches between two book modes: isToggled true shows the courseBook sprite
 * with a "Coursebook" label, false shows workBook with "Activity Book". Hovering starts a
 * coroutine that pops the info bubble after 0.6 s, and it also enlarges the button and sweeps a
 * UIShiny shine. Leaving the button stops the coroutine and hides the bubble. A click flips
 * isToggled, turns off raycasts and plays a two-stage Y rotation in which TheOtherHalf swaps the
 * face. After a click, the button stays unclickable until EnableInteraction runs, either from the
 * 3.2 s delayed calls in TurnOnButton and SwitchButton or from other code.
 */
using Coffee.UIEffects;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(HandCursorUI2))]
public class MyUIBookTypeButton : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    [SerializeField] public Sprite courseBook;
    [SerializeField] public Sprite workBook;

    [SerializeField]
    public bool makeButtonSound = true;
    [SerializeField]
    public bool isActive = true;
    /// <summary>
    /// Range of UIShiny.effectFactor swept on hover.
    /// </summary>
    [SerializeField]
    public float shineStartPosition;
    [SerializeField]
    public float shineEndPosition;

    [SerializeField]
    public Vector2 shadowStartPosition;
    [SerializeField]
    public Vector2 shadowEndPosition;

    [SerializeField]
    public UIShiny uiShiny;
    [SerializeField]
    public Image buttonImage;
    [SerializeField]
    public GameObject myButton;
    [SerializeField]
    private RectTransform shadowRect;
    public LeanTweenType easeType;
    /// <summary>
    /// Duration in seconds of the hover scale and of each half of the flip.
    /// </summary>
    [SerializeField]
    private const float animationTime = 0.2f;

    [SerializeField]
    public bool isToggled = false;

    public GameObject InfoBubble;
    IEnumerator InfoCoroutine;

    /// <summary>
    /// Time the hover started; the bubble waits 0.6 s from it.
    /// </summary>
    float timecounter;

    /// <summary>
    /// Polls Time.time each frame until 0.6 s have passed, then scales the bubble open over 0.16 s,
    /// holds 3 s and closes it. The coroutine ends once the sequence is queued, so stopping it
    /// later does not cancel the tweens, which is why OnPointerExit also scales the bubble to 0.
    /// </summary>
    IEnumerator ShowInfo_coroutine()
    {
        timecounter = Time.time;
        while (Time.time < timecounter + 0.6f)
        {
            yield return null;
        }
        InfoBubble.SetActive(true);
        LTSeq mySequence = LeanTween.sequence(true);
        mySequence.append(LeanTween.scaleX(InfoBubble,1f,0.16f));
        mySequence.append(3f);
        mySequence.append(LeanTween.scaleX(InfoBubble, 0f, 0.16f));
        yield return null;
    }
    public bool isToggleOn()
    {
        return isToggled;
    }

    /// <summary>
    /// Despite the name, it forces the untoggled state (workBook sprite, Activity Book label)
    /// without animation, and does nothing when already untoggled.
    /// </summary>
    public void HardSetToCourseBook()
    {
       if(isToggled)
        {
            isToggled = false;
            buttonImage.sprite = workBook;
            InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Activity" + Environment.NewLine + " Book";
        }
    }
    /// <summary>
    /// Sets sprite and label from isToggled, then turns back to 0° over 0.4 s; SetBackToBlue then
    /// forces the workBook sprite whichever mode is set. Raycasts return 3.2 s later.
    /// </summary>
    private void SwitchButton()
    {
        if (isToggled)
        {
            buttonImage.sprite = courseBook;
            InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Coursebook";
        }
        else
        {
            buttonImage.sprite = workBook;
            InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Activity" + Environment.NewLine + " Book";
        }

        LeanTween.rotateY(myButton, 0, 0.4f).setEase(easeType).setOnComplete(SetBackToBlue);
        LeanTween.delayedCall(3.2f, EnableInteraction);

    }
    
    public void TurnOffButton()
    {
        DisableInteraction();
        SetButtonToGray();
    }
    /// <summary>
    /// The sprite is restored at once, but clicks are only accepted again after the 3.2 s delay.
    /// </summary>
    public void TurnOnButton()
    {
        LeanTween.delayedCall(3.2f, EnableInteraction);
        if (isToggled)
        {
            SetButtonToToggledState();
        }
        else
        {
            SetButtonToNormalState();
        }
        

    }
    private void DisableInteraction()
    {
        isActive = false;
        // With raycastTarget off, the Image stops receiving pointer events, so enter, exit and
        // click stop firing.
        buttonImage.raycastTarget = false;
    }
    public void EnableInteraction()
    {
       isActive = true;
       buttonImage.raycastTarget = true;
        
    }
    private void SetButtonToGray()
    {

    }

    /// <summary>
    /// Always shows workBook and resets the tint, whatever isToggled holds.
    /// </summary>
    public void SetBackToBlue()
    {
        buttonImage.sprite = workBook;
        buttonImage.color = Color.white;
    }

    public void SetButtonToNormalState()
    {
        buttonImage.sprite = workBook;
        buttonImage.color = Color.white;
    }
    public void SetButtonToToggledState()
    {
        buttonImage.sprite = courseBook;
    }

    /// <summary>
    /// isActive is flipped first, and the branch follows the new value: true to false runs
    /// TurnOffButton, false to true runs TurnOnButton, whose delayed EnableInteraction sets it true
    /// again.
    /// </summary>
    public void ActivateOrDeactivateButton()
    {
        isActive = !isActive;
        if (isActive)
        {
            TurnOnButton();
        }
        else
        {
            TurnOffButton();
        }
    }

    /// <summary>
    /// Scales up to 1.1 and sweeps the shine from start to end over 1 s; the second tween starts
    /// after a 1 s delay, as the first ends, and settles the factor from start + 0.1 back to start
    /// in 0.2 s.
    /// </summary>
    private void MouseEnterAnimation()
    {
        LeanTween.scale(myButton, Vector3.one * 1.1f, animationTime).setEaseInCirc();

        LeanTween.value(myButton, shineStartPosition, shineEndPosition, 1f).setOnUpdate((float val) =>
        {
            uiShiny.effectFactor = val;
        }).setEaseInOutSine();

        LeanTween.value(myButton, shineStartPosition + 0.1f, shineStartPosition, animationTime).setOnUpdate((float val) =>
        {
            uiShiny.effectFactor = val;
        }).setEaseOutSine().setDelay(1f);

    }

    private void MouseExitAnimation()
    {
            LeanTween.scale(myButton, Vector3.one, animationTime).setEaseInCirc();
    }

    /// <summary>
    /// Turns the button and shadow edge-on to 90° on Y; the face is swapped and the turn finished
    /// in TheOtherHalf.
    /// </summary>
    private void ButtonClickedAnimation()
    {
        if (isToggled == true)
        {
            buttonImage.sprite = courseBook;
            InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Coursebook";
        }
        else
        {
            buttonImage.sprite = workBook;
            InfoBubble.transform.GetChild(0).GetComponent<TMP_Text>().text = "Activity" + Environment.NewLine + " Book";
        }
        LeanTween.rotateY(myButton, 90, animationTime).setOnComplete(TheOtherHalf);
        LeanTween.rotateY(shadowRect.gameObject, 90, animationTime);
    }
    /// <summary>
    /// Rotating by -180 from 90° leaves the button at -90°, so the tween to 0° continues the turn
    /// in the same direction: 90 → -90 → 0.
    /// </summary>
    public void TheOtherHalf()
    {
        
        if (isToggled == true)
        {
            buttonImage.sprite = courseBook;
        }
        else
        {
            buttonImage.sprite = workBook;
        }
        myButton.transform.Rotate(new Vector3(0, -180, 0));
        LeanTween.rotateY(myButton, 0, animationTime).setEase(easeType);
    }
    /// <summary>
    /// Explicit interface member; inside it, isActive names the field, whose value is returned.
    /// </summary>
    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Each entry starts a fresh delay coroutine and keeps its reference for OnPointerExit.
        InfoCoroutine = ShowInfo_coroutine();
        StartCoroutine(InfoCoroutine);
        CursorControllerStatic.CursorToFinger();
        MouseEnterAnimation();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        StopCoroutine(InfoCoroutine);
        CursorControllerStatic.CursorToDefault();
        MouseExitAnimation();
        InfoBubble.SetActive(false);
        // Scaling to 0 resets the bubble so the next show grows from nothing.
        LeanTween.scaleX(InfoBubble, 0f, 0.01f);
    }

    public void OnPointerClick(PointerEventData eventData)
    {

        // Toggled before the animation so the flip shows the new mode.
        isToggled = !isToggled;
        DisableInteraction();
        ButtonClickedAnimation();
        
    }

    /// <summary>
    /// Changes state and sprite without animation or a label change.
    /// </summary>
    public void SillentyUntoggle()
    {
        isToggled = false;
        buttonImage.sprite = workBook;
    }
    public void SillentyToggle()
    {
        isToggled = true;
        buttonImage.sprite = courseBook;
    }

    public void Complain()
    {
    }
}
