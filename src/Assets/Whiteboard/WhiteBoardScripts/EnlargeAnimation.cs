/*
 * Scales this object to `enlarged` and back in an endless LeanTween ping-pong, 1.3 s each way with
 * the chosen ease.
 */
using UnityEngine;

public class EnlargeAnimation : MonoBehaviour
{
    private const float pinAnimationTime = 1.3f;
    public Vector3 enlarged = Vector3.one * 1.04f;
    public LeanTweenType easeType;
    LTDescr loopingAnimation;
    public void Start()
    {
        loopingAnimation =
            LeanTween
            .scale(gameObject, enlarged, pinAnimationTime)
            .setEase(easeType)
            .setLoopPingPong();
    }
}
