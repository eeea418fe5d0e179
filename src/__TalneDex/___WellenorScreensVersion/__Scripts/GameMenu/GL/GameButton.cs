/*
 * A menu game button that grows, lifts its shadow and runs a shine sweep on hover, then shrinks
 * back on exit. On press it bounces back to normal size and asks the GameMaster-tagged object to
 * load gameScenePath. Tween ids from hover are kept in fields so exit can cancel them before
 * starting its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Coffee.UIEffects;

public class GameButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Image buttonImage;
    public GameObject myButton;
    public string gameScenePath;

    [SerializeField] RectTransform shadowRect;
    public float shineStartPosition;
    public float shineEndPosition;
    public Vector2 shadowStartPosition;
    public Vector2 shadowEndPosition;
    UIShiny uiShiny;

    const float transformTime = 0.25f;
    int ID1, ID2, ID3;


    public void Awake()
    {
        buttonImage = myButton.GetComponent<Image>();
        // Pixels of the button image with alpha below 0.2 do not catch pointer events, so
        // transparent areas are not clickable.
        buttonImage.alphaHitTestMinimumThreshold = 0.2f;

        uiShiny = myButton.GetComponent<UIShiny>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        ButtonClickedAnimation();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Moving to last sibling draws this button over its neighbours while it is enlarged.
        transform.SetAsLastSibling();
        MouseEnterAnimation();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        MouseExitAnimation();
    }


    void MouseEnterAnimation()
    {
        ID1 = LeanTween.scale(myButton, Vector3.one * 1.2f, transformTime).setEaseInCirc().id;
        ID2 = LeanTween.move(shadowRect, shadowEndPosition, transformTime).setEaseInCirc().id;
        ID3 = LeanTween.scale(shadowRect, (Vector3.one * 1.3f), transformTime).setEaseInCirc().id;

        LeanTween.value(myButton, shineStartPosition, shineEndPosition, 1f)
                 .setOnUpdate((float val) => { uiShiny.effectFactor=val; })
                 .setEaseInOutSine();

        // After the 1 s sweep ends, this 0.2 s tween runs from shineStartPosition + 0.1 back to
        // shineStartPosition.
        LeanTween.value(myButton, shineStartPosition + 0.1f, shineStartPosition, 0.2f)
                    .setOnUpdate((float val) => { uiShiny.effectFactor = val;})
                    .setEaseOutSine().setDelay(1f);
    }

    void MouseExitAnimation()
    {
        // Only the scale and shadow tweens are cancelled; the shine tweens keep running.
        LeanTween.cancel(ID1);
        LeanTween.cancel(ID2);
        LeanTween.cancel(ID3);

        LeanTween.scale(myButton, Vector3.one, transformTime).setEaseInCirc();
        LeanTween.scale(shadowRect, Vector3.one, transformTime).setEaseInCirc();
        
        LeanTween.move(shadowRect, shadowStartPosition, 0.2f);
    }

    void ButtonClickedAnimation()
    {
        LeanTween.scale(myButton, Vector3.one, 0.6f).setEaseOutBounce();
        // The duration works out to about 0.179 s.
        LeanTween.move(shadowRect, shadowStartPosition , 0.2f * 10f / 11.2f).setEaseOutBounce();

        GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>().LoadSceneByPath(gameScenePath);
    }
}
