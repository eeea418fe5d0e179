/*
 * Tells ColorInManager which swatch colour is pressed, using this Image's colour, and when the
 * pointer is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaleteColor:MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	
	public ColorInManager colorInManager;
	
	public void OnPointerDown(PointerEventData eventData)
    {
        colorInManager.ColorObjectPressed(GetComponent<Image>().color);

    }


    public void OnPointerUp(PointerEventData eventData)
    {
      colorInManager.BrushReleased();

    }
}
