/*
 * Forwards pointer events from this UI surface to a shared drawable2, passing PanelID on press,
 * enter and exit so that one drawable can serve several panels; the mouse wheel steps drawable2's
 * ScrollBar1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrawSurface2 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IScrollHandler
{
    /// <summary>
    /// Identifies this surface to drawable2; BrushUp is the only forwarded call that does not
    /// receive it.
    /// </summary>
    public int PanelID;

    public FreeDraw.Drawable2 drawable2;
    
    public void OnDrag(PointerEventData eventData)
    {   
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        drawable2.BrushDown(PanelID);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        drawable2.PenEnteredNewArea(PanelID);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        drawable2.PenExitedArea(PanelID);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        drawable2.BrushUp();
    }


    public void OnScroll(PointerEventData eventData)
    {
        // Each wheel event moves the bar a tenth of its 0–1 range, clamped, so 0.95 + 0.1 gives 1.
        // A purely horizontal scroll, with y at 0, changes nothing.
        if (eventData.scrollDelta.y > 0f)
        {
            drawable2.ScrollBar1.value = Mathf.Clamp(drawable2.ScrollBar1.value + 0.1f, 0f, 1f);
        }
        else if (eventData.scrollDelta.y < 0f)
        {
            drawable2.ScrollBar1.value = Mathf.Clamp(drawable2.ScrollBar1.value - 0.1f, 0f, 1f);
        }
    }
}
