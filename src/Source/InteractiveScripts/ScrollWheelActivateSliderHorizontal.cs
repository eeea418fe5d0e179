/*
 * Moves a slider by a tenth of maxValue per wheel notch, with wheel up lowering it and wheel down
 * raising it, snapping to 0 or maxValue near the ends. Example: with maxValue 10, value 0.5 with
 * wheel up gives 0, and value 5 gives 4.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollWheelActivateSliderHorizontal : MonoBehaviour, IScrollHandler
{
    public Slider mySlider;

	public void OnScroll(PointerEventData eventData)
	{
        float maxValue = mySlider.maxValue;


		if (eventData.scrollDelta.y > 0)
            if (mySlider.value / maxValue < 0.1)
                mySlider.value = 0;
            else
                mySlider.value -= maxValue * 0.1f;
        else
        {
            if (mySlider.value / maxValue > 0.9)
                mySlider.value = maxValue;
            else
                mySlider.value += maxValue * 0.1f;
        }
    }
}
