/*
 * Forwards a pointer press on this dot to its SimpleLineJoiner master, passing its own GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleDotLink : MonoBehaviour, IPointerDownHandler
{
    public SimpleLineJoiner master;
    public GameObject lineConnected;
    public bool isGroupA = true;

    public void OnPointerDown(PointerEventData eventData)
    {
        master.PointClicked(gameObject);
    }
}
