/*
 * Pointer down turns the cursor into the paintbrush, passes false to the parent
 * InTaskCursorController and disables the task images on the scene's ColorInLogic, which is found
 * once and cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwitchToUIPaintbrush : MonoBehaviour, IPointerDownHandler
{
    ColorInLogic colorInLogic;
    public void OnPointerDown(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToPaintBrush();
        transform.GetComponentInParent<InTaskCursorController>().ButtonPressed(false);
        if (colorInLogic == null)
        {
            colorInLogic = FindObjectOfType<ColorInLogic>().GetComponent<ColorInLogic>();
        }
        colorInLogic.DisableTaskImages();
    }
}
