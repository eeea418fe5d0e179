/*
 * Enlarges the hovered object and, after the pointer rests on it for 0.7 seconds, pops open an
 * info bubble that stays for 3 seconds and then shrinks away. OnPointerEnter starts the delayed
 * reveal coroutine and the grow tween; OnPointerExit reverses both. Exit also stops that stored
 * coroutine, hides the bubble and collapses its width so the next reveal starts from zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class InfoBubble : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject infoBubble;


    const float transformTime = 0.25f;
    float timecounter;
    IEnumerator InfoCoroutine;
    public void OnPointerEnter(PointerEventData eventData)
    {
        InfoCoroutine = ShowInfo_coroutine();
        StartCoroutine(InfoCoroutine);
        MouseEnterAnimation();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        MouseExitAnimation();
        StopCoroutine(InfoCoroutine);
        infoBubble.SetActive(false);
        LeanTween.scaleX(infoBubble, 0f, 0.01f);
    }

    void MouseEnterAnimation()
    {
        LeanTween.scale(this.gameObject, Vector3.one * 1.1f, transformTime).setEaseInCirc();
    }
    void MouseExitAnimation()
    { 
        LeanTween.scale(this.gameObject, Vector3.one , transformTime).setEaseInCirc();
    }




    IEnumerator ShowInfo_coroutine() {
        timecounter = Time.time;
        // Polls each frame rather than using a wait object; leaving before 0.7 seconds stops the
        // coroutine here, so the bubble never appears.
        while (Time.time < timecounter + 0.7f) {
            yield return null;
        }
        infoBubble.SetActive(true);

        LTSeq LeanTweenSequence = LeanTween.sequence();
        LeanTweenSequence.append(LeanTween.scaleX(infoBubble, 1f, 0.16f));
        // A bare float in a LeanTween sequence is a pause, so the bubble holds full width for 3
        // seconds before shrinking.
        LeanTweenSequence.append(3f);
        LeanTweenSequence.append(LeanTween.scaleX(infoBubble, 0f, 0.16f));
        yield return null;
    }
}
