/*
 * Pulses a UI object between normal and enlarged scale in a ping-pong loop. It holds the object
 * enlarged while the pointer hovers, and on exit shrinks it back before restarting the loop.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PinAnimation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    const float pinAnimationTime = 1.3f;

    public Vector3 enlarged = new Vector3(1.5f, 1.5f, 1);
    public LeanTweenType easeType;

    LTDescr loopingAnimation;

    // Start is called before the first frame update
    public void Start()
    {
        LoopingAnimationTween();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Cancelling the stored tween by its id stops the loop, so the loop does not overwrite the
        // fixed enlarged scale.
        LeanTween.cancel(loopingAnimation.id);
        gameObject.transform.localScale = enlarged;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        loopingAnimation = LeanTween.scale(gameObject, Vector3.one, pinAnimationTime).setEase(easeType).setOnComplete(LoopingAnimationTween);
    }

    public void LoopingAnimationTween()
    {
        loopingAnimation = LeanTween.scale(gameObject, enlarged, pinAnimationTime).setEase(easeType).setLoopPingPong();
    }
}
