/*
 * Acts as a text button for one search mode. Hovering an unselected button scales it by 1.3 and
 * colours it blue, and leaving resets it through Clear. A press calls TurnOffExternallyPanel with
 * the mode number on the FlashcardsController four parents up, passes this button to the manager,
 * and marks it selected.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(HandCursorUI2))]
public class FlashCardSearchSelectionButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public FlashCardManager manager;

    Color enteringColor;

    public FlashcardSearchMode searchMode;

    public bool isSelected;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Requires the FlashcardsController to sit exactly four levels above this object.
        transform.parent.transform.parent.parent.parent.GetComponent<FlashcardsController>().TurnOffExternallyPanel((int)searchMode, transform);


        manager.SearchSelected(this);
        isSelected = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // A selected button keeps its look while hovered and after the pointer leaves.
        if (!isSelected)
        {
            enteringColor = GetComponent<TMP_Text>().color;
            transform.localScale = Vector3.one * 1.3f;
            GetComponent<TMP_Text>().color = Color.blue;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!isSelected)
        {
            Clear();
        }
    }

    /// <summary>
    /// Resets the scale to 1 and the colour to white, and clears the selection flag.
    /// </summary>
    public void Clear()
    {
        transform.localScale = Vector3.one;
        GetComponent<TMP_Text>().color = Color.white;
        isSelected = false;
    }


}
