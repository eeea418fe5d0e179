/*
 * Passes mouse events on the item's collider both to the menu manager and to the item's own action
 * coroutines, which are found once in Awake. A press is ignored while the manager locks controls,
 * but enter and exit always run.
 */
using UnityEngine;

// a main menu item with a collider: its own animations (IObjectSpecificActions) and the menu's reaction
public class MainMenuItemActions : MonoBehaviour
{
    public SelectableItems selectableItem;
    public MainMenuManager mainMenuManager;
    IObjectSpecificActions objectSpecificActions;

    public void Awake()
    {
        objectSpecificActions = GetComponent<IObjectSpecificActions>();
    }

    public void OnMouseDown()
    {
        if (mainMenuManager.lockAllControls) return;
        mainMenuManager.MouseDownOnItem(selectableItem);
        // The manager hears of the press before the item's own press coroutine starts.
        StartCoroutine(objectSpecificActions.ActionsToPerformOnMouseDown());
    }

    public void OnMouseEnter()
    {
        StartCoroutine(objectSpecificActions.ActionsToPerformOnMouseEnter());
        mainMenuManager.MouseOverItem(selectableItem);
    }

    public void OnMouseExit()
    {
        StartCoroutine(objectSpecificActions.ActionsToPerformOnMouseExit());
        mainMenuManager.MouseExitItem(selectableItem);
    }
}
