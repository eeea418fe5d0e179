/*
 * Drags a UI panel with the mouse while keeping it inside its parent's rect. A press stores the
 * offset between panel and cursor and starts a coroutine that repositions the panel every frame. A
 * release clears isMouseDown and stops that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggablePanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool isMouseDown;

    Vector3 DifferenceCenterMouse;

    private IEnumerator CursorTrackingCoroutine;

    public void OnPointerDown(PointerEventData dt)
    {
        isMouseDown = true;
        // The offset keeps the grabbed point under the cursor instead of snapping the panel's
        // pivot to it.
        DifferenceCenterMouse = transform.position - Input.mousePosition;

        CursorTrackingCoroutine = CursorTracking_coroutine();

        StartCoroutine(CursorTrackingCoroutine);
    }

    public void OnPointerUp(PointerEventData dt)
    {
        isMouseDown = false;

        // Guards against a release that had no matching press on this panel.
        if (CursorTrackingCoroutine != null)
        {
            StopCoroutine(CursorTrackingCoroutine);
        }
    }

    private IEnumerator CursorTracking_coroutine()
    {
        // Sizes, scale and pivot are read once per press, so a layout change during a drag is not
        // picked up until the next press.
        float screenWidth = transform.parent.GetComponent<RectTransform>().rect.width;
        float timerPanelWidth = GetComponent<RectTransform>().rect.width;

        float screenHeight = transform.parent.GetComponent<RectTransform>().rect.height;
        float timerPanelHeight = GetComponent<RectTransform>().rect.height;

        float screenScaleFactor = transform.parent.localScale.x;

        Vector2 PivotPoint = GetComponent<RectTransform>().pivot;

        while (isMouseDown)
        {
            Vector3 finalPosition = Input.mousePosition + DifferenceCenterMouse;

            // Example: parent 1920×1080, panel 200×100, pivot y 0.5, scale 1 gives x in [0, 1720]
            // and y in [50, 1030].
            finalPosition = new Vector3(Mathf.Clamp(finalPosition.x, 0f, (screenWidth - timerPanelWidth) * screenScaleFactor),
             Mathf.Clamp(finalPosition.y, timerPanelHeight * PivotPoint.y, (screenHeight + timerPanelHeight * (PivotPoint.y - 1)) * screenScaleFactor));
            transform.position = finalPosition;
            yield return null;
        }
    }
}
