/*
 * Highlights whichever lesson button the cursor is on. One shared Lights object is reparented onto
 * that button, the button grows to 1.1 over 0.5 s, and the first two children of Lights alternate
 * every 0.4 s. Leaving cancels the tween, stops the blinking and hides both lights.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;

public class LessonButtonsController : MonoBehaviour
{
    public Transform Lights;
    /// <summary>
    /// One cached wait object serves every blink, so nothing is allocated each half-cycle.
    /// </summary>
    private WaitForSeconds blinkDuration = new WaitForSeconds(0.4f);
    private int tweenID = -1;
    /// <summary>
    /// Kept so StopCoroutine can end this exact blink instance.
    /// </summary>
    private IEnumerator blinkLightsCoroutine;

    public void MouseIsOnThisButton(Transform button)
    {
        CursorControllerStatic.CursorToFinger();
        Lights.SetParent(button);
        // Zeroing the local pose centres the lights on the new button.
        Lights.localPosition = Vector3.zero;
        Lights.localEulerAngles = Vector3.zero;
        tweenID = LeanTween.scale(button.gameObject, Vector3.one * 1.1f, 0.5f).id;
        blinkLightsCoroutine = blinkLights_coroutine();
        StartCoroutine(blinkLightsCoroutine);
    }

    private IEnumerator blinkLights_coroutine()
    {
        while (true)
        {
            Lights.GetChild(0).gameObject.SetActive(true);
            Lights.GetChild(1).gameObject.SetActive(false);
            yield return blinkDuration;
            Lights.GetChild(0).gameObject.SetActive(false);
            Lights.GetChild(1).gameObject.SetActive(true);
            yield return blinkDuration;
        }
    }

    public void MouseIsOffThisButton()
    {
        CursorControllerStatic.CursorToDefault();
        LeanTween.cancel(tweenID);
        if (blinkLightsCoroutine != null)
        {
            StopCoroutine(blinkLightsCoroutine);
        }
        Lights.GetChild(0).gameObject.SetActive(false);
        Lights.GetChild(1).gameObject.SetActive(false);
    }
}
