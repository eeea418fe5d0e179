/*
 * A press on this object asks the parent's WordListComponent to play the sound for its row id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WordListSpeakerButton : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        WordListComponent ourParent = transform.parent.GetComponent<WordListComponent>();
        ourParent.AskTheModuleToPlaySound();
    }
}
