/*
 * A clickable card that reports clicks to its parent manager and zooms in or out when the manager
 * tells it to. Its collider is enabled and its resting local position is recorded only after
 * activateColliderAfterSec. Each zoom disables the collider for the 0.6 second tween and
 * re-enables it at 0.61 seconds. Sorting orders 10 and 11 lift the card and its child sprite while
 * zooming in, and zooming out restores 1 and 2 only once the move back completes.
 */
using UnityEngine;

public class BriefReviewCard : MonoBehaviour
{

    public Vector3 fixedPosition;
    private BriefReviewManager manager;
    private SpriteRenderer renderer1;
    private SpriteRenderer renderer2;
    public float activateColliderAfterSec;

    // Use this for initialization
    public void Awake()
    {
        Invoke("EnableCollider", activateColliderAfterSec);
        // A zoom-out before this delay ends returns the card to the inspector value of
        // fixedPosition.
        Invoke("RecordLocalPosition", activateColliderAfterSec);

        manager = GetComponentInParent<BriefReviewManager>();

        renderer1 = GetComponent<SpriteRenderer>();
        renderer2 = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public void OnMouseDown()
    {
        Debug.Log("you clicked " + renderer2.sprite.name);
        manager.CardClicked(this);

    }

    public void CardZoomIn(float zoomInValue)
    {
        GetComponent<BoxCollider2D>().enabled = false;
        BringToFront();

        LeanTween.scale(gameObject, Vector3.one * zoomInValue, 0.6f);
        LeanTween.moveLocal(gameObject, Vector3.forward * -6, 0.6f);
        // At 0.61 seconds, just past the 0.6 second tweens, clicks resume once the animation has
        // ended.
        Invoke("EnableCollider", 0.61f);
    }
    public void CardZoomOut(float zoomOutValue)
    {
        GetComponent<BoxCollider2D>().enabled = false;

        LeanTween.scale(gameObject, Vector3.one * zoomOutValue, 0.6f);//animate
        LeanTween.moveLocal(gameObject, fixedPosition, 0.6f).setOnComplete(BringToBack);
        Invoke("EnableCollider", 0.61f);
    }

    private void BringToFront()
    {
        renderer1.sortingOrder = 10;
        renderer2.sortingOrder = 11;
    }
    private void BringToBack()
    {
        renderer1.sortingOrder = 1;
        renderer2.sortingOrder = 2;
    }

    private void EnableCollider()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }

    private void RecordLocalPosition()
    {
        fixedPosition = transform.localPosition;
    }
    private void ZoomInComplete()
    {

    }

    private void ZoomOutComplete()
    {

    }
}
