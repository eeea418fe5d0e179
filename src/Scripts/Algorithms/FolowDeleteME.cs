/*
 * Each frame moves BigBlueMaskSphere to BigBlueSphere's position, then restores this object's
 * saved world position so a parent mask's move cannot shift it.
 */
using UnityEngine;

public class FollowDeleteME : MonoBehaviour
{
    public Transform BigBlueMaskSphere;
    public Vector3 imagePosition;
    public Transform BigBlueSphere;
    void Update()
    {
        imagePosition = this.transform.position;
        BigBlueMaskSphere.position = BigBlueSphere.position;
        this.transform.position = imagePosition;
    }
}
