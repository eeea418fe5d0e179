using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class WordSearchComponent : MonoBehaviour, IPointerDownHandler,IPointerEnterHandler, IPointerExitHandler
{
    public WordSearchManager manager;
    public TMP_Text myTextBlock;


    //We trigger different options depending on if the mouse clicked, or entered, or exited this component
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
