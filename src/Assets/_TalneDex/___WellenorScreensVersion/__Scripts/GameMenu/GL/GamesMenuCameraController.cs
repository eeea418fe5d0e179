/*
 * Brings the menu camera to cameraEndPoint. Outside game mode it glides there over 4.5 s after a 1
 * s wait while the field of view widens from 31.1 to 53; in game mode it jumps there at once.
 */
using UnityEngine;

public class GamesMenuCameraController : MonoBehaviour
{
    public Transform cameraEndPoint;
    Camera myCamera;
    void Awake()
    {
        myCamera = GetComponent<Camera>();
    }

    void Start()
    {
        MoveToCamera();
    }

#pragma warning disable
    void MoveToCamera()
    {
        if (!BookNavigation.isGameMode)
        {
            LeanTween.move(gameObject, cameraEndPoint.position, 4.5f).setEaseInOutSine().setDelay(1f);
            LeanTween.rotate(gameObject, cameraEndPoint.eulerAngles, 4.5f).setEaseInOutSine().setDelay(1f);
            // The FOV tween starts 0.8 s after the move and runs 6 s, so it ends 2.3 s after the
            // move does.
            LeanTween.value(gameObject, CameraFOV, 31.1f, 53f, 6f).setEaseInOutQuad().setDelay(1.8f);
        }
        else
        {
            transform.localPosition = cameraEndPoint.localPosition;
            transform.eulerAngles = Vector3.zero;
            myCamera.fieldOfView = 53f;
        }
    }

    void CameraFOV(float value)
    {
        myCamera.fieldOfView = value;
    }

#pragma warning restore
}
