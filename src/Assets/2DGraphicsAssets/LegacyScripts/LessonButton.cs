/*
 * A clickable lesson sign. Hovering is handed to the parent's LessonButtonsController, and a click
 * loads linkedScenePath through GameMaster with the curtains transition. Each handler does nothing
 * while the pointer is over a UI element.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class LessonButton : MonoBehaviour
{
    [SerializeField]
    private string linkedScenePath;

    private void OnMouseEnter()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            transform.parent.GetComponent<LessonButtonsController>().MouseIsOnThisButton(transform);
        }
    }

    private void OnMouseDown()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            GameMaster gm = FindObjectOfType<GameMaster>();
            gm.specialAnimationTransition = SpecialAnimationTransitions.Curtains;
            gm.LoadSceneByPath(linkedScenePath);
        }
    }

    private void OnMouseExit()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            transform.parent.GetComponent<LessonButtonsController>().MouseIsOffThisButton();
            // The controller only cancels its grow tween, so the scale is reset here.
            transform.localScale = Vector3.one;
        }
    }
}
