/*
 * Tells ColorInLogic which swatch colour is pressed and when the pointer is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaleteColorUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public ColorInLogic colorInLogic;

    public void OnPointerDown(PointerEventData eventData)
    {


        Color color = GetComponent<Image>().color;
        // Forces full alpha so a translucent swatch still paints opaque colour.
        color.a = 1;
        colorInLogic.ColorObjectPressed(color);
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        
        colorInLogic.BrushReleased();

    }
}
