/*
 * Hovering scales the icon to 1.04 over 0.2 s, leaving restores it in 0.1 s, and pressing forwards
 * to its IActionIcons component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ThreeDIcon : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{

    public GameObject icon;

    public void OnPointerDown(PointerEventData eventData)
    {
        icon.GetComponent<IActionIcons>().Pressed();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.scale(icon, Vector3.one*1.04f, .2f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.scale(icon, Vector3.one, .1f);
    }
}
