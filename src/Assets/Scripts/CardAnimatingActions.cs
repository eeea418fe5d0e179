/*
 * Animates a card through its child 0. A flip sets the given front sprite and rotates Y to 0. A
 * wrong match wobbles the card, then turns it back to 180 degrees Y from 0.8 seconds. A correct
 * match scales it to 1 and then to 2, and after 0.8 seconds it snaps to 180 degrees Y at scale 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardAnimatingActions : MonoBehaviour
{
    public void FlipCard(Sprite frontSprite)
    {
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = frontSprite;
        LeanTween.rotateY(transform.GetChild(0).gameObject, 0, 1f).setEaseOutCubic();
    }
    public IEnumerator WrongCardsSelected()
    {
        LeanTween.rotateZ(transform.GetChild(0).gameObject, 4f, 0.24f);
        // This tween is delayed by 0.24 seconds so that it starts when the first tilt ends.
        LeanTween.rotateZ(transform.GetChild(0).gameObject, -4f, 0.48f).setDelay(0.24f).setEaseInOutSine();
        LeanTween.rotateZ(transform.GetChild(0).gameObject, 0f, 0.3f).setDelay(1f);

        LeanTween.rotateY(transform.GetChild(0).gameObject, 180, 1f).setDelay(0.8f);
        yield return null;
    }

    public IEnumerator CorrectCardsSelected()
    {
        LeanTween.scale(transform.GetChild(0).gameObject, Vector3.one, 0.4f);
        LeanTween.scale(transform.GetChild(0).gameObject, Vector3.one * 2f, 0.4f).setDelay(0.4f);

        yield return new WaitForSeconds(0.8f);
        // The pose is fixed once both 0.4 second scale tweens have run their combined 0.8 seconds.
        transform.GetChild(0).localEulerAngles = Vector3.up * 180f;
        transform.GetChild(0).localScale = Vector3.one * 2f;
    }
}
