/*
 * Enlarges the first child to currentScale + 0.1 while hovered and restores currentScale on exit;
 * for example, 1 becomes 1.1. currentScale starts at 0, so SetCurrentScale should be called before
 * any hover.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EnlargePhonicsScreen : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private float currentScale;

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.GetChild(0).localScale = Vector3.one * (currentScale + 0.1f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetChild(0).localScale = Vector3.one * currentScale;
    }

    public void SetCurrentScale(float phonicsCardScale)
    {
        currentScale = phonicsCardScale;
    }
}
