/*
 * Hovering fades myImage in over 0.3 s and shows the finger cursor; leaving fades it out over 0.15
 * s and restores the default cursor. Pressing asks the scene's GameMaster to load linkedScenePath,
 * and each enable hides the highlight again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TaskGlow2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,IPointerDownHandler
{
    public Image myImage;
    public string  linkedScenePath;
    public void OnEnable()
    {
        myImage.CrossFadeAlpha(0f, 0f, true);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        FindObjectOfType<GameMaster>().LoadSceneByPath(linkedScenePath);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        myImage.CrossFadeAlpha(1f, 0.3f, true);
        CursorControllerStatic.CursorToFinger();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        myImage.CrossFadeAlpha(0f, 0.15f, true);
        CursorControllerStatic.CursorToDefault();
    }
}
