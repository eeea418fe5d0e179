using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TweenLogoAnimation : MonoBehaviour
{
    // running while the logo animates; the intro waits for it to turn null
    public IEnumerator LogoAnimationCoroutine;

    // the parts of the logo, popping in one after another
    public List<GameObject> logoParts = new List<GameObject>();
    public float partDelay = 0.15f;
    public float popTime = 0.5f;
    public float holdTime = 1f;

    public void StartAnimationCoroutine()
    {
        LogoAnimationCoroutine = LogoAnimation_coroutine();
        StartCoroutine(LogoAnimationCoroutine);
    }

    IEnumerator LogoAnimation_coroutine()
    {
        for (int i = 0; i < logoParts.Count; i++)
        {
            logoParts[i].transform.localScale = Vector3.zero;
        }
        for (int i = 0; i < logoParts.Count; i++)
        {
            LeanTween.scale(logoParts[i], Vector3.one, popTime).setEaseOutBack();
            yield return new WaitForSeconds(partDelay);
        }
        yield return new WaitForSeconds(popTime);
        LeanTween.scale(gameObject, Vector3.one * 1.1f, 0.6f).setEasePunch();
        yield return new WaitForSeconds(holdTime);
        LogoAnimationCoroutine = null;
    }
}
