using System.Collections;

// the main menu item's own animations that MainMenuItemActions runs on the mouse events
public interface IObjectSpecificActions
{
    IEnumerator ActionsToPerformOnMouseDown();
    IEnumerator ActionsToPerformOnMouseEnter();
    IEnumerator ActionsToPerformOnMouseExit();
}
