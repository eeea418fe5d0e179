using UnityEngine;
using UnityEngine.EventSystems;

//this script controlls the button on pointer down
public class MultipleButtonRequest : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        transform.parent.GetComponent<MultipleButtonController>().ButtonPressed(transform.GetSiblingIndex());

    }

    

}
