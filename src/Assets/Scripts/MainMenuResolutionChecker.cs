/*
 * Whenever this UI element's rect changes size, it starts the assigned camera component's
 * window-change coroutine. It skips the call when no camera component is assigned or a run is
 * already in progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuResolutionChecker : MonoBehaviour
{
    public CameraMainScreenResolution cameraScreenResolution;
    public bool doneOnce = false;


    public void Start()
    {

    }
    private void OnRectTransformDimensionsChange()
    {  
        if(cameraScreenResolution != null && !cameraScreenResolution.coroutineIsRunning)
        {
            StartCoroutine(cameraScreenResolution.ChangeInWindow());
        }
    }
}
