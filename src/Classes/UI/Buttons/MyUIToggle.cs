/*
 * Drives a toggle button that flips its state on pointer down, animates the flip and swaps between
 * up, down, middle and grey sprites. A press turns off interaction and raycasts first. Then either
 * a two-half Y rotation or a short blink coroutine shows the new sprite, and each path turns
 * interaction back on when it ends. Hovering scales the button up, sweeps a UIShiny shine and
 * starts a delayed tooltip; leaving scales it back, stops the tooltip wait and hides the bubble.
 * The silent toggle methods change state and sprite with no animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Coffee.UIEffects;
public class MyUIToggle : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    [HideInInspector]
    public Image buttonImage;
    [SerializeField]
    public Sprite upSprite;
    [SerializeField]
    public Sprite downSprite;
    [SerializeField]
    public Sprite middleSprite;
    [SerializeField]
    public Sprite disabledGreySprite;
    public GameObject myButton;
    [SerializeField]
    RectTransform shadowRect;
    public bool rotateAnimation = true;
    public float shineStartPosition;
    public float shineEndPosition;
    public Vector2 shadowStartPosition;
    public Vector2 shadowEndPosition;
    public bool EnableInteractionAfterClick = false;
    public bool makeButtonSound = true;
    public bool isActive = true;

    Coffee.UIEffects.UIShiny uiShiny;
    
    public GameObject myButtonImageHolder;
    public LeanTweenType easeType;

    const float animationTime = 0.2f;

    [SerializeField]
    public bool isToggled = false;
    [SerializeField]
    bool isComplaining = false;

    // tooltip
    public GameObject InfoBubble;
    IEnumerator InfoCoroutine;
    float timecounter;

    /// <summary>
    /// Pixels whose alpha is below 0.2 are ignored by the raycaster, so only the visible shape
    /// reacts. This must run before any method that touches buttonImage or uiShiny.
    /// </summary>
    public void Awake()
    {
        buttonImage = myButton.GetComponent<Image>();
        buttonImage.alphaHitTestMinimumThreshold = 0.2f;
        uiShiny = myButton.GetComponent<Coffee.UIEffects.UIShiny>();
    }
    /// <summary>
    /// Polls game time for 0.6 seconds, then shows the bubble: X scale grows to 1 over 0.16s, holds
    /// 3s and shrinks back to 0. The sequence runs on its own after one more frame, so stopping
    /// this coroutine cancels only the wait.
    /// </summary>
    IEnumerator ShowInfo_coroutine()
    {
        timecounter = Time.time;

        while (Time.time < timecounter + 0.6f)
        {
            yield return null;
        }

        InfoBubble.SetActive(true);

        LTSeq sequence = LeanTween.sequence(true);

        sequence.append(LeanTween.scaleX(InfoBubble, 1, 0.16f));
        sequence.append(3f);
        sequence.append(LeanTween.scaleX(InfoBubble, 0, 0.16f));

        yield return null;
    }
    public bool isToggleOn()
    {
        return isToggled;
    }
    void SwitchButton()
    {
        myButtonImageHolder.transform.Rotate(new Vector3(0, -180, 0));
        LeanTween.rotateY(myButtonImageHolder, 0, 0.4f).setEase(easeType).setOnComplete(EnableInteraction);
    }

    public void TurnOffButton()
    {
        DisableInteraction();
        SetButtonToGray();
    }

    public void TurnOnButton()
    {
        EnableInteraction();

        if(isToggled)
        SetButtonToToggledState();
        else
        SetButtonToNormalState();
    }

    /// <summary>
    /// With raycastTarget off the image gets no pointer events, so a second press cannot start
    /// while the flip animation runs.
    /// </summary>
    void DisableInteraction()
    {
        isActive = false;
        buttonImage.raycastTarget = false;
    }

    public void EnableInteraction()
    {
        isActive = true;
        buttonImage.raycastTarget = true;
    }

    /// <summary>
    /// The flag stops a second shake from stacking. The holder moves toward local position (10,0,0)
    /// and ping-pongs 3 times before the flag clears.
    /// </summary>
    public void Complain()
    {
        if (!isComplaining)
        {
            isComplaining = true;
            LeanTween.moveLocal(myButtonImageHolder, Vector3.right * 10f, 0.1f).setLoopPingPong(3).setOnComplete(ComplainingComplete);

        }
    }

    void ComplainingComplete()
    {
        isComplaining = false;
    }

    void SetButtonToGray()
    {
        buttonImage.sprite = disabledGreySprite;
    }

    public void SetBackToBlue()
    {
        buttonImage.sprite = upSprite;
    }
    public void SetButtonToNormalState()
    {
        buttonImage.sprite = upSprite;
    }
    public void SetButtonToToggledState()
    {
        buttonImage.sprite = downSprite;
    }
    /// <summary>
    /// isActive is flipped first, and the Turn methods then set it again, so flag, raycast and
    /// sprite end up consistent.
    /// </summary>
    public void ActivateOrDeactivateButton()
    {
        isActive = !isActive;

        if (isActive)
            TurnOnButton();
        else
            TurnOffButton();
    }

    void MouseEnterAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.1f, animationTime).setEaseInCirc();
    }
    void MouseExitAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one, animationTime).setEaseInCirc();
    }
    /// <summary>
    /// isToggled was already flipped by OnPointerDown, so the sprite chosen here shows the new
    /// state.
    /// </summary>
    void ButtonClickedAnimation()
    {
        if (rotateAnimation)
        {
            if (isToggled)
                buttonImage.sprite = downSprite;
            else
                buttonImage.sprite = upSprite;

            LeanTween.rotateY(myButtonImageHolder, 90, animationTime).setOnComplete(TheOtherHalf);
        }
        else
        {
            StartCoroutine(EyeBlink_coroutine());
        }
    }

    IEnumerator EyeBlink_coroutine()
    {
        if(isToggled)
        {
            buttonImage.sprite = middleSprite; 
            yield return new WaitForSeconds(0.1f);
            buttonImage.sprite = downSprite;
        }
        else
        {
            buttonImage.sprite = middleSprite;
            yield return new WaitForSeconds(0.1f);
            buttonImage.sprite = upSprite;
        }

        EnableInteraction();

    }

    /// <summary>
    /// Called when the first half reaches 90 degrees. Rotating by -180 puts it at -90, so the tween
    /// from -90 to 0 continues the turn in the same direction instead of unwinding it.
    /// </summary>
    public void TheOtherHalf()
    {
        myButtonImageHolder.transform.Rotate(new Vector3(0, -180, 0));
        LeanTween.rotateY(myButtonImageHolder, 0, animationTime).setEase(easeType).setOnComplete(EnableInteraction);
    }

    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // show tooltip
        InfoCoroutine = ShowInfo_coroutine();
        // The same enumerator is kept so OnPointerExit can stop this exact coroutine.
        StartCoroutine(InfoCoroutine);
        // mouse enter smooth animation
        MouseEnterAnimation();
        // shining animation
        LeanTween.value(myButton, shineStartPosition, shineEndPosition, 1).setOnUpdate((float val) => { uiShiny.effectFactor = val; }).setEaseInOutSine();
        // The second tween starts after the first one's 1 second. With a start of 0 and an end of
        // 1, the shine sweeps 0 to 1 over 1s, then 0.1 back to 0 over 0.2s.
        LeanTween.value(myButton, shineStartPosition + 0.1f, shineStartPosition, animationTime).setOnUpdate((float val) => { uiShiny.effectFactor = val; }).setEaseOutSine().setDelay(1f);

    }
    public void OnPointerExit(PointerEventData eventData)
    {

        StopCoroutine(InfoCoroutine);
        // mouse exit smooth animation
        MouseExitAnimation();
        // Resetting X scale to 0 makes the next show grow from nothing.
        InfoBubble.SetActive(false);
        LeanTween.scaleX(InfoBubble, 0f, 0.01f);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The state is flipped before the animation runs, because the animation reads it to pick
        // the sprite.
        isToggled = !isToggled;

        DisableInteraction();
        ButtonClickedAnimation();
    }

    /// <summary>
    /// Fetches the Image again rather than using buttonImage, and leaves interaction and animation
    /// untouched.
    /// </summary>
    public void SillentyUntoggle()
    {
        isToggled = false;
        myButton.GetComponent<Image>().sprite = upSprite;
    }

    public void SillentyToggle()
    {
        isToggled = true;
        myButton.GetComponent<Image>().sprite = downSprite;
    }
}
