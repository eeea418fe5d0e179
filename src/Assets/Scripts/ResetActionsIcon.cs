/*
 * Only a press reacts: the second child turns a full 360 degrees about its local x axis in one
 * second.
 */
using UnityEngine;

public class ResetActionsIcon : MonoBehaviour, IActionIcons
{
    public void Entered()
    {
    }

    public void Exit()
    {
    }

    public void Pressed()
    {
        LeanTween.rotateAroundLocal(this.gameObject.transform.GetChild(1).gameObject, Vector3.right, 360, 1f).setEaseInOutSine();
    }
}
