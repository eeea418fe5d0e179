/*
 * Gives a UI object a pointer-driven scale effect. Hovering grows it to 1.1 times its size,
 * leaving returns it to 1, and a click eases it back to 1 with an elastic curve.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class IndependantButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    const float animationTime = .2f;

    private void MouseEnterAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.1f, animationTime).setEaseInCirc();
    }

    private void MouseExitAnimation()
    {
        LeanTween.scale(gameObject, Vector3.one, animationTime).setEaseInCirc();
    }

    private void ButtonClickedAnimation()
    {
        // 0.2 / 1.4 gives a click tween of about 0.14 seconds.
        LeanTween.scale(gameObject, Vector3.one, animationTime / 1.4f).setEaseInElastic();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        MouseEnterAnimation();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        MouseExitAnimation();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ButtonClickedAnimation();
    }
}
