using UnityEngine;
using UnityEngine.EventSystems;

// a UI element that follows the pointer while dragged
public class UIDraggable : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        transform.position += (Vector3)eventData.delta;
    }
}
