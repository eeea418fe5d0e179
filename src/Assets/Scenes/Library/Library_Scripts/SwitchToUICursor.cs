/*
 * Pointer down turns the paintbrush back into the cursor, passes true to the parent
 * InTaskCursorController and enables the task images. At Start, the first child's Image shows the
 * selected cursor sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwitchToUICursor : MonoBehaviour, IPointerDownHandler
{
    ColorInLogic colorInLogic;
    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.PaintBrushToCursor();
        transform.GetComponentInParent<InTaskCursorController>().ButtonPressed(true);
        // The lookup is done on the first press and then cached.
        if (colorInLogic == null)
        {
            colorInLogic = FindObjectOfType<ColorInLogic>().GetComponent<ColorInLogic>();
        }
        colorInLogic.EnableTaskImages();
    }
    private void Start()
    {
        SetCursorImage();
    }
    public void SetCursorImage()
    {
        transform.GetChild(0).GetComponent<Image>().sprite = CursorControllerStatic.ReturnSelectedCursor();
    }
}
