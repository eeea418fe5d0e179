/*
 * Turns a catalogue word to the highlight color while hovered and reports its sibling index to the
 * phonics manager when pressed. On exit it shows the selected color if that index is the manager's
 * current word, otherwise white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class CatalogueWordButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    TMP_Text myWord;
    public PhonicsManager phonicsManager;

    public void Start() => myWord = GetComponent<TMP_Text>();

    public void OnPointerDown(PointerEventData eventData) => phonicsManager.WordSelected(transform.GetSiblingIndex());

    public void OnPointerEnter(PointerEventData eventData) => myWord.color = phonicsManager.catalogueHiglightedColor;

    public void OnPointerExit(PointerEventData eventData) => myWord.color = phonicsManager.wordCounter == transform.GetSiblingIndex() ?
                                                                 phonicsManager.catalogSelectedColor : (Color)Color.white;
}
