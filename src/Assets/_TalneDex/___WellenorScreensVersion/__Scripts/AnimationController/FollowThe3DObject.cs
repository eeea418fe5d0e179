/*
 * Pins a UI element to a moving 3D object. On enable it places the element at
 * StartingPageX/StartingPageY and records the object's position. Each frame it shifts the element
 * by the object's world movement since the last frame, scaled per axis, then copies the object's
 * rotation. The object must have a parent and a grandparent.
 */
using UnityEngine;

public class FollowThe3DObject : MonoBehaviour
{
    public Vector2 StartingUICordinates;
    public Vector3 ObjectStartingCordinates;
    public Transform ObjectToFollow;
    RectTransform thisRect;
    public float angleOffset;
    public float StartingPageX;
    public float StartingPageY;

    public float factorX = 1f;
    public float factory = 1f;
    public void OnEnable()
    {
        thisRect = GetComponent<RectTransform>();
        thisRect.anchoredPosition = new Vector2(StartingPageX, StartingPageY);
        ObjectStartingCordinates = ObjectToFollow.position;
        StartingUICordinates = thisRect.anchoredPosition;

        thisRect.eulerAngles = ObjectToFollow.eulerAngles + ObjectToFollow.parent.transform.eulerAngles + ObjectToFollow.parent.parent.transform.eulerAngles + Vector3.back * angleOffset;
    }
    private void Update()
    {
        Vector3 dif = ObjectStartingCordinates - ObjectToFollow.position;

        // Example: the object's x goes from 2 to 3, so dif.x is -1; with factorX at 100, the
        // anchored x rises by 100.
        thisRect.anchoredPosition -= new Vector2(dif.x * factorX, dif.y * factory);

        ObjectStartingCordinates = ObjectToFollow.position;

        thisRect.eulerAngles = ObjectToFollow.eulerAngles + ObjectToFollow.parent.transform.eulerAngles + ObjectToFollow.parent.parent.transform.eulerAngles + Vector3.back * angleOffset;
    }


}
