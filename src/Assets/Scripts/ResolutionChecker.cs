using UnityEngine;

public class ResolutionChecker : MonoBehaviour
{
    /// <summary>
    /// This lets the screen resolution script react whenever the window changes size.
    /// </summary>
    public ScreenResolution screenResolution;
    public bool doneOnce;

    private void OnRectTransformDimensionsChange()
    {
        if (screenResolution != null && !screenResolution.coroutineIsRunning)
        {
            StartCoroutine(screenResolution.ChangeInWindow());
        }
    }
}
