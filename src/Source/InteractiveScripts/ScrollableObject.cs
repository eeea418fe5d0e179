/*
 * Implements IScrollHandler with an empty handler, so scroll events reaching this object stop here
 * instead of going on to a parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollableObject : MonoBehaviour, IScrollHandler
{

    public Scrollbar myScrollbar;

    public void OnScroll(PointerEventData eventData)
	{
    }
}
