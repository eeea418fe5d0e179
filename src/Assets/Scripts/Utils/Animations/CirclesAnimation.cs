/*
 * Runs a scene-transition effect on four UI objects. On enter, c1 and c2 scale one after the other
 * while c3 and c4 rotate at the same time. On exit, c2 and c1 shrink and this GameObject is then
 * deactivated.
 */
using UnityEngine;

public class CirclesAnimation : MonoBehaviour, ITransitionAnimation
{
    public float enterTime = 1.1f;

    public LeanTweenType tweeentype;
    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;


    public void ExecuteSceneTransitionAnimationEnter(){

        // The two scale tweens run back to back, so together they take 0.55 + 0.55 = 1.1 seconds,
        // which matches the default enterTime.
        LTSeq seq = LeanTween.sequence(true);
        seq.append(LeanTween.scale(c1.GetComponent<RectTransform>(), Vector3.one * 10, 0.55f).setEaseInCubic());
        seq.append(LeanTween.scale(c2.GetComponent<RectTransform>(), Vector3.one * 0.3f, 0.55f) .setEaseInCubic());
        LeanTween.rotate(c3.GetComponent<RectTransform>(), Vector3.one * 180, 1f);
        LeanTween.rotate(c4.GetComponent<RectTransform>(), Vector3.one * -80, 1f);
    }

    public void ExecuteSceneTransitionAnimationExit(){
        LeanTween.scale(c2.GetComponent<RectTransform>(), Vector3.one * 0.2f, 0.2f).setEaseInCubic();
        // Only the 1-second c1 tween has the completion callback, so the object is hidden after
        // the 0.2-second c2 tween has already finished.
        LeanTween.scale(c1.GetComponent<RectTransform>(), Vector3.one * 0.01f, 1f).setEaseInCubic().setOnComplete(DisableTheAnimation);
    }

    public void DisableTheAnimation(){
        gameObject.SetActive(false);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return enterTime;
    }
}
