/*
 * Lets a text box on the whiteboard be selected, moved and faded while drawing tools pass over it,
 * all depending on which window the GameMaster shows. In the Painting window a press selects the
 * box for typing and a drag moves it. In the Book window a press first switches the app into
 * painting mode. Pointer enter and exit swap cursors and undo the fade.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraggableDrawingText : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    public LastStateHand myLastState = LastStateHand.outside;
    private bool clearEffectInAction = false;

    public void Awake()
    {
        // Looked up by tag in Awake, so an object tagged GameMaster with these components must
        // exist before this one wakes.
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }


    public void OnDrag(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            // Adding the pointer's movement since the last event keeps the box's offset from the
            // pointer constant during the drag.
            this.transform.position += (Vector3)eventData.delta;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;

            //need to track the text boxes.
            gameMaster.ChangeToGrabbed();
            whiteboardInteraction.NewSelectedTextPanel(this.gameObject);
            // The TextInputControls are expected on child index 1, so a different child order
            // would break this lookup.
            this.transform.GetChild(1).GetComponent<TextInputControls>().ReactivateInputField();
            whiteboardInteraction.OpenPanel(2, true);

            whiteboardInteraction.DeselectTheLastButtonSelection();//when we exit the button the last button selection is essentially lost. The only last that should be lost on entering the text box.
        }
        else if (gameMaster.VisibleWindow == VisibleWindows.Book)
        {
            // From the Book window a press switches into painting mode and opens the text panel,
            // but it neither calls NewSelectedTextPanel nor reactivates the input field. Those
            // happen only on a press while Painting is shown.
            whiteboardInteraction.DeselectTheMouseButton();
            gameMaster.VisibleWindow = VisibleWindows.Painting;
            CursorControllerStatic.CursorToFinger();
            GetComponent<DeactivateTextPanelContols>().SelectedItem();
            whiteboardInteraction.ActivateTheDrawingAreas();
            whiteboardInteraction.SecondaryPanels[2].OpenMyPanel();
            whiteboardInteraction.OpenPanel(2, true);
        }
    }

    public void ChangeToGrab()
    {
        gameMaster.ChangeToGrab();
    }

    //Do this when the cursor enters the rect area of this selectable UI object.
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.pen || whiteboardInteraction.whiteboardCursor == WhiteboardCursors.marker || whiteboardInteraction.whiteboardCursor == WhiteboardCursors.eraser)
            {
                // Entering with a pen, marker or eraser while any mouse button is held fades the
                // box to 0.15 alpha over 0.2 seconds. The flag set here lets the exit handler
                // restore it.
                if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
                {
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 0.15f, 0.2f).setEaseInCubic();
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
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            myLastState = LastStateHand.inside;

            if (whiteboardInteraction.whiteboardCursor == WhiteboardCursors.drawigTextTyping)
            {
                CursorControllerStatic.CursorToDefault();
            }
            else
            {
                whiteboardInteraction.ChangeTheCursor();

                if (clearEffectInAction)
                {
                    clearEffectInAction = false;
                    // A zero-duration tween snaps alpha back to full at once.
                    LeanTween.alpha(this.GetComponent<RectTransform>(), 1f, 0f);
                }
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            gameMaster.ChangeToGrab();
        }
    }
}
