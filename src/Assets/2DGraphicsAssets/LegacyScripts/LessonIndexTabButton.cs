/*
 * A stone-style tab button. Hovering shrinks it to 0.96, and pressing bounces it to 0.9 and tints
 * it. It stays down until StoneButtonUp restores its scale, its white colour and its input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class LessonIndexTabButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]private bool pressed;

    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.scale(gameObject, 0.96f * Vector3.one, 0.4f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // A pressed tab keeps its pressed scale when the pointer leaves.
        if (!pressed)
        {
            LeanTween.scale(gameObject, Vector3.one, 0.4f);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
        // Turning off raycasts stops further enter, exit and down events on this tab until
        // StoneButtonUp.
        GetComponent<RawImage>().raycastTarget = false;
        StoneButtonDown();
    }

    public void StoneButtonDown()
    {
        LeanTween.scale(gameObject, 0.9f * Vector3.one, 0.3f).setEaseOutBounce();
        LeanTween.color(gameObject.GetComponent<RectTransform>(), new Color(0f / 255, 107f / 255, 255f / 255, 255f / 255), 0.3f);
    }

    public void StoneButtonUp()
    {
        GetComponent<RawImage>().raycastTarget = true;
        LeanTween.scale(gameObject, Vector3.one, 0.4f);
        LeanTween.color(gameObject.GetComponent<RectTransform>(), Color.white, 0.4f);
        pressed = false;
    }
}
