/*
 * Destroys its own game object as soon as it starts during play.
 */
using UnityEngine;

public class DestroyMeOnPlay : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject);
    }
}
