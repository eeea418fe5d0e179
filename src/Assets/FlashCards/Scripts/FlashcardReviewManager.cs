/*
 * Drives a flashcard review scene. One second after start it deals one card object per Flashcard
 * into a row and lets the player pick a card. It then plays that card's sound clips, one at a time
 * or as a sequence, while highlighting the matching line of text on the environment's banner. The
 * selected card index is shared by CardSelected, ReturnToSelection and the audio methods, so
 * CardSelected must run before any audio call. Two coroutine fields track the single-clip
 * highlight and the play-all sequence, and a null PlayAllSoundsCoroutine is how other scripts tell
 * that no sequence is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LeanTweenType = LeanTweenType;
using TMPro;
using UnityEngine.Rendering;

public class FlashcardReviewManager : MonoBehaviour
{
    public Flashcard[] arrayOfFlashcards;
    /// <summary>
    /// Card objects in the same order as arrayOfFlashcards; IntroMotion fills it, so it stays null
    /// until the one-second Invoke from Start has run.
    /// </summary>
    GameObject[] DCards;
    public Color purpleColor;
    public Transform buttonsContainer;
    public FlashCardReviewEnviroment enviromentScript;
    [HideInInspector]
    public List<int> randomOrder = new();
    /// <summary>
    /// Index of the card chosen in CardSelected; ReturnToSelection and every audio method read the
    /// selected flashcard through it.
    /// </summary>
    int index;
    /// <summary>
    /// Banner text row currently shown blue, or -1 when none is; TurnOffLightedText uses it to
    /// restore purpleColor.
    /// </summary>
    int indexOfHighlightedText = -1;
    /// <summary>
    /// The running play-all sequence, set back to null when it finishes or is stopped;
    /// FlashcardReviewPlayAllButton reads it to decide whether a click starts or stops the
    /// sequence.
    /// </summary>
    public IEnumerator PlayAllSoundsCoroutine;
    AudioSource audiosource;
    IEnumerator LightUpTheTextCoroutine;
    public TMP_Text playAllText;
    /// <summary>
    /// Pause of 2.5 seconds placed between clips in the play-all sequence; it is created once and
    /// reused for each yield.
    /// </summary>
    WaitForSeconds oneSec = new WaitForSeconds(2.5f);

    void Start()
    {
        Invoke("IntroMotion", 1f);
    }

    void IntroMotion()
    {
        audiosource = GetComponent<AudioSource>();
  
        DCards = new GameObject[arrayOfFlashcards.Length];
        // Card 0 is the existing first child, and every other card is cloned from it, so all cards
        // share its child layout: child 0 holds the SpriteRenderer, and the first child of child 1
        // holds the TMP_Text caption, which shows the sprite's name.
        DCards[0] = transform.GetChild(0).gameObject;
        DCards[0].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = arrayOfFlashcards[0].sprite;
        DCards[0].transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = arrayOfFlashcards[0]. sprite.name;
        // Card 0 glides to the origin, tilts 28.774 degrees about its local back axis, and then
        // turns 180 degrees about y.
        LeanTween.move(DCards[0], new Vector3(0f, 0f, 1f), 2.5f).setDelay(0.2f).setEaseOutCubic();
        LeanTween.rotateAroundLocal(DCards[0], Vector3.back, 28.774f, 1f).setDelay(1.5f).setEaseOutCubic();
        LeanTween.rotate(DCards[0], Vector3.up * 180f, .4f).setDelay(2.5f).setEaseInOutBack();
        for (int i = 1; i < arrayOfFlashcards.Length; i++)
        {
            DCards[i] = Instantiate(DCards[0], transform);
            DCards[i].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = arrayOfFlashcards[i].sprite;
            DCards[i].transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = arrayOfFlashcards[i].sprite.name;
            // Each later card runs the same three tweens, offset by 0.4 s per index, and lands one
            // unit further right and deeper; for example, card 2 moves from 1.2 s to (2, 0, 3),
            // tilts at 2.3 s and turns at 3.3 s.
            LeanTween.move(DCards[i], new Vector3(i , 0f, 1 + i), 2.5f).setDelay(.4f + i  * .4f).setEaseOutCubic();
            LeanTween.rotateAroundLocal(DCards[i], Vector3.back, 28.774f, 1f).setDelay(1.5f + i * .4f).setEaseInOutBack();
            LeanTween.rotate(DCards[i], Vector3.up * 180f, .4f).setDelay(2.5f + i * .4f).setEaseInOutBack();

        }

        // Lays the row out symmetrically about x = 0 by card count and scales cards down as the
        // count grows: 3.5 for two or three cards, 2.5 for four, 2.2 for five and 1.8 for six.
        // Counts outside 2 to 6 keep the staggered positions. Each card's FlashCardReviewButton
        // also gets originalScale and a HoverCard call.
        switch (arrayOfFlashcards.Length)
        {
            case 2:

                LeanTween.move(DCards[0], new Vector3(-4f, 0f, 3.2f), 1f).setDelay(4f);
                LeanTween.move(DCards[1], new Vector3(4f, 0f, 3.2f), 1f).setDelay(4f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i],Vector3.one * 3.5f, 1f).setDelay(4f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(5f);
                    DCards[i].GetComponent<FlashCardReviewButton>().originalScale = 3.5f;
                }
                break;
            case 3:
                LeanTween.move(DCards[0], new Vector3(-6.16f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[1], new Vector3(0f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[2], new Vector3(6.16f, 0f, 4f), 1f).setDelay(4f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {

                    LeanTween.scale(DCards[i], Vector3.one * 3.5f, 1f).setDelay(4f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(5f);
                    DCards[i].GetComponent<FlashCardReviewButton>().originalScale = 3.5f;
                }
                break;
            case 4:
                LeanTween.move(DCards[0], new Vector3(-7.2f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[1], new Vector3(-2.3f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[2], new Vector3(2.3f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[3], new Vector3(7.2f, 0f, 4f), 1f).setDelay(4f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    // With four cards the scale starts after 1.5 s rather than the 4 s used for
                    // the moves.
                    LeanTween.scale(DCards[i], Vector3.one * 2.5f, 1f).setDelay(1.5f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(4f);
                    DCards[i].GetComponent<FlashCardReviewButton>().originalScale = 2.5f;

                }
                break;
            case 5:
                LeanTween.move(DCards[0], new Vector3(-7.5f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[1], new Vector3(-3.75f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[2], new Vector3(0f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[3], new Vector3(3.75f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[4], new Vector3(7.5f, 0f, 4f), 1f).setDelay(4f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i], Vector3.one * 2.2f, 1f).setDelay(4f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(5.2f);
                    DCards[i].GetComponent<FlashCardReviewButton>().originalScale = 2.2f;

                }
                break;
            case 6:
                LeanTween.move(DCards[0], new Vector3(-7.4f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[1], new Vector3(-4.5f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[2], new Vector3(-1.5f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[3], new Vector3(1.5f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[4], new Vector3(4.5f, 0f, 4f), 1f).setDelay(4f);
                LeanTween.move(DCards[5], new Vector3(7.4f, 0f, 4f), 1f).setDelay(4f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i], Vector3.one * 1.8f, 1f).setDelay(4f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(5.2f);
                    DCards[i].GetComponent<FlashCardReviewButton>().originalScale = 1.8f;
                }
                break;
        }
    }

    /// <summary>
    /// Called with the picked card's position in arrayOfFlashcards. The other cards drop to local y
    /// -11 with random durations and delays. Every card's collider, the chosen one included, is
    /// switched off so no further pick can arrive.
    /// </summary>
    public void CardSelected(int _index)
    {

        index = _index;
        for (int i = 0; i < arrayOfFlashcards.Length; i++)
        {
            if (i != index) LeanTween.moveLocalY(DCards[i], -11f, Random.Range(0.1f, .6f)).setDelay(Random.Range(0.1f, 1f));
            DCards[i].GetComponent<BoxCollider2D>().enabled = false;

        }

        // One audio button slides in per soundbyteText, so buttonsContainer needs at least that
        // many children; the 2 s delay lets the other cards drop first.
        for (int i = 0; i < arrayOfFlashcards[index].soundbyteTexts.Count; i++)
        {
            LeanTween.moveLocalX(buttonsContainer.GetChild(i).gameObject, -8.3f, Random.Range(.5f, 1.1f)).setDelay(2f).setEaseOutBounce();

        }
        // Hands the selected card's texts to the environment script; the highlight code later
        // reads banner rows by the same sound index.
        enviromentScript.SetUpForSelectedFlashcard(arrayOfFlashcards[index].soundbyteTexts);

    }

    /// <summary>
    /// Undoes CardSelected. It silences any sequence and clip, resets the play-all label, spins the
    /// chosen card back 180 degrees about y after 0.5 s, and slides the audio buttons out to local
    /// x -10.67.
    /// </summary>
    public void ReturnToSelection()
    {
        StopAllSounds();
        audiosource.Stop();
        playAllText.color = Color.white;
        DCards[index].GetComponent<FlashCardReviewButton>().clicked = false;
         // The chosen card's collider comes back only in EnableCollider once this spin completes,
         // so the card cannot be clicked mid-turn.
         LeanTween.rotateAround(DCards[index],Vector3.up,-180, 1f).setEaseInOutSine().setDelay(.5f).setOnComplete(EnableCollider);
        enviromentScript.ActionsToReturnToCardSelection();
        for (int i = 0; i < arrayOfFlashcards[index].soundbyteTexts.Count; i++)
        {
            LeanTween.moveLocalX(buttonsContainer.GetChild(i).gameObject, -10.67f, Random.Range(.5f, 1.1f)).setDelay(.4f).setEaseInBounce();

        }

        // Moves and scales the cards back to the startup layout with a 1 s move delay; the two-
        // and three-card cases use z = 3 here.
        switch (arrayOfFlashcards.Length)
        {
            case 2:
                LeanTween.move(DCards[0], new Vector3(-4f, 0f, 3), 1f).setDelay(1f);
                LeanTween.move(DCards[1], new Vector3(4f, 0f, 3), 1f).setDelay(1f);
                LeanTween.scale(DCards[0], Vector3.one * 3.5f, 1f).setDelay(1f);
                LeanTween.scale(DCards[1], Vector3.one * 3.5f, 1f).setDelay(1f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(2f);
                }
                break;
            case 3:
                LeanTween.move(DCards[0], new Vector3(-6.16f, 0f, 3), 1f).setDelay(1f);
                LeanTween.move(DCards[1], new Vector3(0f, 0f, 3), 1f).setDelay(1f);
                LeanTween.move(DCards[2], new Vector3(6.16f, 0f, 3), 1f).setDelay(1f);
                LeanTween.scale(DCards[0], Vector3.one * 3.5f, 1f).setDelay(1f);
                LeanTween.scale(DCards[1], Vector3.one * 3.5f, 1f).setDelay(1f);
                LeanTween.scale(DCards[2], Vector3.one * 3.5f, 1f).setDelay(1f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(2f);

                }
                break;
            case 4:
                LeanTween.move(DCards[0], new Vector3(-7.2f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[1], new Vector3(-2.3f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[2], new Vector3(2.3f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[3], new Vector3(7.2f, 0f, 4f), 1f).setDelay(1f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i], Vector3.one * 2.5f, 1f).setDelay(1.5f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(2f);
                }
                break;
            case 5:
                LeanTween.move(DCards[0], new Vector3(-7.5f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[1], new Vector3(-3.75f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[2], new Vector3(0f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[3], new Vector3(3.75f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[4], new Vector3(7.5f, 0f, 4f), 1f).setDelay(1f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i], Vector3.one * 2.2f, 1f).setDelay(2f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(2f);
                }
                break;
            case 6:
                LeanTween.move(DCards[0], new Vector3(-7.4f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[1], new Vector3(-4.5f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[2], new Vector3(-1.5f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[3], new Vector3(1.5f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[4], new Vector3(4.5f, 0f, 4f), 1f).setDelay(1f);
                LeanTween.move(DCards[5], new Vector3(7.4f, 0f, 4f), 1f).setDelay(1f);
                for (int i = 0; i < arrayOfFlashcards.Length; i++)
                {
                    LeanTween.scale(DCards[i], Vector3.one * 1.8f, 1f).setDelay(2f);
                    DCards[i].GetComponent<FlashCardReviewButton>().HoverCard(2f);
                }
                break;
        }
    }

    void EnableCollider()
    {
        DCards[index].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Plays one clip of the selected card, stopping any play-all sequence first. If audio is
    /// playing and it is this same clip, the press acts as a stop. Any other playing clip is
    /// replaced, and its highlight is cleared before the new one starts.
    /// </summary>
    public void AudioButtonPressed(int audioIndex)
    {
        if (PlayAllSoundsCoroutine != null)
        {
            StopCoroutine(PlayAllSoundsCoroutine);
            PlayAllSoundsCoroutine = null;
            playAllText.color = Color.white;
        }
        if (audiosource.isPlaying)
        {

            if (audiosource.clip == arrayOfFlashcards[index].soundbytes[audioIndex])
            {
                StopCoroutine(LightUpTheTextCoroutine);
                TurnOffLightedText();
                audiosource.Stop();
            }
            else
            {
                TurnOffLightedText();
                LightUpTheTextCoroutine = LightUpTheText_coroutine(audioIndex);
                StartCoroutine(LightUpTheTextCoroutine);
                audiosource.clip = arrayOfFlashcards[index].soundbytes[audioIndex];
                audiosource.Play();
            }
        }

        else
        {
            LightUpTheTextCoroutine = LightUpTheText_coroutine(audioIndex);
            StartCoroutine(LightUpTheTextCoroutine);
            audiosource.clip = arrayOfFlashcards[index].soundbytes[audioIndex];
            audiosource.Play();

        }

    }

    /// <summary>
    /// Paints banner row index blue and waits for its clip to end. Callers start this coroutine
    /// before calling Play, so audio is not yet playing at the first check; the first loop covers
    /// that, and without it the second loop would exit at once. When done it restores purpleColor
    /// and clears both the row index and LightUpTheTextCoroutine.
    /// </summary>
    public IEnumerator LightUpTheText_coroutine(int index)
    {
        indexOfHighlightedText = index;
        var tempText = enviromentScript.banner.transform.GetChild(0).GetChild(index).GetComponent<TMP_Text>();
        tempText.color = Color.blue;
        while (!audiosource.isPlaying) yield return null;
        while (audiosource.isPlaying) yield return null;
        tempText.color = purpleColor;
        indexOfHighlightedText = -1;
        LightUpTheTextCoroutine = null;
    }


    /// <summary>
    /// Does nothing when indexOfHighlightedText is -1.
    /// </summary>
    void TurnOffLightedText()
    {

        if (indexOfHighlightedText != -1)
        {
            enviromentScript.banner.transform.GetChild(0).GetChild(indexOfHighlightedText).GetComponent<TMP_Text>().color = purpleColor;
            indexOfHighlightedText = -1;

        }
    }

    /// <summary>
    /// Restarts the play-all sequence from the first clip. A running sequence is stopped, and so
    /// are any playing clip and its highlight, before the new coroutine is stored and started.
    /// </summary>
    public void PlayAllSounds()
    {
        if (PlayAllSoundsCoroutine != null)
        {
            StopCoroutine(PlayAllSoundsCoroutine);
        }
        if (audiosource.isPlaying)
        {
            StopCoroutine(LightUpTheTextCoroutine);
            TurnOffLightedText();
            audiosource.Stop();
        }
        PlayAllSoundsCoroutine = PlayAllSounds_coroutine();
        StartCoroutine(PlayAllSoundsCoroutine);

    }

    /// <summary>
    /// Plays every clip of the selected card in order and highlights each row while its clip plays.
    /// The label is green for the whole run and turns white again at the end, when the field is
    /// cleared.
    /// </summary>
    public IEnumerator PlayAllSounds_coroutine()
    {
        playAllText.color = Color.green;

        for (int i = 0; i < arrayOfFlashcards[index].soundbytes.Count; i++)
        {
            LightUpTheTextCoroutine = LightUpTheText_coroutine(i);
            StartCoroutine(LightUpTheTextCoroutine);
            audiosource.clip = arrayOfFlashcards[index].soundbytes[i];
            audiosource.Play();
            while (audiosource.isPlaying)
            {
                // Yielding a plain value waits a single frame, so the clip's end is checked each
                // frame.
                yield return 4;
            }
            TurnOffLightedText();
            // The 2.5 s pause comes only between clips; with three clips it occurs twice.
            if (i != arrayOfFlashcards[index].soundbytes.Count - 1) yield return oneSec;


        }
        playAllText.color = Color.white;
        PlayAllSoundsCoroutine = null;
    }

    /// <summary>
    /// Stops the sequence and clears the highlight but leaves the AudioSource playing;
    /// ReturnToSelection stops the audio separately.
    /// </summary>
    public void StopAllSounds()
    {
        if (PlayAllSoundsCoroutine != null)
        {
            StopCoroutine(PlayAllSoundsCoroutine);
            PlayAllSoundsCoroutine = null;
        }
        TurnOffLightedText();
    }

}
