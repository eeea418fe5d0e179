/*
 * Turns mouse-wheel input into 0.1 steps on a scrollbar: wheel up lowers the value, wheel down
 * raises it, and steps that would pass 0 or 1 snap to that end. Example: 0.05 with wheel up gives
 * 0, and 0.5 gives 0.4.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollWheelActivateHorizontalScrollBar : MonoBehaviour, IScrollHandler
{
    public Scrollbar scrollbar;

	public void OnScroll(PointerEventData eventData)
	{
        if (eventData.scrollDelta.y > 0)
            if (scrollbar.value < 0.1)
                scrollbar.value = 0;
            else
                scrollbar.value -= 0.1f;
        else
        {
            if (scrollbar.value > 0.9)
                scrollbar.value = 1;
            else
                scrollbar.value += 0.1f;
        }
    }
}
