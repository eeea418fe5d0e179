/*
 * Animates one review card that bobs with LeanTween, grows on hover and, when clicked, tells the
 * FlashcardReviewManager on its parent its sibling index and flies forward with a half turn.
 * HoverCard must run before a click, because manager and myindex are set only in GetCardInfo.
 */
using UnityEngine;

public class FlashCardReviewButton : MonoBehaviour
{
    public float originalScale = 1f;
    public int siblingModifier = -1;
    public int loopsMade = 40;
    int TweenId;
    public BoxCollider2D boxCollider2D;


    int myindex;
    public bool clicked = false;
    FlashcardReviewManager manager;
    public void HoverCard(float delay)
    {
        // The method is called by name, 0.1 seconds later than the given delay.
        Invoke("GetCardInfo", delay+0.1f);
    }

    void GetCardInfo()
    {
        manager = transform.parent.GetComponent<FlashcardReviewManager>();
        myindex = transform.GetSiblingIndex();

        // Even positions bob upward first and odd positions downward, so neighbouring cards move
        // in opposite directions.
        if (myindex % 2 == 0)
        {
            siblingModifier = 1;
        }

        SetUpCard();
    }

    public void SetUpCard()
    {

        if (boxCollider2D != null)
        {
            boxCollider2D.enabled = true;
        }

        LeanTween.moveLocalY(gameObject, 0.2f * siblingModifier, 1f).setEaseInOutSine();
        // Only the looping tween's id is kept, so hovering stops the bobbing but not the first
        // one-second move.
        TweenId = LeanTween.moveLocalY(gameObject, -0.2f * siblingModifier, 3f).setLoopPingPong(loopsMade).setEaseInOutSine().setDelay(1f).id;

    }

    public void OnMouseEnter()
    {
        LeanTween.cancel(TweenId);
        LeanTween.scale(gameObject, Vector3.one * (originalScale + 0.5f), 0.2f);
        
    }

    public void OnMouseExit()
    {
        if (!clicked)
        {
            
        LeanTween.scale(gameObject, Vector3.one * originalScale, 0.2f);
            if (boxCollider2D != null)
            {
                boxCollider2D.enabled = true;
            }
            LeanTween.moveLocalY(gameObject, 0.3f * siblingModifier, 1f).setEaseInOutSine();
            TweenId = LeanTween.moveLocalY(gameObject, -0.3f * siblingModifier, 2f).setLoopPingPong(loopsMade).setEaseInOutSine().setDelay(1f).id;
        }
    }

    public void OnMouseDown()
    {
        // A second click only sets clicked back to false and does nothing else.
        clicked = !clicked;

        if (clicked)
        {
            // cancelAll stops every LeanTween in the scene, including other cards and the
            // environment's clouds.
            LeanTween.cancelAll();
            manager.CardSelected(myindex);
            LeanTween.move(gameObject, new Vector3(4f, 0f, -10f), 1f);
            LeanTween.rotateAround(gameObject, Vector3.up, 180f, 1f).setEaseInOutSine().setDelay(0.5f);
            LeanTween.scale(gameObject, Vector3.one*3.5f, 1f);
        }

    }


}
