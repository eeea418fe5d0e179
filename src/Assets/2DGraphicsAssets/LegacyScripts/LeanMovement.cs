/*
 * In Awake, starts a ping-pong move between the current position and targetPosition after
 * delayTime seconds, with each leg taking animationTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeanMovement : MonoBehaviour
{
    public float animationTime = 1f;
    public float delayTime;
    public int loops = -1;
    public LeanTweenType type = LeanTweenType.easeInOutCirc;
    public Vector3 targetPosition;
    public void Awake()
    {
        LeanTween.move(gameObject, targetPosition, animationTime).setLoopPingPong(loops).setEase(type).setDelay(delayTime);
    }
}
