/*
 * Drives a draggable on-screen web link button whose behaviour depends on the GameMaster's visible
 * window. In the Painting window it acts as a link: hover enlarges it and swaps to the highlighted
 * sprite, and a press opens WebAddress. In other windows a press selects it for editing through
 * WhiteboardInteraction, which clears other selections, opens the custom web address panel and
 * shows the current address, while hover only changes the hand state through GameMaster. Awake
 * needs a GameObject tagged GameMaster that also carries WhiteboardInteraction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WWWDrawButton :  MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IDragHandler, IPointerUpHandler
{
    public float multiplier =1.14f;
    public Sprite normal, highlighted;
    public string WebAddress = "https://www.";

    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;

    public LastStateHand myLastState = LastStateHand.outside;

    // Use this for initialization
    public  void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Adds the pointer's per-event delta directly to the position, so a drag of (10, 5) pixels
        // shifts the button by (10, 5) units.
        transform.position += (Vector3)eventData.delta;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
             Application.OpenURL(WebAddress);


        }
        else
        {
            // Earlier selections are cleared before this button registers itself, so it becomes
            // the one highlighted selection.
            whiteboardInteraction.DeselectTheMouseButton();
            whiteboardInteraction.DeselectAll();
            myLastState = LastStateHand.inside;
            gameMaster.ChangeToGrabbed();
            whiteboardInteraction.NewSelectedWebButton(this);
            whiteboardInteraction.OpenPanel((int)PanelNames.CustomWebAdressPanel, true);
            whiteboardInteraction.UpdateTheWebAddressInWindow(WebAddress);

            GetComponent<Image>().sprite = highlighted;
        }
        

    }

    public void ChangeToGrab()
    {
        gameMaster.ChangeToGrab();
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting)
        {
            CursorControllerStatic.CursorToFinger();
            // With multiplier 1.14 the button grows to 114% of its size, and pointer exit resets
            // it to one.
            transform.localScale = Vector3.one * multiplier;
            if (highlighted != null)
            {
                GetComponent<Image>().sprite = highlighted;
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
            transform.localScale = Vector3.one;
            if (normal != null)
            {
                GetComponent<Image>().sprite = normal;
            }

        }
        else
        {
            myLastState = LastStateHand.inside;
            CursorControllerStatic.CursorToDefault();
        }
       
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameMaster.VisibleWindow == VisibleWindows.Painting) {
            gameMaster.ChangeToGrab();
            GetComponent<Image>().sprite = highlighted;
        }
            

    }

    public void DeActivate()
    {
        GetComponent<Image>().sprite = normal;
    }
}
