/*
 * Handles pointer exit with an empty method, so leaving this element has no effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CheckOnExitIfWeNeedCursorOrHand : MonoBehaviour, IPointerExitHandler
{
    public UIDraggable uidraggable;

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
