/*
 * At Start, calls SwarmTarget on the StarMovement on this object.
 */
using UnityEngine;

public class SendStarsAtStart : MonoBehaviour
{
    void Start()
    {
        GetComponent<StarMovement>().SwarmTarget();
    }
}
