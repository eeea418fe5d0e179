/*
 * Tweens this object from its current scale to Finalscale over tweenTime seconds with an ease-out
 * sine curve, starting after delayTime.
 */
using UnityEngine;

public class ScaleOnAwake : MonoBehaviour
{
    public Vector3 Finalscale = Vector3.one;
    public float tweenTime = 3.6f;
    public float delayTime = 0.2f;

    // Use this for initialization
    void Start()
    {
        LeanTween.scale(gameObject, Finalscale, tweenTime).setEase(LeanTweenType.easeOutSine).setDelay(delayTime);
    }

}
