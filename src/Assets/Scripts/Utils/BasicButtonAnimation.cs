/*
 * Makes a GameObject pulse toward 1.2 times its size and back in an endless ping-pong loop. The
 * loop stops while the pointer is over the object. Leaving the object starts a new loop from
 * whatever scale it stopped at.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BasicButtonAnimation : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    IEnumerator Bounce;
    LTDescr myTween;
    private float bouncetime = 1.6f;

    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.cancel(myTween.id);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        myTween = LeanTween.scale(gameObject, Vector3.one * 1.2f, bouncetime).setLoopPingPong();
    }


    public void Start()
    {
        myTween = LeanTween.scale(gameObject, Vector3.one * 1.2f, bouncetime).setLoopPingPong();
    }


    private void OnMouseOver()
    {
       
    }
}
