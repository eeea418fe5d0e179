/*
 * Shows an info bubble once the pointer has rested 0.6 seconds over this object. The bubble then
 * widens, stays three seconds and shrinks shut, and leaving the object cancels the wait and hides
 * the bubble at once. Both pointer handlers do nothing unless shouldShowInfo is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class AudioPlayerInfoBubble : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler, IEventSystemHandler
{
    private float timeCounter;
    public GameObject infoBubble;
    private IEnumerator InfoCoroutine;
    public bool shouldShowInfo;

    private IEnumerator ShowInfo_coroutine()
    {
        this.timeCounter = Time.time;
        while (Time.time < this.timeCounter + 0.6f)
            yield return null;
        this.infoBubble.SetActive(true);
        LTSeq ltSeq = LeanTween.sequence(true);
        ltSeq.append(LeanTween.scaleX(this.infoBubble, 1f, 0.16f));
        ltSeq.append(3f);
        ltSeq.append(LeanTween.scaleX(this.infoBubble, 0.0f, 0.16f));
        yield return null;
        this.InfoCoroutine = null;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!this.shouldShowInfo)
            return;
        this.InfoCoroutine = this.ShowInfo_coroutine();
        this.StartCoroutine(this.InfoCoroutine);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!this.shouldShowInfo)
            return;
        // InfoCoroutine is null before any wait starts and after the coroutine finishes queuing
        // its tween sequence, so there may be nothing to stop.
        if (this.InfoCoroutine != null)
            this.StopCoroutine(this.InfoCoroutine);
        this.infoBubble.SetActive(false);
        LeanTween.scaleX(this.infoBubble, 0.0f, 0.01f);
    }
}
