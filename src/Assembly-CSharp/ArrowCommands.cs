/*
 * Moves a UI arrow to a target and bobs it sideways there while an audio source plays, then eases
 * it back to where it started. A new target replaces any bounce already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowCommands : MonoBehaviour
{
    private Vector2 ResetPosition;
    public IEnumerator BouncingArrowCoroutine;
    public AudioSource audioSource;

    public void Awake()
    {
        // Home position for GoHome, read once before any tween moves the arrow.
        this.ResetPosition = (this.transform as RectTransform).anchoredPosition;
    }

    public void GoHome()
    {
        // Cancelling first stops the endless ping-pong from fighting the return move.
        LeanTween.cancel(this.gameObject);
        LeanTween.move(this.transform as RectTransform, this.ResetPosition, 1f).setEaseInCirc();
    }

    public void GoToTarget(Transform target)
    {
        LeanTween.cancel(this.gameObject);
        // Stopping the old run keeps it from sending the arrow home while it heads to the new
        // target.
        if (this.BouncingArrowCoroutine != null)
            this.StopCoroutine(this.BouncingArrowCoroutine);
        this.BouncingArrowCoroutine = this.BouncingArrow_coroutine(target);
        this.StartCoroutine(this.BouncingArrowCoroutine);
    }

    public IEnumerator BouncingArrow_coroutine(Transform target)
    {
        LeanTween.move(this.gameObject, target.position, 1f).setEaseOutCirc();
        LeanTween.moveX(this.gameObject, target.position.x - 22f, 1.2f).setEaseInOutQuint().setLoopPingPong(-1).setDelay(1f);
        // If the source is not playing when this first runs, the arrow heads home at once.
        while (this.audioSource.isPlaying)
            yield return null;
        this.BouncingArrowCoroutine = null;
        this.GoHome();
    }
}
