/*
 * Switches between transition animations held as child objects of this transform and forwards
 * enter, exit and length calls to the active one's ITransitionAnimation component. Each load
 * deactivates the previous animation object first, so only one stays active. A load method must
 * run before the play or length methods, because they use the cached component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour
{
    public List<GameObject> randomAnimations;
    public List<GameObject> specialAnimations;

    public GameObject animator;
    public ITransitionAnimation animatorScript;

    public GameObject SceneSpecificAnimation;

    public void LoadAnimation(SpecialAnimationTransitions transitionType)
    {
        if (animator != null)
        {
            animator.SetActive(false);
        }
        

        if (transitionType == SpecialAnimationTransitions.Random)
        {
            // randomAnimations supplies only the count; the object used is the child at that index
            // under the first child, so the two counts must match.
            int random = UnityEngine.Random.Range(0, randomAnimations.Count);

            animator = this.transform.GetChild(0).GetChild(random).gameObject;
        }
        else
        {
            // Special animations live under the second child, and enum value 1 selects its first
            // child.
            animator = this.transform.GetChild(1).GetChild((int)transitionType - 1).gameObject;
        }

        animator.SetActive(true);
        animatorScript = animator.GetComponent<ITransitionAnimation>();

    }

    /// <summary>
    /// Uses an animation supplied by the caller instead of one of this transform's children, with
    /// the same deactivate-then-cache steps.
    /// </summary>
    public void LoadSceneSpecificAnimation(GameObject _animator)
    {
        if (animator != null)
        {
            animator.SetActive(false);
        }

        animator = _animator;
        animator.SetActive(true);
        animatorScript = animator.GetComponent<ITransitionAnimation>();
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return animatorScript.ReturnLengthOfEnterAnimation();
    }

    public void PlayTransitionAnimationEnter()
    {
        animatorScript.ExecuteSceneTransitionAnimationEnter();
    }

    public void PlayTransitionAnimationExit()
    {
        animatorScript.ExecuteSceneTransitionAnimationExit();
    }

}
