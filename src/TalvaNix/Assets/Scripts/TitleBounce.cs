/*
 * Waits one frame plus delayTime, then drops the RectTransform to targetY with a 1.4-second bounce
 * ease.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleBounce : MonoBehaviour
{
    public int targetY; 
    public float delayTime;
    public void Start()
    {
        StartCoroutine(Bounce_coroutine());
    }

   IEnumerator Bounce_coroutine()
    {
        yield return null;

        yield return new WaitForSeconds(delayTime);
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), targetY, 1.4f).setEaseOutBounce();
    }
}
