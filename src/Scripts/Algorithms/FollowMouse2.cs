/*
 * Each LateUpdate moves the object to the mouse's world point through myCamera, plus five units
 * along Z.
 */
using UnityEngine;

public class FollowMouse2 : MonoBehaviour
{
    public Camera myCamera;
    Vector3 mp;

    private void LateUpdate()
    {
        mp = Input.mousePosition;
        transform.position = myCamera.ScreenToWorldPoint(mp);
        transform.position += Vector3.forward * 5;
    }
}
