/*
 * Button that asks a GameMaster to toggle the whiteboard panel and spins itself and its shadow on
 * Z to match: 0° while the master flags the panel as visible, 180° otherwise. Hovering works like
 * the other jewel buttons: after 0.7 s an info bubble pops for about 3 s, while the button and
 * shadow grow to 1.1 and a UIShiny shine sweeps. TurnOffButton and TurnOnButton switch raycasts
 * and the isActive flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Coffee.UIEffects;


[RequireComponent(typeof(HandCursorUI2))]
public class MyUIToggleWhiteBoardButton : MonoBehaviour, IInteractiveButton, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public int ID;
    /// <summary>
    /// Hidden because Awake fills it from myButton.
    /// </summary>
    [HideInInspector]
    public Image buttonImage;
    [SerializeField]
    bool isActive = true;
    [SerializeField]
    public GameMaster master;
    [SerializeField]
    public float shineStartPosition;
    [SerializeField]
    public float shineEndPosition;

    public bool EnableInteractionAfterClick = false;

    [SerializeField]
    public UIShiny uiShiny;
    [SerializeField]
    public GameObject myButton;
    [SerializeField]
    private RectTransform shadowRect;
    [SerializeField]
    private LeanTweenType easeType;
    private const float transformTime = .25f;

    public GameObject InfoBubble;
    IEnumerator InfoCoroutine;

    float timecounter;

    /// <summary>
    /// Waits 0.7 s of hover, then opens the bubble over 0.16 s, holds 3 s and closes it; the
    /// sequence outlives this coroutine.
    /// </summary>
    IEnumerator ShowInfo_coroutine()
    {
        timecounter = Time.time;
        while (Time.time < timecounter + 0.7f)
        {
            yield return null;
        }
        InfoBubble.SetActive(true);
        LTSeq mySequence = LeanTween.sequence(true);
        mySequence.append(LeanTween.scaleX(InfoBubble, 1f, 0.16f));
        mySequence.append(3f);
        mySequence.append(LeanTween.scaleX(InfoBubble, 0f, 0.16f));
        yield return null;
    }

    /// <summary>
    /// myButton must be assigned and carry an Image before Awake runs.
    /// </summary>
    public void Awake()
    {
        buttonImage = myButton.GetComponent<Image>();
    }
    /// <summary>
    /// Always reports false; the visibility state read in OnPointerDown lives in the master.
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
    private void DisableInteraction()
    {
        isActive =false;
        buttonImage.raycastTarget = false;
    }
    private void EnableInteraction()
    {
        isActive = true;
        buttonImage.raycastTarget = true;
    }
    private void SetButtonToGray()
    {

    }

    /// <summary>
    /// Only clears the tint back to white; raycasts are handled by EnableInteraction.
    /// </summary>
    private void SetButtonToNormal()
    {
        buttonImage.color = Color.white;
    }

    /// <summary>
    /// Unlike the book button, the shadow scales with the button; the delayed second tween settles
    /// the shine after the 1 s sweep.
    /// </summary>
    private void MouseEnterAnimation()
    {
        LeanTween.scale(myButton, Vector3.one * 1.1f, transformTime).setEaseInCirc();
        LeanTween.scale(shadowRect, Vector3.one * 1.1f, transformTime).setEaseInCirc();

        LeanTween.value(myButton, shineStartPosition, shineEndPosition, 1f).setOnUpdate((float val) =>
        {
            uiShiny.effectFactor = val;
        }).setEaseInOutSine();

        LeanTween.value(myButton, shineStartPosition + 0.1f, shineStartPosition, 0.2f).setOnUpdate((float val) =>
        {
            uiShiny.effectFactor = val;
        }).setEaseOutSine().setDelay(1f); 

    }
    private void MouseExitAnimation()
    {

            LeanTween.scale(myButton, Vector3.one, transformTime).setEaseInCirc();
            LeanTween.scale(shadowRect, Vector3.one, transformTime).setEaseInCirc();
        
    }

    private void ButtonDissabled()
    {
        LeanTween.scale(myButton, Vector3.one, transformTime).setEaseInCirc();
    }

   

    /// <summary>
    /// Brings the hover-enlarged button back to scale 1 with a bounce over 0.6 s.
    /// </summary>
    private void ButtonClickedAnimation()
    {
        LeanTween.scale(myButton, Vector3.one, 0.6f).setEaseOutBounce();
        
    }

    bool IInteractiveButton.isActive()
    {
        return isActive;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        InfoCoroutine = ShowInfo_coroutine();
        StartCoroutine(InfoCoroutine);
        MouseEnterAnimation();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // While inactive, the exit is ignored, leaving the hover visuals as they are.
        if (isActive == true)
        {
            MouseExitAnimation();
            StopCoroutine(InfoCoroutine);
            InfoBubble.SetActive(false);
            LeanTween.scaleX(InfoBubble, 0f, 0.01f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The master toggles first, so the flag read next is the new state: panel visible, toggled
        // to hidden, flag false, rotate to 180°.
        master.ToggleWhiteboardPanel();
        if(master.isWhiteboardPanelSelectedToBeVisible)
        {
            LeanTween.rotateZ(myButton, 0f, 0.5f);
            LeanTween.rotateZ(shadowRect.gameObject, 0f, 0.5f);
        }
        else
        {
            LeanTween.rotateZ(myButton, 180f, 0.5f);
            LeanTween.rotateZ(shadowRect.gameObject, 180f, 0.5f);
        }



        ButtonClickedAnimation();
    }

    /// <summary>
    /// Snaps button and shadow to 0° instantly, the visible-panel pose, without animation.
    /// </summary>
    public  void SetButtonToOn()
    {
        (myButton.transform as RectTransform).eulerAngles = Vector3.zero;
        (shadowRect.transform as RectTransform).eulerAngles = Vector3.zero;
    }

    public void ActivateOrDeactivateButton()
    {
    }

    public void Complain()
    {
    }
}
