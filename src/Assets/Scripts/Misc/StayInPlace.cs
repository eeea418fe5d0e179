/*
 * Pins the object at its starting world position, reverting every frame's movement in LateUpdate.
 */
using UnityEngine;

public class StayInPlace : MonoBehaviour {

    private Vector3 initialPosition;

    private void Awake() {
        initialPosition = transform.position;
    }

    private void LateUpdate() {
        transform.position = initialPosition;
    }
}
