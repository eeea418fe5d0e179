/*
 * Hover behaviour for a poster object. Entering plays its music, swings the whole object and loops
 * the gadget in child 1 between positionA and positionB. Exiting stops the music, cancels the
 * loops and returns the object and gadget to rest. A press stops the music and destroys the
 * PolygonCollider2D. The gadget's tween ids are stored so that the next enter or exit can cancel
 * those tweens by id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BoxPostersActions : MonoBehaviour, IObjectSpecificActions
{
    private int tweenId1;
    private int tweenId2;
    public Vector3 positionA;
    public Vector3 positionB;

    public AudioSource audioSource;
    public AudioClip objectMusic;

    public IEnumerator ActionsToPerformOnMouseDown()
    {
        audioSource.Stop();
        // Destroying the collider, rather than disabling it, leaves nothing that the enter or exit
        // handlers turn back on.
        Destroy(GetComponent<PolygonCollider2D>());

        yield return null;
    }

    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        audioSource.clip = objectMusic;
        audioSource.Play();

        LeanTween.cancel(tweenId1);
        tweenId1 = LeanTween.moveLocal(transform.GetChild(1).gameObject, positionB, 0.8f).setDelay(0.4f/*about the duration of other stuff*/).setEaseInOutCubic().setLoopPingPong(-1).id;
        tweenId2 = LeanTween.rotateZ(transform.GetChild(1).gameObject, -45f, 0.8f).setDelay(0.4f/*about the duration of other stuff*/).setLoopPingPong(-1).setEaseInOutCubic().id;

        //bring back
        LeanTween.moveLocalY(gameObject, -0.15f, 0.4f).setEaseOutCirc();
        LeanTween.moveLocalX(gameObject, -4.35f, 0.4f);
        LeanTween.rotateZ(gameObject, 10f, 0.4f);

        LeanTween.moveLocalY(gameObject, -0.3f, 0.8f).setDelay(0.4f/*about the duration of other stuff*/).setLoopPingPong(-1);
        LeanTween.moveLocalX(gameObject, -4.55f, 0.8f).setDelay(0.4f/*about the duration of other stuff*/).setLoopPingPong(-1);
        LeanTween.rotateZ(gameObject, -10f, 0.8f).setDelay(0.4f/*about the duration of other stuff*/).setLoopPingPong(-1).setEaseInOutCubic();

        yield return null;
    }

    public IEnumerator ActionsToPerformOnMouseExit()
    {
        audioSource.Stop();

        LeanTween.cancel(tweenId1);
        LeanTween.cancel(tweenId2);
        // Cancelling by gameObject stops the infinite ping-pong loops on the poster itself, which
        // have no stored id.
        LeanTween.cancel(gameObject);

        //bring back to original
        LeanTween.moveLocalY(gameObject, -0.61f, 0.2f);
        LeanTween.moveLocalX(gameObject, -4.45f, 0.2f);
        LeanTween.rotate(gameObject, Vector3.zero, 0.2f);

        //move out gadget
        tweenId1 = LeanTween.moveLocal(transform.GetChild(1).gameObject, positionA, 0.4f).id;
        tweenId2 = LeanTween.rotateZ(transform.GetChild(1).gameObject, 0f, 0.4f).id;

        yield return null;
    }
}
