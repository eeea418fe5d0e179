/*
 * Lets a UI panel be dragged over the whiteboard and links its pointer events to the GameMaster
 * and WhiteboardInteraction components found in Awake. Dragging and most reactions happen only
 * while GameMaster.VisibleWindow is Painting. A press while it is Tent first clears selections,
 * switches the window to Painting and records this object as
 * WhiteboardInteraction.SelectedHidePanel. Entering during a pen, marker or eraser stroke fades
 * the panel, and clearEffectInAction tells the exit handler to restore it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableHidePanel : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    /// <summary>
    /// Set when the enter handler fades the panel mid-stroke, so OnPointerExit knows to restore
    /// full opacity.
    /// </summary>
    private bool clearEffectInAction;

    public void Awake()
    {
        // The scene needs an object tagged GameMaster that carries both GameMaster and
        // WhiteboardInteraction; if the tag is missing, GetComponent is called on null and Awake
        // throws.
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // eventData.delta is the pointer movement in screen pixels and is added straight to the
        // world position, which matches the pointer when the canvas works in screen pixels, as a
        // Screen Space - Overlay canvas does.
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
            transform.position += (Vector3)eventData.delta;
    }

    public LastStateHand myLastState = LastStateHand.outside;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            GetComponent<DeactivatePeekANDHidePanels>().SelectedItem();
            whiteboardInteraction.DeselectTheLastButtonSelection();
            whiteboardInteraction.CloseLastOpenPanel(false);
            whiteboardInteraction.ActivateTheDrawingAreas();
            return;
        }
        // This branch runs only when the Painting branch above did not return; because
        // VisibleWindow becomes Painting here, later drag events in the same gesture already pass
        // the check in OnDrag.
        if (gameMaster.VisibleWindow == VisibleWindows.Tent)
        {
            whiteboardInteraction.DeselectTheMouseButton();
            whiteboardInteraction.DeselectAll();
            gameMaster.VisibleWindow = VisibleWindows.Painting;
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            GetComponent<DeactivatePeekANDHidePanels>().SelectedItem();
            whiteboardInteraction.ActivateTheDrawingAreas();
            whiteboardInteraction.SelectedHidePanel = gameObject;
            return;
        }
    }

    public void ChangeToGrab()
    {
        gameMaster.ChangeToGrab();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Outside Painting, hovering only switches to the finger cursor.
        if (gameMaster.VisibleWindow != VisibleWindows.Painting)
        {
            CursorControllerStatic.CursorToFinger();
            return;
        }
        if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.pen || whiteboardInteraction.whiteboardCursor == WhiteboardCursors.marker ||
            whiteboardInteraction.whiteboardCursor == WhiteboardCursors.eraser)
        {
            // A held mouse button means a stroke is passing over the panel, so it fades to 0.15
            // alpha over 0.2 s instead of changing to the grab cursor.
            if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
            {
                LeanTween.alpha(GetComponent<RectTransform>(), 0.15f, 0.2f).setEaseInCubic();
                clearEffectInAction = true;
            }
            else
            {
                gameMaster.ChangeToGrab();
            }
        }
        else
        {
            gameMaster.ChangeToGrab();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;

            if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.finger)
            {
                CursorControllerStatic.CursorToFinger();
                return;
            }
            else
            {
                whiteboardInteraction.ChangeTheCursor();
            }

            // If the enter handler faded the panel, snap it back to full alpha with a zero-length
            // tween.
            if (clearEffectInAction)
            {
                clearEffectInAction = false;
                LeanTween.alpha(GetComponent<RectTransform>(), 1f, 0f);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release switches from the cursor set by ChangeToGrabbed on press back to ChangeToGrab.
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
            gameMaster.ChangeToGrab();
    }

}
