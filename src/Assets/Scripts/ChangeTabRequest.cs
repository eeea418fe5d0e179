/*
 * Pressing a tab asks the parent's TabController to switch to this tab's sibling index. Hovering
 * scales the tab by multiplier (1.04 by default), and leaving returns it to unit scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeTabRequest : MonoBehaviour, IPointerDownHandler,
    IPointerEnterHandler,
    IPointerExitHandler
{
    public float multiplier = 1.04f;

    public void OnPointerDown(PointerEventData eventData)
    {
        transform.parent.GetComponent<TabController>().TabRequest(transform.GetSiblingIndex());
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = Vector3.one * multiplier;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }
}
