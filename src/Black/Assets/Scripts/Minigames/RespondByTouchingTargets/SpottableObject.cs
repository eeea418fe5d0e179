/*
 * Forwards mouse clicks on this target to its grandparent's SpotItManager.
 */
using UnityEngine;

[RequireComponent(typeof(HandCursor2))]
public class SpottableObject : MonoBehaviour {
    void OnMouseDown() {
        transform.parent.parent.GetComponent<SpotItManager>().ObjectClicked(gameObject);
    }
}
