/*
 * An animated UI button with hover scaling, a moving shadow, a shine sweep and a delayed info
 * bubble, exposed through IInteractiveButton. Pressing shows the selected sprite and turns off
 * raycasts. Input stays off until TurnOnButton runs or, when EnableInteractionAfterClick is set,
 * until the press tween ends. TurnOffButton greys the button and blocks input. Complain shakes it
 * sideways.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class MyUIButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IInteractiveButton
{
    public int ID;
    public Sprite normalSprite;
    public Sprite selectedSprite;
    public Sprite disabledGreySprite;

    [HideInInspector]
    public Image buttonImage;

    public float shineStartPosition;
    public float shineEndPosition;
    public Vector2 shadowStartPosition;
    public Vector2 shadowEndPosition;
    public bool EnableInteractionAfterClick = false;

    private Coffee.UIEffects.UIShiny uiShiny;

    public GameObject myButton;
    [SerializeField]
    private RectTransform shadowRect;

    [SerializeField]
    private bool isActive = true;
    [SerializeField]
    private LeanTweenType easeType;


    private const float transformTime = 0.25f;


    public GameObject InfoBubble;
    IEnumerator InfoCoroutine;


    float timecounter;

    IEnumerator ShowInfo_coroutine()
    {
        timecounter = Time.time;

        // Waits frame by frame until 0.7 seconds have passed since entry. A pointer exit while the
        // button is active stops the coroutine here, so a brief hover shows no bubble.
        while (Time.time < timecounter + 0.7f)
        {
            yield return null;
        }

        InfoBubble.SetActive(true);

        // Opens the bubble over 0.16 seconds, holds it for 3 seconds, then closes it over 0.16
        // seconds, about 3.32 seconds in all.
        LTSeq seq = LeanTween.sequence(true);
        seq.append(LeanTween.scaleX(InfoBubble, 1f, 0.16f));
        seq.append(3f);
        seq.append(LeanTween.scaleX(InfoBubble, 0, 0.16f));

        yield return null;
    }


    public void Awake()
    {
       

        buttonImage = myButton.GetComponent<Image>();
        // Pixels with alpha below 0.2 do not count as hits, so clicks on transparent areas pass
        // through the button.
        buttonImage.alphaHitTestMinimumThreshold = 0.2f;
        uiShiny = myButton.GetComponent<Coffee.UIEffects.UIShiny>();
    }

    /// <summary>
    /// Returns false in every case, so callers never see this button as toggled on.
    /// </summary>
    public bool isToggleOn()
    {
        return false;
    }

    public void TurnOffButton()
    {
        DisableInteraction();
        SetButtonToGray();
    }

    public void TurnOnButton()
    {
        EnableInteraction();
        SetButtonToNormal();
    }

    void DisableInteraction()
    {
        isActive = false;
        buttonImage.raycastTarget = false;
    }

    void EnableInteraction()
    {
        isActive = true;
        buttonImage.raycastTarget = true;
        buttonImage.sprite = normalSprite;
    }

    public void Complain()
    {
        // The flag stops shakes from overlapping. Further calls are ignored until
        // ComplainingComplete clears the flag at the end of the ping-pong loop.
        if (!isComplaining)
        {
            isComplaining = true;
            LeanTween.moveLocal(myButton, Vector3.right * 10, 1f / 8f).setLoopPingPong(3).setOnComplete(ComplainingComplete);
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

    void SetButtonToNormal()
    {
        buttonImage.color = Color.white;
        buttonImage.sprite = normalSprite;
        shadowRect.anchoredPosition = shadowStartPosition;
    }

    bool isComplaining = false;


    private void MouseEnterAnimation()
    {
     

        LeanTween.scale(myButton, Vector3.one * 1.2f, transformTime).setEaseInCirc();
        LeanTween.move(shadowRect, shadowEndPosition, transformTime).setEaseInCirc();
        // The shine sweeps from start to end over 1 second. The second tween, delayed by 1 second,
        // then takes it from start + 0.1 back to start over 0.2 seconds.
        LeanTween.value(myButton, shineStartPosition, shineEndPosition, 1f).
            setOnUpdate((float val) =>
                {
                    uiShiny.effectFactor = val;
                }).setEaseInOutSine();
        LeanTween.value(myButton, shineStartPosition + 0.1f, shineStartPosition, 0.2f).
            setOnUpdate((float val) => 
                {
                    uiShiny.effectFactor = val;
                }).setEaseOutSine().setDelay(1f);
    }

    private void MouseExitAnimation()
    {
        // Cancelling every tween on myButton and shadowRect first stops the hover tweens from
        // running against the return tweens.
        LeanTween.cancel(myButton);
        LeanTween.cancel(shadowRect);
        LeanTween.scale(myButton, Vector3.one, transformTime).setEaseInCirc();
        LeanTween.move(shadowRect, shadowStartPosition, 0.2f);
    }

    private void ButtonDissabled()
    {
        LeanTween.scale(myButton, Vector3.one, transformTime).setEaseInCirc();
    }

    private void ButtonClickedAnimation()
    {


        if(EnableInteractionAfterClick)
            LeanTween.scale(myButton, Vector3.one, .6f).setEaseOutBounce().setOnComplete(EnableInteraction);
        else
            LeanTween.scale(myButton, Vector3.one, .6f).setEaseOutBounce();


        LeanTween.move(shadowRect, shadowStartPosition, transformTime / 1.4f).setEaseOutBounce();
    }

       
    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    

    public void OnPointerEnter(PointerEventData eventData)
    {

        InfoCoroutine = ShowInfo_coroutine();
        StartCoroutine(InfoCoroutine);


        CursorControllerStatic.CursorToFinger();
        

        MouseEnterAnimation();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // After a press isActive is false, so leaving then does not touch the cursor, the shadow
        // or the info coroutine.
        if (isActive)
        {
            CursorControllerStatic.CursorToDefault();


            MouseExitAnimation();

            StopCoroutine(InfoCoroutine);
            InfoBubble.SetActive(false);
            LeanTween.scaleX(InfoBubble, 0f, 0.01f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Disabling interaction here blocks repeat presses until interaction is enabled again.
        buttonImage.sprite = selectedSprite;
        DisableInteraction();
        ButtonClickedAnimation();
    }

    public void ActivateOrDeactivateButton()
    {
    }
}
