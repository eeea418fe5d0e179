/*
 * A press on this object asks the parent's WordListComponent to show the picture for its row id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WordListImageButton : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        WordListComponent ourParent = transform.parent.GetComponent<WordListComponent>();
        ourParent.AskTheModuleToShowPicture();
    }
}
