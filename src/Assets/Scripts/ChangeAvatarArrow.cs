/*
 * Forwards a press on an avatar arrow to the AvatarController on its grandparent and passes the
 * parent's sibling index. An arrow at sibling index 1 selects the previous avatar, and any other
 * index selects the next.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeAvatarArrow : MonoBehaviour, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        if(transform.GetSiblingIndex() == 1)    //Left Arrow
        {
            transform.parent.parent.GetComponent<AvatarController>().SelectPreviousAvailableAvatar(transform.parent.GetSiblingIndex());
        }
        else                                    //Right Arrow
        {
            transform.parent.parent.GetComponent<AvatarController>().SelectNextAvailableAvatar(transform.parent.GetSiblingIndex());
        }
    }
}
