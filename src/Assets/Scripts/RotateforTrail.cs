using UnityEngine;

public class RotateforTrail : MonoBehaviour
{
    public float speed = 0.01f;
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 1f * speed, 0);
    }
}
