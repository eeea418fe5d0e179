/*
 * Each enable runs a sequence after 0.8 s: the background fades in over 1 s while Text grows to
 * 1.5x; from 2 s, Text ping-pongs toward 3x and the return button moves. Disabling stops the
 * coroutine only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TC_BlackWithText : MonoBehaviour
{
    IEnumerator CelebrationCoroutine;
    public GameObject Text;
    public Image backgroundPanel;

    public RectTransform returnbuttonRect;
    private void OnEnable()
    {
        CelebrationCoroutine = Celebration_coroutine();
        StartCoroutine(CelebrationCoroutine);
    }
    private void OnDisable()
    {
        if (CelebrationCoroutine != null)
        {
            StopCoroutine(CelebrationCoroutine);
        }
    }
    IEnumerator Celebration_coroutine()
    {
        yield return new WaitForSeconds(0.8f);


        // Alpha is zeroed instantly so the 1 s fade always starts from transparent.
        backgroundPanel.CrossFadeAlpha(0, 0, true);
        backgroundPanel.CrossFadeAlpha(1, 1, true);

        LeanTween.scale(Text, Vector3.one * 1.5f, 2f).setEaseOutExpo();
        // The 2 s delay matches the first tween, so the endless loop starts once growth ends.
        LeanTween.scale(Text, Vector3.one * 3f, 2f).setEaseInOutExpo().setLoopPingPong(-1).setDelay(2f);

        // Moves to the absolute position (0, 130), not by an offset.
        LeanTween.move(returnbuttonRect, Vector2.up * 130, 2f).setEaseInOutSine().setDelay(2f);

    }
}
