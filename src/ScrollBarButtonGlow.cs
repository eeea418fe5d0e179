/*
 * Draws attention to a slider with two pulsing child graphics and removes them once the slider is
 * first moved. Start launches ping-pong alpha tweens on children 1 and 2, plus a coroutine that
 * polls the slider every frame. When the slider's value rises above zero, TerminateGlow cancels
 * both tweens, destroys those children and removes this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollBarButtonGlow : MonoBehaviour
{
    public LeanTweenType easeType = LeanTweenType.easeInCubic;

    private IEnumerator CheckGlowCoroutine;
    /// <summary>
    /// LeanTween ids, kept so TerminateGlow can cancel exactly these two tweens.
    /// </summary>
    private int tween1;
    private int tween2;
    public Slider mySlider;

    // Use this for initialization
    void Start()
    {
        tween1 = LeanTween.alpha(transform.GetChild(1).GetComponent<RectTransform>(), 1.0f, 2.0f).setLoopPingPong(5).setEase(easeType).id;
        tween2 = LeanTween.alpha(transform.GetChild(2).GetComponent<RectTransform>(), 1.0f, 2.0f).setLoopPingPong(5).setEase(easeType).id;
        CheckGlowCoroutine = this.Glow_coroutine();
        StartCoroutine(this.CheckGlowCoroutine);
    }

    IEnumerator Glow_coroutine()
    {
        while (true)
        {
            if (mySlider.value > 0)
                break;

            yield return null;
        }

        TerminateGlow();
    }

    public void TerminateGlow()
    {
        // Tweens are cancelled before their targets are destroyed, so LeanTween does not go on
        // animating removed objects.
        LeanTween.cancel(tween1);
        LeanTween.cancel(tween2);

        Destroy(transform.GetChild(2).gameObject);
        Destroy(transform.GetChild(1).gameObject);

        DestroyImmediate(this);
    }
}
