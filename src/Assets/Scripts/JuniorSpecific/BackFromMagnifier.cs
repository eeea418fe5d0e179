/*
 * While the pointer is over this element, shows a finger cursor and hides the magnifier. On exit,
 * it hides the cursor and shows the magnifier again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BackFromMagnifier : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject magnifier;

    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.Show();
        CursorControllerStatic.CursorToFinger();
        magnifier.SetActive(false);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.Hide();
        magnifier.SetActive(true);
    }
}
