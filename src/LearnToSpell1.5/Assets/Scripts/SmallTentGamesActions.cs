/*
 * Actions for a menu object. A press destroys the scene's MainMenuResolutionChecker one frame
 * later, and hovering sets the penguin animator's MouseOver flag, but only when the pointer is not
 * over a UI element.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class SmallTentGamesActions : MonoBehaviour, IObjectSpecificActions
{
    public Animator penguinAnimator;

    public IEnumerator ActionsToPerformOnMouseDown()
    {
        yield return null;
        Destroy(FindObjectOfType<MainMenuResolutionChecker>());
    }

    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {            
            penguinAnimator.SetBool("MouseOver", true);
            yield return null;
        }
    }

    public IEnumerator ActionsToPerformOnMouseExit()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {            
            penguinAnimator.SetBool("MouseOver", false);
            yield return null;
        }
    }
}
