/*
 * Flips an open flag on each pointer press and tells the phonics manager the new state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CatalogueButton : MonoBehaviour, IPointerDownHandler
{
    public bool isOpen;
    public PhonicsManager phonicsManager;

    public void OnPointerDown(PointerEventData eventData)
    {
        isOpen = !isOpen;
        phonicsManager.CatalogueButtonPressed(isOpen);
    }
}
