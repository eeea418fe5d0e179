using UnityEngine;

public class FollowMouse : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        Vector2 mousePosition = Input.mousePosition;
        transform.position = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position += Vector3.forward*5;
    }
}
