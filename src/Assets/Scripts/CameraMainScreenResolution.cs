using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraMainScreenResolution : MonoBehaviour
{

    public bool maintainWidth = true;
    [Range(-1, 1)]
    public int adaptPosition;
    public Camera myMainCamera;
    public Vector3 CameraPos;

    public float ScreenRatio;

    public GameObject canvasForResolutionCheck;

    private int tweenID;
    public static float cameraOffsetY;


    public static float screenHeight;
    public float orthoSize;
    public SpriteRenderer rink;

    public MainMenuManager mainMenuManager;

    public bool coroutineIsRunning;
    // Use this for initialization
    private void Start()
    {
        ScreenRatio = Screen.width / Screen.height;
        if (!coroutineIsRunning)
        {
            StartCoroutine(ChangeInWindow());
        }
        canvasForResolutionCheck.AddComponent<MainMenuResolutionChecker>().cameraScreenResolution = this;
    }


    //we're in reality changing the ortoghapic size to fir the bckground rink, and then we must adapt the camera position afterwards
    public IEnumerator ChangeInWindow()
    {

        yield return new WaitForSeconds(0.1f);
        if (!coroutineIsRunning)
        {
            yield return null;

            coroutineIsRunning = true;

            if (rink)
            {
                float targetaspect = (float)Screen.width / (float)Screen.height;

                // determines the bg  image aspectratio
                float windowaspect = rink.bounds.size.x / rink.bounds.size.y;

                if (targetaspect >= windowaspect)//first option
                {
                    //adapt the orthographic size for fitting the walls in screen. We must make the height of the camera equal to the height on rink
                    myMainCamera.orthographicSize = rink.bounds.size.y / 2f;
                }
                else//second option
                {
                    float scalefactor = windowaspect / targetaspect;
                    myMainCamera.orthographicSize = rink.bounds.size.y / 2 * scalefactor;
                }

              //we want to ask the camera to look at the right spot

                //offset in units of how much the background image must be moved up or down
                //adaptPosition ranges from negative to positive one, which means that it can move up or down in a measure of [5.4f - myMainCamera.orthographicSize]
                cameraOffsetY = adaptPosition * (5.4f - myMainCamera.orthographicSize);


                screenHeight = canvasForResolutionCheck.GetComponent<RectTransform>().rect.height / 100f;
                LeanTween.cancel(tweenID);

                if (mainMenuManager.myScreenState == ScreenState.celebrations)
                {
                    myMainCamera.transform.position = new Vector3(0, cameraOffsetY + screenHeight, -20);
                }
                else
                {
                    myMainCamera.transform.position = new Vector3(0, cameraOffsetY , -20);
                }

                //this function must return a value to mainMenuManager to update positions and set local positions
                mainMenuManager.UpdatePositions(cameraOffsetY, screenHeight);

            }

            yield return new WaitForSeconds(0.01f);
            coroutineIsRunning = false;
        }
    }

    public void CameraMoveToCelebrations()
    {
        tweenID = LeanTween.moveY(gameObject, cameraOffsetY + screenHeight, 7f).setEaseInOutQuart().id;
    }

    public void CameraMoveToBase()
    {
        tweenID = LeanTween.moveY(gameObject, cameraOffsetY, 7f).setEaseInOutQuart().id;
    }
}
