/*
 * Steps a scrollbar by 50 units of hidden content per press, up or down according to AddToValue,
 * clamped to 0..1. It also swaps the cursor on hover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SliderButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Scrollbar myScrollBar;
    public RectTransform Content_container;
    public RectTransform zoomImage;  
    public bool AddToValue=true;

    float HiddenContext = 0;


    public void OnPointerDown(PointerEventData eventData)
    {
        //Find objects if not already set
        if (zoomImage == null)
        {
            // The view is looked up once, as the first child of Game_canvas, and cached.
            zoomImage = GameObject.Find("Game_canvas").transform.GetChild(0).GetComponent<RectTransform>();
        }

        //Get the length of the unseen part
        HiddenContext = Content_container.rect.height - zoomImage.rect.height;

        //Calculate value to add
        float ValueToAdd = 50 / (HiddenContext);

        // With 1100 of content in a 600 view, 500 is hidden and each press moves 0.1, so ten
        // presses cover the whole range.
        if (AddToValue)
        {
            myScrollBar.value += ValueToAdd;

            if (myScrollBar.value > 1)
            {
                myScrollBar.value = 1;
            }
        }
        else
        {
            myScrollBar.value -= ValueToAdd; 
            if (myScrollBar.value < 0)
            {
                myScrollBar.value = 0;
            }
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {        
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
}
