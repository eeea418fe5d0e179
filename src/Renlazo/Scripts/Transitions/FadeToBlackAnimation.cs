/*
 * Fades plane to opaque on enter and to clear on exit, each over 0.8 s, then deactivates itself.
 * The reported enter length must match that tween.
 */
using UnityEngine;

public class FadeToBlackAnimation: MonoBehaviour, ITransitionAnimation
{
	public RectTransform plane; 


	public void ExecuteSceneTransitionAnimationEnter()
	{
		LeanTween.alpha(plane, 1f, 0.8f);
	}

	public void ExecuteSceneTransitionAnimationExit()
	{
		LeanTween.alpha(plane, 0f, 0.8f).setOnComplete(DisableTheAnimation);
	}

	public float ReturnLengthOfEnterAnimation()
	{
		return 0.8f;
	}

	public void DisableTheAnimation()
    {
		gameObject.SetActive(false);
    }
}
