/*
 * Fades the attached Image's alpha each time the object is enabled. The coroutine sets alpha to
 * startValue and waits delayValue seconds. It then tweens alpha from startValue to EndValue over
 * transitionTime, either ping-ponging or restarting, for numberOfLoops cycles.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageAlpha : MonoBehaviour
{
    public float EndValue = 1;
    [Tooltip("-1 for infinite")]
    public int numberOfLoops;
    public float transitionTime = 0.6f;
    public float startValue;
    public float delayValue;
    private WaitForSeconds tweenTime;
    private Image myImage;
    private Color tempColor;
    public bool pingpongLoop = true;

    public void OnEnable() 
    {
        StartCoroutine(TextAlphaChange());
    }
    private IEnumerator TextAlphaChange()
    {
        // Waits one frame before reading the Image, so the fade starts on the frame after the
        // object is enabled.
        yield return null;
        myImage = GetComponent<Image>();
        Color tempColor = myImage.color;
        tempColor.a = startValue;
        myImage.color = tempColor;

        yield return new WaitForSeconds(delayValue);
        
        if (pingpongLoop)
        {
            LeanTween.value(gameObject, ChangeAlpha, startValue, EndValue, transitionTime).setLoopPingPong(numberOfLoops);
        }
        else
        {
            // Without ping-pong, each loop jumps back to startValue and runs up to EndValue again.
            LeanTween.value(gameObject, ChangeAlpha, startValue, EndValue, transitionTime).setLoopCount(numberOfLoops);
        }
    }
    /// <summary>
    /// Update callback for both tweens. It writes only the alpha channel, so the Image's RGB stays
    /// as it was set.
    /// </summary>
    private void ChangeAlpha(float val)
    {
        tempColor = myImage.color;
        tempColor.a = val;
        myImage.color = tempColor;
    }
}
