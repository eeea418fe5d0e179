/*
 * Moves the whole audio player panel, reached two levels up as the AudioPlayerController, when the
 * user drags this handle. Beginning a drag records the pointer's offset from the panel and tells
 * the controller. Each drag step places the panel under the pointer and clamps its anchored
 * position, and ending the drag tells the controller again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class DraggableAudioPanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IBeginDragHandler, IEndDragHandler

{
    AudioPlayerController audioPlayerController;


    Vector3 DifferenceCenterMouse;
    private IEnumerator CursorTrackingCoroutine;
    public Vector3 offset;

    private float screenHeight;
    private float maxHeight;
    private Vector2 position;

    Transform CompletePanelTransform;
    RectTransform CompletePanelRect;

    public void Start()
    {
        audioPlayerController = this.transform.parent.parent.GetComponent<AudioPlayerController>();
        CompletePanelTransform = audioPlayerController.transform;
        CompletePanelRect = CompletePanelTransform as RectTransform;
    }

    public void OnPointerDown(PointerEventData dt)

    {
        // The vertical limit is read from the parent's height on each press, before the drag
        // begins, so it follows the current canvas size. For example, a height of 1080 gives (1080
        // - 68) / 2 = 506.
        screenHeight = (CompletePanelTransform.parent.transform as RectTransform).rect.height;
        maxHeight = (screenHeight - 68f) / 2.0f;
    }
    public void OnPointerUp(PointerEventData dt)

    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 position = Input.mousePosition - offset;
        CompletePanelTransform.position = position;

        // This is a fix due to an error in unity UI. In case that dragging this panel on its sides does
        // not confine itself to the canvas then this fix should be updated.
        if (CompletePanelRect.anchoredPosition.x > 913)
        {
            CompletePanelRect.anchoredPosition = new Vector2(913, CompletePanelRect.anchoredPosition.y);
        }
        else if (CompletePanelRect.anchoredPosition.x < -913)
        {
            CompletePanelRect.anchoredPosition = new Vector2(-913, CompletePanelRect.anchoredPosition.y);
        }

        // The allowed y range is -maxHeight..maxHeight, using the value set in OnPointerDown.
        if (CompletePanelRect.anchoredPosition.y > maxHeight)
        {
            CompletePanelRect.anchoredPosition = new Vector2(CompletePanelRect.anchoredPosition.x, maxHeight);
        }
        else if (CompletePanelRect.anchoredPosition.y < -maxHeight)
        {
            CompletePanelRect.anchoredPosition = new Vector2(CompletePanelRect.anchoredPosition.x, -maxHeight);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Keeping this offset stops the panel from jumping to put its pivot on the pointer when
        // the drag begins.
        offset = Input.mousePosition - CompletePanelTransform.position;
        audioPlayerController.PanelDragged();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        audioPlayerController.PanelReleased();
    }
}
