/*
 * Runs a memory match game over the child cards of this object. Awake asks
 * MyGameUtilities.ReturnXNumbers for values from the FlashCards indexes, copies that list twice so
 * each value occurs twice, and draws 10 entries from it into ListOfNumbers. Each card child is
 * matched to a flashcard through its sibling index into that list. Each click goes through
 * CardSelected, which counts up to two face-up cards, locks every card, and starts a coroutine
 * that compares the pair, animates it, resets the counter and unlocks. Five matched pairs end the
 * game.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class FlashCard_Controller : MonoBehaviour
{
    /// <summary>
    /// 0 means no card is face up, 1 means one is, and 2 means a pair is being resolved;
    /// CardSelected refuses clicks at 2 until a coroutine sets it back to 0.
    /// </summary>
    public int cardSelectedCounter = 0;

    /// <summary>
    /// Entry i is the FlashCards index shown by the card child whose sibling index is i, so the
    /// order of the card children must match this list.
    /// </summary>
    public List<int> ListOfNumbers = new List<int>();

    public Flashcard[] FlashCards;

    public GameObject VFX1;
    public GameObject VFX2;

    /// <summary>
    /// The first card picked shows Texture1 and the second Texture2, while cardActions1 and
    /// cardActions2 are told to flip to that card's sprite.
    /// </summary>
    public RenderTexture Texture1;
    public RenderTexture Texture2;

    public CardAnimatingActions cardActions1;
    public CardAnimatingActions cardActions2;

    public int SelectedObjectIndex1;
    public int SelectedObjectIndex2;

    public TMP_Text cardName;

    /// <summary>
    /// Counted only in CheckIfGameEnds, after a correct pair's animation has finished.
    /// </summary>
    int pairsFound = 0;
    public GameObject celebrationCanvas;
    public AudioClip popSound;
    public AudioClip flipCard;
    private AudioSource myAudioSource;

    public GameObject playAgainButton;

    public void Awake()
    {
        myAudioSource = GetComponent<AudioSource>();

        // Both copies are added, so each value appears twice; for example a result of [3, 7]
        // becomes [3, 7, 3, 7], which gives the pairs to find.
        List<int> fullIndexes = MyGameUtilities.ReturnXNumbers(FlashCards.Length, 5);
        List<int> copyIndexes = new List<int>();

        copyIndexes.AddRange(fullIndexes);
        copyIndexes.AddRange(fullIndexes);

        // The order of these 10 values decides which card child shows which flashcard.
        ListOfNumbers = MyGameUtilities.ReturnXNumbers(copyIndexes, 10);

    }

    public void Start()
    {
    }

    void CenterContainer()
    {
        // If the grandparent is taller than the parent, the parent is placed at half the
        // grandparent's height; for example 800 against 600 gives y = 400. Otherwise it sits at
        // the origin.
        if ((transform.parent.parent as RectTransform).rect.height > (transform.parent as RectTransform).rect.height)
        {

            (transform.parent as RectTransform).anchoredPosition = new Vector2(0, (transform.parent.parent as RectTransform).rect.height / 2); }
        else
        {

            (transform.parent as RectTransform).anchoredPosition = new Vector2(0, 0);
        }
    }

    public bool CardSelected(GameObject card)
    {
        // The flip sound plays on every call, including a refused third click.
        myAudioSource.PlayOneShot(flipCard);
        if (cardSelectedCounter == 0)
        {
            
            cardSelectedCounter += 1;
            card.GetComponent<RawImage>().texture = Texture1;
            card.GetComponent<RawImage>().color = Color.white;
            // The sibling index is the position in ListOfNumbers, which maps the clicked child to
            // its flashcard.
            SelectedObjectIndex1 = card.transform.GetSiblingIndex();
            cardActions1.FlipCard(FlashCards[ListOfNumbers[SelectedObjectIndex1]].sprite);
            return true;
        }
        else if (cardSelectedCounter == 1)
        {
            
            cardSelectedCounter += 1;
            card.GetComponent<RawImage>().texture = Texture2;
            card.GetComponent<RawImage>().color = Color.white;
            SelectedObjectIndex2 = card.transform.GetSiblingIndex();
            cardActions2.FlipCard(FlashCards[ListOfNumbers[SelectedObjectIndex2]].sprite);

            // Cards are locked before the coroutine starts, so no third card can be clicked while
            // the pair is resolving.
            LockAllCards();

            // The match compares flashcard indexes, not child positions, so the two copies of the
            // same flashcard match.
            if (ListOfNumbers[SelectedObjectIndex1] == ListOfNumbers[SelectedObjectIndex2])
            {
                
                StartCoroutine(CorrectPairSelected());
            }
            else
            {
                
                StartCoroutine(WrongPairSelected());
            }

            return true;
        }
        else
        {
            // Returned while a pair is still being resolved.
            return false;
        }
    }

    void LockAllCards()
    {
        // Turns off raycast hits on each card's second child, so every card needs at least two
        // children.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetChild(1).GetComponent<RawImage>().raycastTarget = false;
        }
    }

    void UnlockAllCards()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetChild(1).GetComponent<RawImage>().raycastTarget = true;
        }
    }

    IEnumerator  WrongPairSelected()
    {
        // The wait lets the flip animation show before the cards react.
        yield return new WaitForSeconds(1.2f);

        StartCoroutine(cardActions1.WrongCardsSelected());
        StartCoroutine(cardActions2.WrongCardsSelected());

        yield return new WaitForSeconds(2);

        // Shows the card face down again: the card image is cleared, its second child is made
        // visible, and imageClicked is reset.
        transform.GetChild(SelectedObjectIndex1).GetComponent<RawImage>().color = Color.clear;
        transform.GetChild(SelectedObjectIndex1).GetComponent<RawImage>().texture = null;
        transform.GetChild(SelectedObjectIndex1).GetChild(1).GetComponent<RawImage>().color = Color.white;
        transform.GetChild(SelectedObjectIndex1).GetChild(1).GetComponent<FlashCardGame_FlashCard>().imageClicked = false;

        transform.GetChild(SelectedObjectIndex2).GetComponent<RawImage>().color = Color.clear;
        transform.GetChild(SelectedObjectIndex2).GetComponent<RawImage>().texture = null;
        transform.GetChild(SelectedObjectIndex2).GetChild(1).GetComponent<RawImage>().color = Color.white;
        transform.GetChild(SelectedObjectIndex2).GetChild(1).GetComponent<FlashCardGame_FlashCard>().imageClicked = false;

       
        // Unlocking and resetting the counter happen only after both cards are restored.
        UnlockAllCards();
        cardSelectedCounter = 0;
    }

    IEnumerator CorrectPairSelected()
    {
        yield return new WaitForSeconds(1.2f);

        StartCoroutine(cardActions1.CorrectCardsSelected());
        StartCoroutine(cardActions2.CorrectCardsSelected());

        // Both indexes hold the same flashcard here, so using the second one is enough.
        cardName.text = FlashCards[ListOfNumbers[SelectedObjectIndex2]].sprite.name;
        cardName.CrossFadeAlpha(1, 0.6f, true);

        yield return new WaitForSeconds(0.6f);
        myAudioSource.PlayOneShot(popSound);

        yield return new WaitForSeconds(0.2f);
        // The flashcard needs at least one entry in soundbytes.
        myAudioSource.PlayOneShot(FlashCards[ListOfNumbers[SelectedObjectIndex2]].soundbytes[0]);

        // Inactive children keep their sibling index, so later index lookups still point at the
        // right cards.
        transform.GetChild(SelectedObjectIndex1).gameObject.SetActive(false);
        transform.GetChild(SelectedObjectIndex2).gameObject.SetActive(false);





        // The effects are placed where the hidden cards were and shown only while this component
        // is enabled.
        VFX1.transform.position = transform.GetChild(SelectedObjectIndex1).position;
        VFX1.gameObject.SetActive(this.enabled);

        VFX2.transform.position = transform.GetChild(SelectedObjectIndex2).position;
        VFX2.gameObject.SetActive(this.enabled)
        ;
        // The board unlocks before the name fades out, so the next pair can be picked while the
        // effects still play.
        UnlockAllCards();
        cardSelectedCounter = 0;

        yield return new WaitForSeconds(2);
        cardName.CrossFadeAlpha(0, 1, true);

        yield return new WaitForSeconds(1);

        VFX1.gameObject.SetActive(false);
        VFX2.gameObject.SetActive(false);

        // The pair is counted about 5 seconds after the second click (1.2 + 0.6 + 0.2 + 2 + 1).
        CheckIfGameEnds();

        
    }

    void CheckIfGameEnds()
    {
        pairsFound++;
        // Five pairs use up the 10 cards drawn in Awake.
        if (pairsFound == 5)
        {
            GameCompleted();
        }
    }

    public void GameCompleted()
    {
        playAgainButton.SetActive(true);
        celebrationCanvas.SetActive(true);

    }

   
}
