/*
 * A ScrollRect whose drag handlers do nothing, so pointer drags never move the content, while
 * mouse-wheel scrolling and positions set from code still work.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Scroll rect that ignores drag input
public class PreventDraggingScrollRect : ScrollRect
{

    public override void OnBeginDrag(PointerEventData eventData)
    {
    }

    public override void OnDrag(PointerEventData eventData)
    {
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
    }

}
