/*
 * Moves a linked slider by a tenth of its maximum per press, down when AddToValue is true and up
 * otherwise, and swaps the cursor while the pointer hovers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollBarButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool AddToValue = true;
    public Slider mySlider;

    public void OnPointerDown(PointerEventData eventData)
    {
        float maxValue = mySlider.maxValue;

        if (AddToValue)
        {
            if (mySlider.value > 0)
            {
                // Below a tenth it snaps to zero, so 5 of 100 becomes 0, not -5.
                if (mySlider.value/ maxValue < 0.1)
                    mySlider.value = 0;
                else
                    mySlider.value -= maxValue * 0.1f;
            }
        }
        else
        {
            // Above nine tenths it snaps to maxValue.
            if (mySlider.value / maxValue > 0.9)
            {
                mySlider.value = maxValue;
            }
            else
                mySlider.value += maxValue * 0.1f;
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
