/*
 * Paints its own Image with the manager's selected colour on press and switches the brush between
 * squeezed and released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColoredObject : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
   
    public ColorInManager colorInManager;
    
    public void OnPointerDown(PointerEventData eventData)
    {
        GetComponent<Image>().color =  colorInManager.RequestingSelectedColor();
        colorInManager.ShowSquishedBrush();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        colorInManager.BrushReleased();
    }

    private void Start()
    {
        // Presses on pixels with alpha below 0.1 do not hit this image.
        GetComponent<Image>().alphaHitTestMinimumThreshold = 0.1f;
    }

}
