/*
 * Scales the first child to `multiplier` while the pointer is over this element and back to 1 on
 * exit; needs at least one child.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EnlargeMyChildUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public float multiplier = 1.04f;
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.GetChild(0).localScale = Vector3.one * multiplier;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetChild(0).localScale = Vector3.one;
    }

}
