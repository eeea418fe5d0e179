/*
 * Fits the main orthographic camera to the rink sprite so the whole rink stays visible at the
 * current aspect ratio, and stores the resulting camera offset and canvas height in static fields.
 * Start runs the fitting coroutine once and attaches a ResolutionChecker, handing it this
 * component.
 */
using UnityEngine;
using System.Collections;

public class ScreenResolution : MonoBehaviour {

    [Range(-1, 1)]
    public int adaptPosition;
	public Camera myMainCamera;
	public Vector3   CameraPos;
	public float ScreenRatio;
    public GameObject canvasForResolutionCheck;

    public static float cameraOffsetY;
    public static float screenHeight;

    private int cameraMovementID;

    public bool maintainWidth = true;

    public float orthoSize;
    public SpriteRenderer rink;

    public bool coroutineIsRunning = false;

    private void Start()
    {
        ScreenRatio = (float)Screen.width / (float)Screen.height;

        if (!coroutineIsRunning)
            StartCoroutine(this.ChangeInWindow());
        
        canvasForResolutionCheck.AddComponent<ResolutionChecker>().screenResolution = this;
    }

    public IEnumerator ChangeInWindow()
    {
        if (!coroutineIsRunning)
        {
            yield return null;
            // The flag is set only after the first frame's wait and cleared 0.2 seconds after
            // fitting, so calls made during that span return without doing anything.
            coroutineIsRunning = true;

            if (rink)
            {
                float screenRatio = (float)Screen.width / (float)Screen.height;
                float targetRatio = rink.bounds.size.x / rink.bounds.size.y;

                if (screenRatio >= targetRatio)
                {
                    myMainCamera.orthographicSize = rink.bounds.size.y / 2;
                }
                else
                {
                    // When the screen is narrower than the rink, the view is enlarged so the
                    // rink's width fits. Example: a 16 by 9 rink on a 4:3 screen gives 1.778 /
                    // 1.333 = 1.333, so orthographicSize = 4.5 * 1.333 = 6.
                    float differenceInSize = targetRatio / screenRatio;
                    myMainCamera.orthographicSize = rink.bounds.size.y / 2f * differenceInSize;
                }

                // adaptPosition is -1, 0 or 1; with size 6 and adaptPosition 1 the camera sits at
                // y = -0.6.
                cameraOffsetY = adaptPosition * (5.4f - myMainCamera.orthographicSize);

                screenHeight = canvasForResolutionCheck.GetComponent<RectTransform>().rect.height / 100;

                myMainCamera.transform.position = new Vector3(0, cameraOffsetY, -20);
            }

            yield return new WaitForSeconds(0.2f);
            coroutineIsRunning = false;
        }
    }
}
