/*
 * Drags a world-space object with the mouse on the z = 0 plane, moving it at most _speed units per
 * second toward the cursor plus the grab offset. OnMouseDown and OnMouseDrag need a collider.
 */
using UnityEngine;

public class DraggableSpriteRenderer : MonoBehaviour
{
    [SerializeField] private float _speed = 20f;
    private Vector3 _dragOffset;

    public Camera _cam;

    private void OnMouseDown()
    {
        _dragOffset = transform.position - GetMousePos();
    }

    private void OnMouseDrag()
    {
        transform.position = Vector3.MoveTowards(
            transform.position,
            GetMousePos() + _dragOffset,
            _speed * Time.deltaTime
        );
    }

    private Vector3 GetMousePos()
    {
        var mousePos = _cam.ScreenToWorldPoint(Input.mousePosition);

        mousePos.z = 0;
        return mousePos;
    }

}
