/*
 * Fades the first child's glow Image in over 0.6 s on pointer enter and out over 0.4 s on exit.
 * Start hides it instantly, and every fade ignores time scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TaskGlow : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void Start()
    {
        transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(0f, 0, true);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(1f, 0.6f, true);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetChild(0).GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, true);
    }
}
