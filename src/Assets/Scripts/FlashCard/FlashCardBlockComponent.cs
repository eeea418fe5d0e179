/*
 * Forwards press, enter and exit pointer events on a word block to its FlashCardManager, passing
 * its own text label so the manager knows which word was involved.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
public class FlashCardBlockComponent : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public FlashCardManager manager;
    public TMP_Text myTextBlock;
    public void OnPointerDown(PointerEventData eventData)
    {
        manager.WordClicked(myTextBlock);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        manager.CursorEnteredWordList(myTextBlock);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        manager.CursorExitedWordList(myTextBlock);
    }
}
