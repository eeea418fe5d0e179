/*
 * Forwards a pointer press on this object to the assigned SAMaster's PlayAllPressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class PlayAllSAButton : MonoBehaviour, IPointerDownHandler
{
    public SAMaster master;
    public void OnPointerDown(PointerEventData eventData)
    {
        master.PlayAllPressed();
    }
}
