/*
 * Runs a flashcard presentation made of a clickable rich-text word list, a three-card carousel
 * (previous, main, next) and the main card's sound clips. Start builds the carousel's bezier paths
 * from waypoint transforms, then builds the list with one link per card, whose ID is its list
 * index plus one. A polling coroutine marks the word under the cursor in blue and stores its link
 * index in SelectedWordID, which WordClicked uses to jump to that card; the current card is marked
 * in green. RotateCards tweens the cards one step, swaps which transform and image fill each role,
 * and shifts CompleteFlashCardListIndex, which the title, highlight and audio refresh then read.
 * The audio coroutines share one audioSource and keep their handles in fields, so any new action
 * can stop the ones running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using Toggle = UnityEngine.UI.Toggle;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class FlashcardsPresentationManager : MonoBehaviour
{
    /// <summary>
    /// Cards in list order; the card at position u has the link ID u + 1 in blockText.
    /// </summary>
    public Flashcard[] FlashCardList;
    /// <summary>
    /// Card whose sprite, name and sounds are shown; UpdateAudio reads its soundbytes and
    /// soundbyteTexts from here.
    /// </summary>
    public Flashcard selectedFlashCard;
    /// <summary>
    /// Word list whose markup string is edited in place to add link, green (current card) and blue
    /// (hover) tags, so every IndexOf in this class searches the current markup.
    /// </summary>
    public TMP_Text blockText;
    public TMP_Text DisplayedWord;
    public RectTransform nameBoxRect;
    public int LastGoodID = -1;
    /// <summary>
    /// Index into blockText.textInfo.linkInfo of the link under the cursor, or -1 when the cursor
    /// is over none; HighlightWords_coroutine sets it and WordClicked consumes it.
    /// </summary>
    public int SelectedWordID = 0;
    /// <summary>
    /// Scratch positions in blockText.text where a color tag goes; each is recomputed right before
    /// its insert.
    /// </summary>
    public int startingIndex;
    public int endingIndex;
    /// <summary>
    /// 0-based index into FlashCardList of the card in the main slot; RotateCards moves it by one
    /// per step.
    /// </summary>
    public int CompleteFlashCardListIndex = 0;
    /// <summary>
    /// Kept so CursorExitedWordList can stop the same coroutine that CursorEnteredWordList started.
    /// </summary>
    IEnumerator HighlightWordsCoroutine;
    public bool isCursorHand = false;
    public Texture2D handCursor;
    public Vector2 hotSpot = new Vector2(0, 0);
    public bool clickedAtLeastOnce = false;
    public AudioSource audioSource;


    public const float SizeOfWordSearchComponent = 5189.44f;

    #region CardStuff
    /// <summary>
    /// These Image and Transform pairs are roles, not fixed objects: RotateCards swaps the
    /// references, so the same three cards cycle through the previous, main and next slots.
    /// </summary>
    public Image mainFlashcardImage;
    public Image previousFlashcardImage;
    public Image nextFlashcardImage;
    public Transform mainFlashcard;
    public Transform previousFlashcard;
    public Transform nextFlashcard;
    #endregion

    #region waypointStuff
    /// <summary>
    /// Four waypoints are expected on each side, because CalculateWaypoints writes into four-slot
    /// arrays and mirrors index i to 3 - i.
    /// </summary>
    public List<Transform> rightPoints = new List<Transform>();
    public Vector3[] rightPositions = new Vector3[4];
    /// <summary>
    /// Built by CalculateWaypoints: RtoC and CtoL follow the waypoints in list order, while CtoR
    /// and LtoC follow them reversed.
    /// </summary>
    LTBezierPath LtoC;
    LTBezierPath CtoR;
    LTBezierPath RtoC;
    LTBezierPath CtoL;

    public List<Transform> leftPoints = new List<Transform>();
    public Vector3[] leftPositions = new Vector3[4];
    #endregion waypointStuff

    #region AudioStuff
    public Transform soundButtonsContainer;
    /// <summary>
    /// Sibling index of the sound button whose caption is lit blue, or -1; TurnOffLightedText
    /// resets only this one.
    /// </summary>
    int indexOfHighlightedText = -1;
    /// <summary>
    /// Handles kept so a later button press, word click or card change can stop these coroutines;
    /// each coroutine clears its own field when it finishes normally.
    /// </summary>
    IEnumerator LightUpTheTextCoroutine;
    IEnumerator PlayAllSoundsCoroutine;
    /// <summary>
    /// Pause of 2.5 seconds that PlayAllSounds_coroutine inserts between clips.
    /// </summary>
    WaitForSeconds oneSec = new WaitForSeconds(2.5f);
    public TMP_Text playAllText;
    #endregion
    /// <summary>
    /// Waypoints come first so the bezier paths exist before any card can rotate; SetUpList then
    /// builds the word list and shows the first card.
    /// </summary>
    public void Start()
    {
        CalculateWaypoints();
        SetUpList();
    }

    /// <summary>
    /// Unity callback on a layout size change; the waypoints' world positions move with the layout,
    /// so the paths are rebuilt from them.
    /// </summary>
    void OnRectTransformDimensionsChange()
    {
        CalculateWaypoints();
    }

    public void CalculateWaypoints()
    {
        for (int i = 0; i < rightPoints.Count; i++)
        {
            rightPositions[i] = rightPoints[i].position;
        }

        // Path built from the right-side waypoints in list order.
        RtoC = new LTBezierPath(rightPositions);

        // Reverses the same four points: i = 3 goes to slot 0 and i = 0 goes to slot 3, so CtoR
        // runs the RtoC path backwards.
        for (int i = rightPoints.Count - 1; i >= 0; i--)
        {
            rightPositions[3 - i] = rightPoints[i].position;
        }

        CtoR = new LTBezierPath(rightPositions);


        // Same pattern for the left side: CtoL uses the left waypoints in list order.
        for (int i = 0; i < leftPoints.Count; i++)
        {
            leftPositions[i] = leftPoints[i].position;
        }

        CtoL = new LTBezierPath(leftPositions);

        // A path is built on every pass; the one kept is from the last pass (i = 0), when all four
        // slots hold the reversed points.
        for (int i = leftPoints.Count - 1; i >= 0; i--)
        {
            leftPositions[3 - i] = leftPoints[i].position;
            LtoC = new LTBezierPath(leftPositions);
        }
    }

    /// <summary>
    /// Appends one line per card: card 0 with sprite name Apple becomes
    /// &lt;link=1&gt;Apple&lt;/link&gt; plus a newline. IDs start at 1, so WordClicked subtracts 1
    /// and HighlightSelection adds 1 to convert between IDs and list indices.
    /// </summary>
    public void SetUpList()
    {
        for (int u = 0; u < FlashCardList.Length; u++)
        {
            blockText.text += "<link=" + (u + 1).ToString() + ">" + FlashCardList[u].sprite.name + "</link>" + System.Environment.NewLine;

        }
        SetUpTheFirstWordAsClicked();
    }

    /// <summary>
    /// Shows the card at CompleteFlashCardListIndex, then wraps link 1 in green: the open tag goes
    /// just before &lt;link=1&gt;, and the close tag goes at the first &lt;/link&gt; found after
    /// it, so it lands just inside the link's end.
    /// </summary>
    void SetUpTheFirstWordAsClicked()
    {
        DisplayTheSelectedFlashcard(CompleteFlashCardListIndex);
        startingIndex = blockText.text.IndexOf("<link=" + 1.ToString() + ">");
        blockText.text = blockText.text.Insert(startingIndex, "<color=#009900>");
        endingIndex = blockText.text.IndexOf("</link>", startingIndex);
        // The green close tag is written as </color=#009900> rather than </color>, so the hover
        // code's Replace of </color> never removes it, and the green marking can be stripped on
        // its own.
        blockText.text = blockText.text.Insert(endingIndex, "</color=#009900>");
    }
    
    /// <summary>
    /// Acts only when the hover coroutine has a link under the cursor; a click while SelectedWordID
    /// is -1 does nothing.
    /// </summary>
    public void WordClicked()
    {
        if (SelectedWordID != -1)
        {
            //stop audio and coroutine
            if (PlayAllSoundsCoroutine != null)
            {
                StopCoroutine(PlayAllSoundsCoroutine);
                PlayAllSoundsCoroutine = null;

                // Stopping play-all does not stop the per-clip highlight it started, so that
                // handle is checked and stopped separately.
                if (LightUpTheTextCoroutine != null)
                {
                    StopCoroutine(LightUpTheTextCoroutine);
                    LightUpTheTextCoroutine = null;
                }

                TurnOffLightedText();
                audioSource.Stop();
                playAllText.color = Color.black;
            }
            else if (LightUpTheTextCoroutine != null)
            {
                StopCoroutine(LightUpTheTextCoroutine);
                if(LightUpTheTextCoroutine!=null) { StopCoroutine(LightUpTheTextCoroutine); }
                StopCoroutine(LightUpTheTextCoroutine);

                TurnOffLightedText();
                audioSource.Stop();
                playAllText.color = Color.black;
            }

            //change show the displayed flashcard
            LastGoodID = SelectedWordID;
            // The link ID is the list index plus one, so ID 4 selects FlashCardList[3].
            TMP_LinkInfo linkInfo = blockText.textInfo.linkInfo[SelectedWordID];
            string StringLinkIndex = linkInfo.GetLinkID();
            CompleteFlashCardListIndex = int.Parse(StringLinkIndex) - 1;
            DisplayTheSelectedFlashcard(CompleteFlashCardListIndex);

            //change the selected text
            blockText.text = blockText.text.Replace("<color=#009900>", string.Empty);
            blockText.text = blockText.text.Replace("</color=#009900>", string.Empty);
            // The old green marking is removed before the clicked link is wrapped, so only one
            // word is green at a time.
            startingIndex = blockText.text.IndexOf("<link=" + StringLinkIndex + ">");
            blockText.text = blockText.text.Insert(startingIndex, "<color=#009900>");
            endingIndex = blockText.text.IndexOf("</link>", startingIndex);
            blockText.text = blockText.text.Insert(endingIndex, "</color=#009900>");
        }
    }

    /// <summary>
    /// Called from RotateCards while stepping back, before CompleteFlashCardListIndex is
    /// decremented, so the card two places back becomes the new previous card: index 5 gives card
    /// 3. It writes to nextFlashcard because that object takes the previous slot when the roles
    /// swap. For index 0 or 1 there is no such card, so it returns null and hides the image's
    /// parent.
    /// </summary>
    public Sprite ReturnThePreviousFlashcardSprite(int index)
    {
        int tempIndex = -1;
        if (index >= 2) { tempIndex = index - 2; 
        }


        if (tempIndex != -1)
        {
            if(!mainFlashcard.gameObject.activeInHierarchy)
            {
                mainFlashcard.gameObject.SetActive(true);
            }

            if (!nextFlashcard.gameObject.activeInHierarchy)
            {
                nextFlashcard.gameObject.SetActive(true);
            }

            nextFlashcard.GetChild(2).GetComponent<TMP_Text>().text = FlashCardList[tempIndex].Id.ToString();
            return FlashCardList[tempIndex].sprite;
        }
        else
        {
            nextFlashcardImage.transform.parent.gameObject.SetActive(false);
            return null;
        }
    }

    /// <summary>
    /// Mirror for stepping forward, also run before the index changes. With 10 cards, index 7 gives
    /// card 9, while index 8 or above gives null and hides previousFlashcard, the object that takes
    /// the next slot after the swap.
    /// </summary>
    public Sprite ReturnTheNextFlashcardSprite(int index)
    {
        int tempIndex = -1;
        
        
        #region - 2
        if (index < (FlashCardList.Length) - 2) { tempIndex = (index + 2); }
        #endregion

        if (tempIndex != -1)
        {
            if (!previousFlashcard.gameObject.activeInHierarchy)
            {
                previousFlashcard.gameObject.SetActive(true);
            }

            previousFlashcard.GetChild(2).GetComponent<TMP_Text>().text = FlashCardList[tempIndex].Id.ToString();
            return FlashCardList[tempIndex].sprite;
        }
        else
        {
            previousFlashcard.gameObject.SetActive(false);
            return null;
        }
    }

    /// <summary>
    /// Fills all three slots at once without animation. A neighbour index stays -1 at either end of
    /// the list: with 3 cards, index 2 leaves next at -1 and hides that card. Child 2 of each card
    /// holds its Id label.
    /// </summary>
    public void DisplayTheSelectedFlashcard(int index)
    {
        int selectedCardIndex = -1;
        int previousCardIndex = -1;
        int nextCardIndex = -1;


        selectedCardIndex = index;

		#region - 2
		if (index < (FlashCardList.Length - 1)) { nextCardIndex = (index + 1); }
		#endregion

		if (index != 0)
        {
            previousCardIndex = index - 1;
        }

        selectedFlashCard = FlashCardList[selectedCardIndex];
        mainFlashcardImage.sprite = selectedFlashCard.sprite;
        mainFlashcard.GetChild(2).GetComponent<TMP_Text>().text = selectedFlashCard.Id.ToString();
        DisplayedWord.text = selectedFlashCard.sprite.name;
        StartCoroutine(ResizeNameLabel_coroutine());
        UpdateAudio();
        HighlightSelection(0);

        if (previousCardIndex != -1)
        {
            previousFlashcardImage.sprite = FlashCardList[previousCardIndex].sprite;
            previousFlashcard.GetChild(2).GetComponent<TMP_Text>().text = FlashCardList[previousCardIndex].Id.ToString();

            if (!previousFlashcard.gameObject.activeInHierarchy)
            {
                previousFlashcard.gameObject.SetActive(true);
            }
        }
        else
        {
            previousFlashcard.gameObject.SetActive(false);
        }

        if (nextCardIndex != -1)
        {
            nextFlashcardImage.sprite = FlashCardList[nextCardIndex].sprite;
            nextFlashcard.GetChild(2).GetComponent<TMP_Text>().text = FlashCardList[nextCardIndex].Id.ToString();
            if (!nextFlashcard.gameObject.activeInHierarchy)
            {
                nextFlashcard.gameObject.SetActive(true);
            }
        }
        else
        {
            nextFlashcard.gameObject.SetActive(false);
        }  
    }

    /// <summary>
    /// Waits one frame after ForceMeshUpdate so the label's rect width reflects the new word before
    /// it is measured. It cancels any running resize tween on the box so two quick changes don't
    /// animate against each other, then eases the box to the text width plus 60 over 1 second.
    /// </summary>
    IEnumerator ResizeNameLabel_coroutine()
    {
        DisplayedWord.ForceMeshUpdate();
        yield return null;
        LeanTween.cancel(nameBoxRect.gameObject);//<-cancel the width resizing animation

        LeanTween.value(nameBoxRect.gameObject, nameBoxRect.rect.width, DisplayedWord.GetComponent<RectTransform>().rect.width + 60f, 1f).setOnUpdate(ResizeNameBoxWidth).setEaseOutElastic();
    }

    /// <summary>
    /// Tween callback: only the width animates, and the height stays at 130.
    /// </summary>
    void ResizeNameBoxWidth(float val)
    {
        nameBoxRect.sizeDelta = new Vector2(val, 130f);
    }


    /// <summary>
    /// Stores the handle that CursorExitedWordList needs, so exit relies on enter having run first.
    /// </summary>
    public void CursorEnteredWordList()
    {
        HighlightWordsCoroutine = HighlightWords_coroutine();
        StartCoroutine(HighlightWordsCoroutine);

    }

    /// <summary>
    /// Removes only the blue hover tags; the green tags use a different close string and survive.
    /// </summary>
    public void CursorExitedWordList()
    {
        StopCoroutine(HighlightWordsCoroutine);
        CursorControllerStatic.CursorToDefault();
        isCursorHand = false;
        blockText.text = blockText.text.Replace("<color=blue>", string.Empty);
        blockText.text = blockText.text.Replace("</color>", string.Empty);
    }

    /// <summary>
    /// Polls every 0.1 seconds rather than every frame. FindIntersectingLink is given a null
    /// camera, the form used for a screen-space overlay canvas.
    /// </summary>
    IEnumerator HighlightWords_coroutine()
    {
        WaitForSeconds tenthOfASecond = new WaitForSeconds(0.1f);
        while (true)
        {
            int wordIndex = TMP_TextUtilities.FindIntersectingLink(blockText, Input.mousePosition, null);

            //This is not completely dump proof....
            if (wordIndex == -1)
            {
                // When the cursor misses, this probes up to 50 points, stepping 2 pixels left each
                // time (up to 100 pixels), so a cursor to the right of a short word on its line
                // still finds it: a cursor 30 pixels past the end is found at u = 14.
                for (int u = 0; u < 50; u++)
                {
                    wordIndex = TMP_TextUtilities.FindIntersectingLink(blockText, Input.mousePosition + Vector3.left * 2f * (u + 1), null);

                    if (wordIndex != -1) { break; }
                }
            }
            if (wordIndex != -1)
            {

                // Markup is rewritten only when the hovered link changes, so resting on the same
                // word causes no string edits.
                if (wordIndex != SelectedWordID)
                {
                    // On the first hit the cursor changes and no blue tags exist yet; on later
                    // hits the previous blue marking is removed first.
                    if (!isCursorHand)
                    {
                        CursorControllerStatic.CursorToFinger();
                        isCursorHand = true;
                    }
                    else
                    {
                        blockText.text = blockText.text.Replace("<color=blue>", string.Empty);
                        blockText.text = blockText.text.Replace("</color>", string.Empty);
                    }

                    SelectedWordID = wordIndex;
                    TMP_LinkInfo linkInfo = blockText.textInfo.linkInfo[SelectedWordID];
                    string StringLinkIndex = linkInfo.GetLinkID();
                    startingIndex = blockText.text.IndexOf("<link=" + StringLinkIndex + ">");
                    // The blue open tag goes before <link= and the plain </color> goes just before
                    // </link>, matching the Replace calls that remove them.
                    blockText.text = blockText.text.Insert(startingIndex, "<color=blue>");
                    endingIndex = blockText.text.IndexOf("</link>", startingIndex);
                    blockText.text = blockText.text.Insert(endingIndex, "</color>");
                }

            }
            else if (SelectedWordID != -1)
            {
                // Leaving all links resets the cursor, clears the blue tags and sets
                // SelectedWordID to -1, so WordClicked ignores a click there.
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                isCursorHand = false;
                blockText.text = blockText.text.Replace("<color=blue>", string.Empty);
                blockText.text = blockText.text.Replace("</color>", string.Empty);
                SelectedWordID = -1;
            }

            yield return tenthOfASecond;

        }
    }

    /// <summary>
    /// Rotates only if the neighbour on that side is active, which DisplayTheSelectedFlashcard
    /// turns off at the ends of the list; otherwise it sets the main card's raycastTarget back on
    /// so that card can take input.
    /// </summary>
    public void MainCardScrolled(FlashCardStatus flashCardStatus)
    {
        if (flashCardStatus == FlashCardStatus.next)
        {

            if (nextFlashcard.gameObject.activeInHierarchy)
            {
                StartCoroutine(RotateCards(flashCardStatus));
            }
            else
            {
                mainFlashcard.GetComponent<Image>().raycastTarget = true;
            }
        }


        if (flashCardStatus == FlashCardStatus.previous)
        {
            if (previousFlashcard.gameObject.activeInHierarchy)
            {
                this.StartCoroutine(RotateCards(flashCardStatus));
            }
            else
            {
                mainFlashcard.GetComponent<Image>().raycastTarget = true;
            }

        }
    }

    /// <summary>
    /// Unlike MainCardScrolled, this starts the rotation without checking whether the neighbour is
    /// active.
    /// </summary>
    public void CardPressed(FlashCardStatus flashCardStatus)
    {
        this.StartCoroutine(RotateCards(flashCardStatus));
    }

    /// <summary>
    /// Raycasts on all three images stay off for the whole animation, so no press can start a
    /// second rotation on top of this one.
    /// </summary>
    IEnumerator RotateCards(FlashCardStatus _flashCardStatus)
    {
        #region Deactivate_raycast
        nextFlashcardImage.raycastTarget = false;
        mainFlashcardImage.raycastTarget = false;
        previousFlashcardImage.raycastTarget = false;
        #endregion

        #region switch
        switch (_flashCardStatus)
        {
            case FlashCardStatus.previous:
                // Moved to sibling index 2; in Unity UI later siblings draw over earlier ones, so
                // the incoming card draws above the others while it travels.
                previousFlashcard.SetSiblingIndex(2);

                // Inside this case every ternary takes its previous branch. The next card jumps
                // straight to the previous slot's position, the main card follows CtoR while
                // shrinking to 0.4, and the previous card follows LtoC to the centre at full
                // scale.
                LeanTween.move(_flashCardStatus == FlashCardStatus.previous ? nextFlashcardImage.transform.parent.gameObject : previousFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.position : nextFlashcardImage.transform.parent.position, 1f);
                LeanTween.move(mainFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? CtoR : CtoL, 1f).setEaseOutQuad();
                LeanTween.scale(mainFlashcardImage.transform.parent.gameObject, Vector3.one * 0.4f, 1f);

                LeanTween.move(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.gameObject : nextFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? LtoC : RtoC, 1f).setEaseOutQuad();


                LeanTween.scale(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.gameObject : nextFlashcardImage.transform.parent.gameObject, Vector3.one, 1f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.GetComponent<RectTransform>() : nextFlashcardImage.GetComponent<RectTransform>(), 1f, 0.3f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.GetComponent<RectTransform>() : nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1f, 0.3f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.GetComponent<RectTransform>() : nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1f, 0.3f);

                // Drives the incoming card's UIEffect factor from 1 to 0 over 0.3 seconds.
                LeanTween.value(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.gameObject : nextFlashcardImage.gameObject, 1f, 0f, 0.3f).setOnUpdate((float val) =>
                {
                    if (_flashCardStatus == FlashCardStatus.previous)
                    {
                        previousFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;

                    }
                    else
                    {
                        nextFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    }

                });//This 0.3f causes problems when changed...
                yield return new WaitForSeconds(0.2f);
                // After 0.2 seconds, the card travelling to the previous slot gets its new sprite
                // from ReturnThePreviousFlashcardSprite.
                nextFlashcardImage.sprite = ReturnThePreviousFlashcardSprite(CompleteFlashCardListIndex);
                yield return new WaitForSeconds(0.4f);

                #region coordinate_change
                // The outgoing main card fades toward partial alpha while its UIEffect factor
                // rises from 0 to 1.
                LeanTween.alpha(mainFlashcardImage.GetComponent<RectTransform>(), 0.36f, 0.3f);
                LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.6f, 0.3f);
                LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.4f, 0.3f);
                LeanTween.value(mainFlashcardImage.gameObject, 0f, 1f, 0.3f).setOnUpdate((float val) =>
                {
                    mainFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;

                });
                #endregion
                #region object_change
                // The waits add up to 0.2 + 0.4 + 0.41 = 1.01 seconds, so the role swap happens
                // just after the 1 second move and scale tweens finish.
                yield return new WaitForSeconds(0.41f);
                // Rotates the role references: the old previous becomes main, the old next (now on
                // the left) becomes previous, and the old main becomes next. The button statuses
                // are updated to match, so later presses report the right slot.
                Transform tempTransform = mainFlashcard;
                mainFlashcard = previousFlashcard;
                previousFlashcard = nextFlashcard;
                nextFlashcard = tempTransform;

                Image tempImage = mainFlashcardImage;
                mainFlashcardImage = previousFlashcardImage;
                previousFlashcardImage = nextFlashcardImage;
                nextFlashcardImage = tempImage;

                previousFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.previous;
                nextFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.next;
                mainFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.main;

                // Runs after the swap so the refresh reads the card now in the main slot.
                CompleteFlashCardListIndex -= 1;
                UpdateAudio_Title_selection();
                #endregion
                break;
            case FlashCardStatus.next:
                // Mirror of the previous case: the previous card jumps to the next slot's
                // position, main follows CtoL, and next follows RtoC to the centre.
                nextFlashcard.SetSiblingIndex(2);

                LeanTween.move(_flashCardStatus == FlashCardStatus.previous ? nextFlashcardImage.transform.parent.gameObject : previousFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.position : nextFlashcardImage.transform.parent.position , 1f);
                LeanTween.move(mainFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? CtoR : CtoL, 1f).setEaseOutQuad();
                LeanTween.scale(mainFlashcardImage.transform.parent.gameObject, Vector3.one * 0.4f, 1f);

                LeanTween.move(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.gameObject : nextFlashcardImage.transform.parent.gameObject, _flashCardStatus == FlashCardStatus.previous ? LtoC : RtoC, 1f).setEaseOutQuad();


                LeanTween.scale(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.gameObject : nextFlashcardImage.transform.parent.gameObject, Vector3.one, 1f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.GetComponent<RectTransform>() : nextFlashcardImage.GetComponent<RectTransform>(), 1f, 0.3f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.GetComponent<RectTransform>() : nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1f, 0.3f);
                LeanTween.alpha(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.transform.parent.GetComponent<RectTransform>() : nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1f, 0.3f);

                LeanTween.value(_flashCardStatus == FlashCardStatus.previous ? previousFlashcardImage.gameObject : nextFlashcardImage.gameObject, 1f, 0f, 0.3f).setOnUpdate((float val) =>
                {
                    if (_flashCardStatus == FlashCardStatus.previous)
                    {
                        previousFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;

                    }
                    else
                    {
                        nextFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    }

                });
                yield return new WaitForSeconds(0.2f);
                // The card heading to the next slot gets the card two places ahead.
                previousFlashcardImage.sprite = ReturnTheNextFlashcardSprite(CompleteFlashCardListIndex);
                yield return new WaitForSeconds(0.4f);
                LeanTween.alpha(mainFlashcardImage.GetComponent<RectTransform>(), 0.36f, 0.3f);
                LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.6f, 0.3f);
                LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.4f, 0.3f);
                LeanTween.value(mainFlashcardImage.gameObject, 0f, 1f, 0.3f).setOnUpdate((float val) =>
                {
                    mainFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;

                });
                yield return new WaitForSeconds(0.41f);
                #region object_change
                // The old next becomes main, the old main becomes previous, and the old previous
                // (now on the right) becomes next.
                Transform tempTransform2 = previousFlashcard;
                previousFlashcard = mainFlashcard;
                mainFlashcard = nextFlashcard;
                nextFlashcard = tempTransform2;

                Image tempImage2 = previousFlashcardImage;
                previousFlashcardImage = mainFlashcardImage;
                mainFlashcardImage = nextFlashcardImage;
                nextFlashcardImage = tempImage2;

                previousFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.previous;
                nextFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.next;
                mainFlashcard.GetComponent<FlashCardPresentationButton>().flashCardStatus = FlashCardStatus.main;

                CompleteFlashCardListIndex += 1;
                UpdateAudio_Title_selection();
                #endregion
                break;
            default:
                break;
        }
        #endregion

        #region Activate_raycast
        // Re-enabled through the swapped references, which still cover the same three images.
        nextFlashcardImage.raycastTarget = true;
        mainFlashcardImage.raycastTarget = true;
        previousFlashcardImage.raycastTarget = true;
        #endregion

        yield return null;

    }

    /// <summary>
    /// Stops all audio first so no clip of the old card keeps playing, then refreshes the sounds,
    /// the title and the green marking; HighlightSelection adds 1 to get the link ID.
    /// </summary>
    void UpdateAudio_Title_selection()
    {
        StopAllSounds();
        selectedFlashCard = FlashCardList[CompleteFlashCardListIndex];
        UpdateAudio();
        DisplayedWord.text = selectedFlashCard.sprite.name;
        StartCoroutine(ResizeNameLabel_coroutine());
        HighlightSelection(CompleteFlashCardListIndex);
    }

    /// <summary>
    /// Button u plays soundbytes[u], so the container needs at least as many children as the card
    /// has clips, plus children 5 and 6, which are shown only when the card has two or more clips.
    /// </summary>
    void UpdateAudio()
    {
        //Turn off all audio buttons
        for (int u = 0; u < soundButtonsContainer.childCount; u++)
        {
            soundButtonsContainer.GetChild(u).gameObject.SetActive(false);
        }

        for (int u = 0; u < selectedFlashCard.soundbytes.Count; u++)
        {
            soundButtonsContainer.GetChild(u).gameObject.SetActive(true);
            soundButtonsContainer.GetChild(u).GetChild(0).GetComponent<TMP_Text>().text = selectedFlashCard.soundbyteTexts[u];
        }

        if (selectedFlashCard.soundbytes.Count > 1) { soundButtonsContainer.GetChild(5).gameObject.SetActive(true); soundButtonsContainer.GetChild(6).gameObject.SetActive(true); }


    }

    /// <summary>
    /// Takes a 0-based list index, so 3 becomes &lt;link=4&gt;. The old green tags are stripped
    /// first, so only the new link is green afterwards.
    /// </summary>
    void HighlightSelection(int TheWordsUniqueID)
    {
        blockText.text = blockText.text.Replace("<color=#009900>", string.Empty);
        blockText.text = blockText.text.Replace("</color=#009900>", string.Empty);
        startingIndex = blockText.text.IndexOf("<link=" + (TheWordsUniqueID + 1).ToString() + ">");
        blockText.text = blockText.text.Insert(startingIndex, "<color=#009900>");
        endingIndex = blockText.text.IndexOf("</link>", startingIndex);
        blockText.text = blockText.text.Insert(endingIndex, "</color=#009900>");
    }

    /// <summary>
    /// The button's sibling index is also the clip index. Pressing the button of the clip already
    /// playing stops it; any other button switches to its own clip.
    /// </summary>
    public void AudioButtonPressed(Transform audioButtonTransform)
    {
        int pressedAudioButtonIndex = audioButtonTransform.GetSiblingIndex();

        //Stop all sounds
        if (PlayAllSoundsCoroutine != null)
        {
            // Play-all is stopped first; its current clip may still be playing and is then handled
            // by the checks below.
            StopCoroutine(PlayAllSoundsCoroutine);
            playAllText.color = Color.black;
            PlayAllSoundsCoroutine = null;
        }

        //if this is the sound playing
        if (audioSource.isPlaying)
        {

            if (audioSource.clip == selectedFlashCard.soundbytes[pressedAudioButtonIndex])
            {
                StopCoroutine(LightUpTheTextCoroutine);
                TurnOffLightedText();
                audioSource.Stop();
                return;
            }
            else
            {
                TurnOffLightedText();
                LightUpTheTextCoroutine = LightUpTheText_coroutine(pressedAudioButtonIndex);
                StartCoroutine(LightUpTheTextCoroutine);
                audioSource.clip = selectedFlashCard.soundbytes[pressedAudioButtonIndex];
                audioSource.Play();
                return;
            }
        }

        // The highlight coroutine starts before Play is called. It runs to its first wait at once,
        // which is why it first waits for playback to begin.
        LightUpTheTextCoroutine = LightUpTheText_coroutine(pressedAudioButtonIndex);
        StartCoroutine(LightUpTheTextCoroutine);
        audioSource.clip = selectedFlashCard.soundbytes[pressedAudioButtonIndex];
        audioSource.Play();
    }

    /// <summary>
    /// Lights the caption blue, waits for playback to start and then to end, and restores the
    /// caption; it clears its own handle so other code sees no highlight running.
    /// </summary>
    public IEnumerator LightUpTheText_coroutine(int index)
    {
        indexOfHighlightedText = index;
        TMP_Text tempText = soundButtonsContainer.GetChild(index).GetChild(0).GetComponent<TMP_Text>();

        tempText.color = Color.blue;

        while (!audioSource.isPlaying)
        {
            yield return null;
        }

        while (audioSource.isPlaying)
        {
            yield return null;
        }

        tempText.color = Color.black;
        indexOfHighlightedText = -1;
        LightUpTheTextCoroutine = null;

    }

    /// <summary>
    /// Resets the lit caption if there is one; a second call does nothing, since the index is -1
    /// after the first.
    /// </summary>
    void TurnOffLightedText()
    {
        if (indexOfHighlightedText != -1)
        {
            soundButtonsContainer.GetChild(indexOfHighlightedText).GetChild(0).GetComponent<TMP_Text>().color = Color.black;
            indexOfHighlightedText = -1;
        }

    }

    /// <summary>
    /// Works as a toggle: a running play-all is stopped; a single clip in progress is stopped and
    /// play-all starts from clip 0; otherwise play-all starts. When play-all is stopped, its
    /// current highlight coroutine sees playback end on its next frame and restores the caption
    /// itself.
    /// </summary>
    public void PlayAllSounds()
    {
        if (PlayAllSoundsCoroutine != null || LightUpTheTextCoroutine != null)
        {
            if (PlayAllSoundsCoroutine != null)
            {
                StopCoroutine(PlayAllSoundsCoroutine);
                PlayAllSoundsCoroutine = null;
                audioSource.Stop();
                playAllText.color = Color.black;
            }
            else
            {
                StopCoroutine(LightUpTheTextCoroutine);
                LightUpTheTextCoroutine = null;
                TurnOffLightedText();
                audioSource.Stop();
                PlayAllSoundsCoroutine = PlayAllSounds_coroutine();
                StartCoroutine(PlayAllSoundsCoroutine);

            }
        }
        else
        {
            PlayAllSoundsCoroutine = PlayAllSounds_coroutine();
            StartCoroutine(PlayAllSoundsCoroutine);
        }
    }

    /// <summary>
    /// For each clip it starts the highlight, plays the clip, then polls until it ends; yielding a
    /// plain value such as 4 waits one frame in Unity. A 2.5 second pause follows every clip but
    /// the last, so 3 clips add 5 seconds of gaps.
    /// </summary>
    public IEnumerator PlayAllSounds_coroutine()
    {
        playAllText.color = Color.blue;
        for (int u = 0; u < selectedFlashCard.soundbytes.Count; u++)
        {
            LightUpTheTextCoroutine = LightUpTheText_coroutine(u);
            StartCoroutine(LightUpTheTextCoroutine);


            audioSource.clip = selectedFlashCard.soundbytes[u];
            audioSource.Play();

            while (audioSource.isPlaying) { yield return 4; }


            TurnOffLightedText();

            if (u != (selectedFlashCard.soundbytes.Count - 1))
            {
                yield return oneSec;
            }
        }
        //stop play all text from blinking
        playAllText.color = Color.black;
        PlayAllSoundsCoroutine = null;
    }

    /// <summary>
    /// Stops play-all, the highlight and the audio, and resets the captions; every handle is
    /// null-checked, so this can run when nothing is playing.
    /// </summary>
    public void StopAllSounds()
    {
        if (PlayAllSoundsCoroutine != null) { StopCoroutine(PlayAllSoundsCoroutine); }
        PlayAllSoundsCoroutine = null;
        if (LightUpTheTextCoroutine != null) { StopCoroutine(LightUpTheTextCoroutine); }
        LightUpTheTextCoroutine = null;
        TurnOffLightedText();
        audioSource.Stop();
        playAllText.color = Color.black;

    }
}
