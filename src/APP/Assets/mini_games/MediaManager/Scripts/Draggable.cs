/*
 * Lets the user pan the zoomed whiteboard box by pressing on this object and moving the pointer. A
 * press starts a per-frame coroutine that moves the ZoomBox by the pointer's travel since the
 * press, clamped to its container, and releasing the press stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IPointerDownHandler, IPointerUpHandler

{
    private bool isMouseDown;

    private Vector3 startMousePosition;
    private Vector3 startPosition;

    // These are the references to the container rect
    private RectTransform container;
    public WhiteboardInteraction whiteboardInteraction;

    public float minValueX;
    public float minValueY;


    private IEnumerator CursorTrackingCoroutine;

    public void Awake()
    {
        whiteboardInteraction = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>().GetComponent<WhiteboardInteraction>();
    }
    public void OnPointerDown(PointerEventData dt)
    {
        // Panning starts only once the whiteboard is zoomed in at least one step. At zero steps a
        // press does nothing and isMouseDown stays false.
        if (whiteboardInteraction.zoomStepCounter > 0)
        {
            isMouseDown = true;

            // Both start positions are kept so that each frame adds the total travel to the start,
            // rather than adding up per-frame deltas.
            startPosition = whiteboardInteraction.ZoomBox.transform.localPosition;
            startMousePosition = Input.mousePosition;

            CursorTrackingCoroutine = CursorTracking_coroutine();
            StartCoroutine(CursorTrackingCoroutine);
        }
    }
    public void OnPointerUp(PointerEventData dt)
    {
        isMouseDown = false;
        if (CursorTrackingCoroutine != null)
        {
            StopCoroutine(CursorTrackingCoroutine);
        }
    }

    private IEnumerator CursorTracking_coroutine()
    {
        while (isMouseDown)
        {
            container = whiteboardInteraction.ZoomBox.transform.parent.GetComponent<RectTransform>();

            Vector3 offset = Input.mousePosition - startMousePosition;
            Vector3 ZoomPosition = startPosition + offset;

            // Bounds come from this object's scaled size against the container. For example, a
            // container width of 1000 and a width of 500 at scale 3 give (-1000 + 1500) / 2 = 250,
            // so x is clamped to -250..250.
            minValueX = (-container.sizeDelta.x + GetComponent<RectTransform>().sizeDelta.x * GetComponent<RectTransform>().localScale.x) / 2f;
            minValueY = (-container.sizeDelta.y + GetComponent<RectTransform>().sizeDelta.y * GetComponent<RectTransform>().localScale.y) / 2f;

            ZoomPosition = new Vector2(Mathf.Clamp(ZoomPosition.x, -minValueX, minValueX), Mathf.Clamp(ZoomPosition.y, -minValueY, minValueY));

            whiteboardInteraction.ZoomBox.transform.localPosition = ZoomPosition;

            yield return null;
        }
    }
}
