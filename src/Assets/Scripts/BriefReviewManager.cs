/*
 * Coordinates the review cards that are children of this transform so that at most one is selected
 * and zoomed. Clicking the selected card toggles it between zoomed in and out, greying or
 * restoring the others to match. Clicking another card zooms the previous one out, zooms the new
 * one in and greys all the rest. Each child must have a SpriteRenderer and a first child with its
 * own SpriteRenderer, and the two are tinted together.
 */
using UnityEngine;

public class BriefReviewManager : MonoBehaviour
{

    public Color myGrey = new Color(0.6f, 0.6f, 0.6f, 1f);

    public BriefReviewCard lastSelectedCard;
    public bool isCardZoomedIn;

    public float zoomOutValue;
    public float zoomInValue;

    public AudioClip[] audioclips;

    public void CardClicked(BriefReviewCard card)
    {
        // Same card again: cancel its running tweens and flip its zoom state.
        if (lastSelectedCard == card)
        {
            LeanTween.cancel(lastSelectedCard.gameObject);
            if (isCardZoomedIn)
            {
                card.CardZoomOut(zoomOutValue);
                LightenAllCards();
            }
            else
            {
                card.CardZoomIn(zoomInValue);
                DarkenAllCards(card.transform.GetSiblingIndex());
            }
            isCardZoomedIn = !isCardZoomedIn;
            return;
        }

        // Different card: any previous selection zooms out before the new one zooms in. The state
        // becomes zoomed in whatever it was before.
        if (lastSelectedCard != null)
        {
            LeanTween.cancel(lastSelectedCard.gameObject);
            lastSelectedCard.CardZoomOut(zoomOutValue);
            lastSelectedCard = card;

            card.CardZoomIn(zoomInValue);
            isCardZoomedIn = true;
        }
        else
        {
            lastSelectedCard = card;

            card.CardZoomIn(zoomInValue);
            isCardZoomedIn = true;
        }

        // Both non-toggle branches reach this. Because it uses the sibling index, the card must be
        // a direct child of this transform.
        DarkenAllCards(card.transform.GetSiblingIndex());
    }

    private void DarkenAllCards(int selectedIndex)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i == selectedIndex)
            {
                //lighten
                LeanTween.color(transform.GetChild(i).gameObject, Color.white, 0.5f);
                LeanTween.color(transform.GetChild(i).GetChild(0).gameObject, Color.white, 0.5f);

                // These run after CardZoomIn in the same click, so orders 2 and 3 replace the 10
                // and 11 it set.
                transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 2;
                transform.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 3;


            }
            else
            {
                // Cards that are not selected fade to myGrey, 60 percent of white, over 0.5
                // seconds.
                LeanTween.color(transform.GetChild(i).gameObject, myGrey, 0.5f);
                LeanTween.color(transform.GetChild(i).GetChild(0).gameObject, myGrey, 0.5f);
            }

        }
    }

    private void LightenAllCards()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            LeanTween.color(transform.GetChild(i).gameObject, Color.white, 0.5f);
            LeanTween.color(transform.GetChild(i).GetChild(0).gameObject, Color.white, 0.5f);
        }
    }

    public void BringOutSoundButton() { }

    public void HideSoundButton() { }
}
