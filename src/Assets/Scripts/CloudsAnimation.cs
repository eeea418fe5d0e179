/*
 * Scene transition that plays the clouds-in animator state on enter and the clouds-out state on
 * exit. It deactivates the object 1.5 s after the exit starts.
 */
using UnityEngine;

public class CloudsAnimation : MonoBehaviour, ITransitionAnimation
{
    public Animator myAnimator;

    public void ExecuteSceneTransitionAnimationEnter()
    {
        myAnimator.Play("CloudsMovingIn");
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        myAnimator.Play("CloudsMovingOut");
        Invoke("DisableTheAnimation", 1.5f);
    }

    /// <summary>
    /// A fixed 1.5 s that matches the exit delay; it is not read from the animation clip.
    /// </summary>
    public float ReturnLengthOfEnterAnimation()
    {
        return 1.5f;
    }

    public void DisableTheAnimation()
    {
        gameObject.SetActive(false);
    }
}
