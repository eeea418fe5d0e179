/*
 * Pans a scaled whiteboard layer. Horizontal pointer movement moves this object, and vertical
 * movement scrolls contentContainerRect instead. Every handler acts only while the attached
 * NonDrawingGraphic has raycastTarget on. A press caches screen-to-canvas multipliers, which
 * RecalculateZoomAreaMarker uses to size ZoomAreaMarker from StartingPointPosiiton to the current
 * mouse position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableZoom : MonoBehaviour, IDragHandler, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    public LastStateHand myLastState = LastStateHand.outside;

    public bool isCreatingArea;
    public RectTransform ZoomAreaMarker;
    public Vector2 AreaStartingPoint;
    public Vector3 StartingPointPosiiton;

    private Vector2 ZoomAreaEndPoint;

    public float CCRR;
    public float multiplierX;
    public float multiplierY;
    public float canvasAdjustedHeight;

    private Vector3 deltaMovement;
    public RectTransform contentContainerRect;

    public void Awake()
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            deltaMovement = eventData.delta;

            // Outward horizontal movement is blocked once offsetMax.x passes ±960 × (localScale.x
            // − 1); inward movement is always allowed. Example: at scale 2 the bound is ±960, and
            // at scale 1 it is 0.
            if ((GetComponent<RectTransform>().offsetMax.x > 960f * (transform.localScale.x - 1f) && deltaMovement.x > 0) ||
            (GetComponent<RectTransform>().offsetMax.x < -960f * (transform.localScale.x - 1f) && (deltaMovement.x < 0)))
            {
                deltaMovement.x = 0;
            }

            // The vertical part scrolls the container and is then zeroed, so this object itself
            // only moves sideways.
            MoveContentContainer(deltaMovement.y);

            deltaMovement.y = 0;

            transform.position += deltaMovement;
        }
    }

    private void MoveContentContainer(float valueY)
    {
        if (valueY > 0f)
        {
            contentContainerRect.anchoredPosition += Vector2.up * (valueY);
        }
        else
        {
            contentContainerRect.anchoredPosition += Vector2.up * (valueY);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            myLastState = LastStateHand.inside;
            // The multipliers are refreshed on every press, so a window resize between drags is
            // taken into account.
            CalculateScreenVariablesForThisBrushStroke();

        }
    }

    public void ChangeToGrab()
    {
        if (GetComponent<NonDrawingGraphic>().raycastTarget)
        {
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            myLastState = LastStateHand.inside;
            // Leaving the area restores the default cursor.
            CursorControllerStatic.CursorToDefault();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (GetComponent<NonDrawingGraphic>().raycastTarget)
        {
            
        }
    }


    private void CalculateScaleAndMovementForareaZoom()
    {
        float canvasScaleMultiplierX = 1920f / ZoomAreaMarker.sizeDelta.x;
        float canvasScaleMultiplierY = (canvasAdjustedHeight - 280f) / ZoomAreaMarker.sizeDelta.y;

        var childOfZoomAreaMarker = ZoomAreaMarker.transform.GetChild(0);
        childOfZoomAreaMarker.SetParent(ZoomAreaMarker.transform.parent);

        float scaleAdjustment = canvasScaleMultiplierX;

        if (canvasScaleMultiplierX > canvasScaleMultiplierY)
        {
            scaleAdjustment = canvasScaleMultiplierY;
        }

        if (scaleAdjustment > 6f)
        {
            scaleAdjustment = 6f;
        }

        Vector2 temporaryPoint = childOfZoomAreaMarker.GetComponent<RectTransform>().anchoredPosition;

        whiteboardInteraction.ZoonInFromArea(scaleAdjustment, temporaryPoint);

        Destroy(childOfZoomAreaMarker.gameObject);
        Destroy(ZoomAreaMarker.gameObject);

    }


    /// <summary>
    /// Relies on the multipliers from the last OnPointerDown. Width grows as the mouse moves right
    /// and height as it moves down, because screen y points up. Example: start (100, 500), mouse
    /// (300, 400) and multipliers 1.5 give a size of 300×150.
    /// </summary>
    public void RecalculateZoomAreaMarker()
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(ZoomAreaMarker.transform.parent.GetComponent<RectTransform>(),
            Input.mousePosition, null, out ZoomAreaEndPoint);

        ZoomAreaMarker.sizeDelta = new Vector2((Input.mousePosition.x - StartingPointPosiiton.x) * multiplierX,
                (StartingPointPosiiton.y - Input.mousePosition.y) * multiplierY);
    }

    /// <summary>
    /// Maps screen pixels onto a canvas 1920 units wide. Example: at 1280×720, CCRR is 1.777…,
    /// multiplierX is 1.5, canvasAdjustedHeight is 1080 and multiplierY is 1.5. multiplierY always
    /// equals multiplierX, since both reduce to 1920 / Screen.width.
    /// </summary>
    private void CalculateScreenVariablesForThisBrushStroke()
    {
        CCRR = (float)Screen.width / Screen.height;
        multiplierX = 1920f / Screen.width;

        canvasAdjustedHeight = 1920f / CCRR;
        multiplierY = (float)(canvasAdjustedHeight) / Screen.height;
    }
}
