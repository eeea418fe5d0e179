/*
 * When pressed, plays a punch scale on the button and shadow children and a punch alpha on the
 * shadow. It then reports the press to ShowLogic.TilePlessed with its step number and transform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickableTile : MonoBehaviour, IPointerDownHandler
{
    public ShowLogic showLogic;
    private GameObject button;
    private GameObject shadow;
    /// <summary>
    /// Passed to ShowLogic with each press; it is -1 unless changed.
    /// </summary>
    public int step = -1;

    public void Awake()
    {
        shadow = transform.GetChild(0).gameObject;
        button = transform.GetChild(1).gameObject;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        LeanTween.scale(button, Vector3.one * 0.8f, 0.3f).setEasePunch();
        LeanTween.scale(shadow, Vector3.one * 0.9f, 0.3f).setEasePunch();
        LeanTween.alpha(shadow.transform as RectTransform, 1, 0.3f).setEasePunch();
        showLogic.TilePlessed(step, transform);
    }
}
