/*
 * Polls the system display size every half second. When it differs from the last seen size, sets
 * the screen resolution to it, keeping the current fullscreen mode, and tells the first
 * SliderMovesRectTransformHorizontal found to refresh. The coroutine runs only once a caller
 * starts it with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenResolutionGuardian : MonoBehaviour
{
    public GameMaster gamemaster;
    /// <summary>
    /// These start at zero, so the first pass counts as a change unless the display reports a zero
    /// size.
    /// </summary>
    int currentWidth;
    int currentHeight;
    
    readonly YieldInstruction halfSecond = new WaitForSeconds(0.5f);

    private IEnumerator ResolutionCheckerCoroutine;

    public void Awake()
    {       
    }

    public IEnumerator ResolutionChecker_coroutine()
    {
        while (true)
        {
            if (currentWidth != Display.main.systemWidth || currentHeight != Display.main.systemHeight)
            {
                currentWidth = Display.main.systemWidth;
                currentHeight = Display.main.systemHeight;
                Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, Screen.fullScreen);
                SliderMovesRectTransformHorizontal scrollbarHorizontal = FindObjectOfType<SliderMovesRectTransformHorizontal>();
                if (scrollbarHorizontal)
                {
                    scrollbarHorizontal.CanvasHasChanged();
                }
            }

            yield return halfSecond;
        }
    }
}
