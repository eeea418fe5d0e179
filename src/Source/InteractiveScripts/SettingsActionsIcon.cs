/*
 * An icon that reacts only when pressed: its second child spins once about local up in one second.
 */
using UnityEngine;

public class SettingsActionsIcon : MonoBehaviour, IActionIcons
{
    public void Entered()
    {
    }

    public void Exit()
    {
    }

    public void Pressed()
    {
        LeanTween.rotateAroundLocal(gameObject.transform.GetChild(1).gameObject, Vector3.up, 360, 1).setEase(LeanTweenType.easeInOutSine);

    }
}
