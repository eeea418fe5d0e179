/*
 * A press activates answer1 if it isn't already active in the hierarchy; nothing here hides it
 * again.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RevealText : MonoBehaviour, IPointerDownHandler
{
    public GameObject answer1;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!answer1.activeInHierarchy)
        {
            answer1.SetActive(true);
        }
    }
}
