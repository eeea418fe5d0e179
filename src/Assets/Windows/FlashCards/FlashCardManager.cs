/*
 * Runs a flashcard browser. It builds clickable word lists in two TextMeshPro blocks, either from
 * every card or filtered by lesson, category or first letter. It shows the selected card and its
 * neighbours on three card objects and plays the card's audio clips while lighting up their
 * buttons. Lesson and category tables are parsed from text assets in Start, and cards that are not
 * prestored are loaded into FlashCardList through Addressables when first needed.
 * CompleteFlashCardListIndex holds the position in the current list and is shared by list clicks,
 * card rotation, highlighting and scrolling. Each rotation moves the cards along Bezier paths and
 * then swaps the three card references, so the main, previous and next roles pass between objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using LTRectExt;
using UnityEngine.ResourceManagement.AsyncOperations;

public class FlashCardManager : MonoBehaviour
{

    [SerializeField]
    public AssetReference[] referenceList;

    /// <summary>
    /// Two text blocks that hold the word list, up to 100 entries each. Entry i (0-based) goes into
    /// block i / 100, so lists longer than 200 entries would index past this array.
    /// </summary>
    public GameObject[] FlashCardBlocks = new GameObject[2];
    /// <summary>
    /// Display names kept parallel to FlashCardList: namesList[k] is the label for
    /// FlashCardList[k], and LetterSelected filters on its first character.
    /// </summary>
    public string[] namesList;
    /// <summary>
    /// Set by WordClicked to the link index of the clicked word.
    /// </summary>
    public int LastGoodID = -1;
#region Search related operations

    /// <summary>
    /// Decides how a list position maps to a FlashCardList index: directly in "all" mode, or
    /// through the lesson table, the category table or LetterList.
    /// </summary>
    FlashcardSearchMode searchMode;
    /// <summary>
    /// Row of FlashCardsPerLesson in use. It is taken from the sibling index of the pressed search
    /// button.
    /// </summary>
    int lessonIndex = -1;
    int letterIndex = -1;
    int categoryIndex = -1;

    const int numberOfPrestoredValues = 26; // represents how many flashcard are prestored in Flashcard manager's FlashcardList. Since index is numbered from 0. The actual number is 27.

    /// <summary>
    /// Acts only when a different search button is pressed, so pressing the current one again does
    /// not rebuild the list. It clears the old button, stops any playback, resets the list position
    /// to 0 and calls the list builder that matches the button's mode.
    /// </summary>
    public void SearchSelected(FlashCardSearchSelectionButton flashCardSearchSelectionButton) {

     if (lastSelectedSearchButton != flashCardSearchSelectionButton) {
        ClearOtherSelections();
        TurnOffPlayAll();
        lastSelectedSearchButton = flashCardSearchSelectionButton;
        searchMode = lastSelectedSearchButton.searchMode;
        CompleteFlashCardListIndex = 0;
        switch (searchMode) {
            case FlashcardSearchMode.byLesson:
                LessonSelected();
                break;
            case FlashcardSearchMode.byletter:
                LetterSelected();
                break;
            case FlashcardSearchMode.byCategory:
                CategorySelected();
                break;
            default:
                // All is pressed
                break;
        }
     }

    }
    /// <summary>
    /// Hand-off slot between the neighbour loaders and RotateCards. A loader writes the sprite
    /// here, or leaves it null when there is no neighbour, and RotateCards reads it once the loader
    /// has cleared GetTheTargetImageCoroutine.
    /// </summary>
    private Sprite theTargetFlashcardSprite;


    /// <summary>
    /// Starts the one early Addressables load. Start then builds the tables and paths in the same
    /// startup sequence.
    /// </summary>
    public void Awake() {
        StartCoroutine(FirstLoad());
    }

    /// <summary>
    /// Loads one reference and stores it in FlashCardList. The index pair follows the same offset
    /// rule the lazy loaders use, since 56 minus numberOfPrestoredValues (26) gives 30. The first
    /// yield puts off the completion check until at least the next frame.
    /// </summary>
    public IEnumerator FirstLoad() {
        AsyncOperationHandle handle;
        handle = referenceList[30].LoadAssetAsync<Flashcard>();

        yield return null;

        while (!handle.IsDone) {
            yield return null;
        }

        FlashCardList[56] = (Flashcard)referenceList[30].Asset;
    }

    //loads up all the flashcards used in the program
    public Flashcard[] FlashCardList;
    /// <summary>
    /// Card whose sprite, name and sound clips are shown now. CalculatePaths sets it to
    /// FlashCardList[0] when nothing has been chosen yet.
    /// </summary>
    public Flashcard selectedFlashCard;
    public TMP_Text DisplayedWord;



    /// <summary>
    /// One row per lesson. Each row lists 0-based FlashCardList indexes in display order, parsed
    /// from FlashCardsPerLessonTXT.
    /// </summary>
    int[][] FlashCardsPerLesson;
    public TextAsset FlashCardsPerLessonTXT;

    /// <summary>
    /// One row per category in the same format, parsed from FlashCardsPerCategoryTXT.
    /// </summary>
    int[][] FlashCardsPerCategory;
    public TextAsset FlashCardsPerCategoryTXT;


    /// <summary>
    /// FlashCardList indexes whose names start with the chosen letter, kept in namesList order. It
    /// is rebuilt on every letter selection.
    /// </summary>
    List<int> LetterList;
    /// <summary>
    /// Link index (position in textInfo.linkInfo) of the word under the cursor. It becomes -1 when
    /// the cursor leaves all links.
    /// </summary>
    public int SelectedWordID;
    public int startingIndex;
    public int endingIndex;
    /// <summary>
    /// Position inside the current list, not a FlashCardList index except in "all" mode. Link IDs
    /// in the word list are this value plus 1.
    /// </summary>
    public int CompleteFlashCardListIndex;

    /// <summary>
    /// Tables must be parsed before any lesson or category selection reads them. Paths must exist
    /// before the first rotation.
    /// </summary>
    public void Start() {
        LoadFlashcardsPerCategory();
        CalculatePaths();
    }

    /// <summary>
    /// Parses both table text assets. Each line is a row and each '$'-separated number is a 1-based
    /// card number stored as 0-based. For example, the line "3$7$12" becomes {2, 6, 11}. The lesson
    /// file may have at most 33 lines and the category file at most 16. A blank line, including one
    /// left by a trailing newline, makes int.Parse throw. A trailing '\r' is accepted because
    /// int.Parse allows trailing white space.
    /// </summary>
    void LoadFlashcardsPerCategory() {
        // We know that there are 33 lessons. which means 33 rows of integer.
        FlashCardsPerLesson = new int[33][];
        string[] TextArray = FlashCardsPerLessonTXT.text.Split('\n');

        for (int i = 0; i < TextArray.Length; i++) {
            string[] numbers = TextArray[i].Split('$');
            // the number of elements per array is dynamic hence assignment is done here
            FlashCardsPerLesson[i] = new int[numbers.Length];
            for (int j = 0; j < numbers.Length; j++) {
                // The minus 1 makes the stored values direct FlashCardList indexes, matching how
                // card numbers and indexes are used elsewhere.
                FlashCardsPerLesson[i][j] = int.Parse(numbers[j]) - 1;
            }
        }

        // Same parsing as above, with 16 rows fixed for categories.
        FlashCardsPerCategory = new int[16][];
        TextArray = FlashCardsPerCategoryTXT.text.Split('\n');

        for (int i = 0; i < TextArray.Length; i++) {
            string[] numbers = TextArray[i].Split('$');
            // the number of elements per array is dynamic hence assignment is done here
            FlashCardsPerCategory[i] = new int[numbers.Length];
            for (int j = 0; j < numbers.Length; j++) {
                FlashCardsPerCategory[i][j] = int.Parse(numbers[j]) - 1;
            }
        }
    }

    /// <summary>
    /// Builds four Bezier paths from the two lists of control points: right to centre, and centre
    /// to right from the same points reversed. The left side is built the same way. The reversal
    /// writes to index 3 - i, so it assumes exactly four points per side, matching the length-4
    /// position arrays. This runs again on layout size changes because the points' world positions
    /// move.
    /// </summary>
    private void CalculatePaths() {
        for (int iRight = 0; iRight < rightPoints.Count; iRight++) {
            rightPositions[iRight] = rightPoints[iRight].position;
        }
        RtoC = new LTBezierPath(rightPositions);

        // Walking i from 3 down to 0 and writing to 3 - i reverses the order. Point 3 lands in
        // slot 0, and so on.
        for (int iRight = rightPoints.Count - 1; iRight >= 0; iRight--) {
            rightPositions[3 - iRight] = rightPoints[iRight].position;
        }
        CtoR = new LTBezierPath(rightPositions);


        for (int iLeft = 0; iLeft < leftPoints.Count; iLeft++) {
            leftPositions[iLeft] = leftPoints[iLeft].position;
        }
        CtoL = new LTBezierPath(leftPositions);

        for (int iLeft = leftPoints.Count - 1; iLeft >= 0; iLeft--) {
            leftPositions[3 - iLeft] = leftPoints[iLeft].position;
        }
        LtoC = new LTBezierPath(leftPositions);

        if (selectedFlashCard == null) {
            selectedFlashCard = FlashCardList[0];
        }
    }

    #region Search by Wordlist related Operations


    /// <summary>
    /// Stops "play all" and any single-clip highlight, resets the lit button text, stops the audio
    /// and turns the Play All label black. Used before anything that changes the selected card or
    /// list.
    /// </summary>
    private void TurnOffPlayAll() {
        if (PlayAllSoundsCoroutine != null) {
            StopCoroutine(PlayAllSoundsCoroutine);
            PlayAllSoundsCoroutine = null;

            if (LightUpTheTextCoroutine != null) {
                StopCoroutine(LightUpTheTextCoroutine);
                LightUpTheTextCoroutine = null;
            }
            TurnOffLightedText();
            audioSource.Stop();
            playAllText.color = Color.black;
        }
        else if (LightUpTheTextCoroutine != null) {
            StopCoroutine(LightUpTheTextCoroutine);

            if (LightUpTheTextCoroutine != null) {
                StopCoroutine(LightUpTheTextCoroutine);
            }

            StopCoroutine(LightUpTheTextCoroutine);
            TurnOffLightedText();
            audioSource.Stop();
            playAllText.color = Color.black;
        }
    }

    /// <summary>
    /// Loads the card that will become the new "previous" once a backward rotation finishes. It
    /// runs before RotateCards decrements the position, so that card sits at index - 2. For
    /// example, at position 5 the new main is 4 and the new previous is 3. The label is written to
    /// nextFlashcard because that object takes the previous role in the swap. When there is no such
    /// card, that object is hidden and the sprite stays null.
    /// </summary>
    public IEnumerator GetThePreviousFlashcardSprite(int index) {
        theTargetFlashcardSprite = null;

        int previous = -1;

        switch (searchMode) {

            case FlashcardSearchMode.all:
                // Position 0 or 1 has no card two steps back, so previous stays -1.
                if (index >= 2)
                    previous = index - 2;
                break;

            case FlashcardSearchMode.byLesson:
                if (index >= 2)
                    previous = FlashCardsPerLesson[lessonIndex][index - 2];
                break;

            case FlashcardSearchMode.byCategory:
                if (index >= 2)
                    previous = FlashCardsPerCategory[categoryIndex][index - 2];
                break;

            case FlashcardSearchMode.byletter:
                if (index >= 2)
                    previous = LetterList[index - 2];
                break;

            default:
                // All is pressed
                break;
        }

        if (previous != -1) {

            if (!mainFlashcard.gameObject.activeInHierarchy) {
                mainFlashcard.gameObject.SetActive(true);
            }

            if (!nextFlashcard.gameObject.activeInHierarchy) {
                nextFlashcard.gameObject.SetActive(true);
            }

            // Slots that are null are filled from referenceList at index minus
            // numberOfPrestoredValues. Entries below that offset therefore have to be assigned
            // already, or the computed index would be negative.
            if (FlashCardList[previous] == null) {
                AsyncOperationHandle handleP;
                handleP = referenceList[previous - numberOfPrestoredValues].LoadAssetAsync<Flashcard>();
                while (!handleP.IsDone) {
                    yield return null;
                }
                FlashCardList[previous] = (Flashcard)referenceList[previous - numberOfPrestoredValues].Asset;
            }

            nextFlashcard.GetChild(1).GetComponent<TMP_Text>().text = FlashCardList[previous].Id.ToString();
            theTargetFlashcardSprite = FlashCardList[previous].sprite;
        }
        else {
            nextFlashcardImage.transform.parent.gameObject.SetActive(false);
        }
        // Clearing this field is the completion signal that RotateCards polls.
        GetTheTargetImageCoroutine = null;
    }

    /// <summary>
    /// Mirror of the previous-card loader for a forward rotation. The card two positions ahead
    /// becomes the new "next", and previousFlashcard gets the label because it takes the next role
    /// in the swap. In "all" mode the check index &lt; Length - 2 keeps index + 2 at most Length -
    /// 1.
    /// </summary>
    public IEnumerator GetTheNextFlashcardSprite(int index) {
        theTargetFlashcardSprite = null;

        int next = -1;

        switch (searchMode) {

            case FlashcardSearchMode.all:
                if (index < FlashCardList.Length - 2) {
                    next = index + 2;
                }
                break;

            case FlashcardSearchMode.byLesson:
                if (FlashCardsPerLesson[lessonIndex].Length > index + 2)
                    next = FlashCardsPerLesson[lessonIndex][index + 2];
                break;

            case FlashcardSearchMode.byCategory:
                if (FlashCardsPerCategory[categoryIndex].Length > index + 2)
                    next = FlashCardsPerCategory[categoryIndex][index + 2];
                break;

            case FlashcardSearchMode.byletter:
                if (LetterList.Count > index + 2)
                    next = LetterList[index + 2];
                break;

            default:
                // All is pressed
                break;
        }

        if (next != -1) {
            if (!previousFlashcard.gameObject.activeInHierarchy) {
                previousFlashcard.gameObject.SetActive(true);
            }

            if (FlashCardList[next] == null) {
                AsyncOperationHandle handleN;
                handleN = referenceList[next - numberOfPrestoredValues].LoadAssetAsync<Flashcard>();
                while (!handleN.IsDone) {
                    yield return null;
                }
                FlashCardList[next] = (Flashcard)referenceList[next - numberOfPrestoredValues].Asset;
            }

            previousFlashcard.GetChild(1).GetComponent<TMP_Text>().text = FlashCardList[next].Id.ToString();

            theTargetFlashcardSprite = FlashCardList[next].sprite;
        }
        else {
            // No card two ahead, so the object that would become "next" is hidden.
            previousFlashcard.gameObject.SetActive(false);
        }
        GetTheTargetImageCoroutine = null;
    }

    //shows the selected flashcard at the bottom.
    // also shows the next and previous Flashcards if it's valid to do so.
    public void DisplayTheSelectedFlashcard(int index, bool shouldHighlight = true) {
        // Only one display coroutine runs at a time. A newer request stops the older one so its
        // late loads cannot overwrite the newer card.
        if (DisplayTheSelectedFlashcardCoroutine != null) {
            StopCoroutine(DisplayTheSelectedFlashcardCoroutine);
        }

        DisplayTheSelectedFlashcardCoroutine = DisplayTheSelectedFlashcard_coroutine(index, shouldHighlight);
        StartCoroutine(DisplayTheSelectedFlashcardCoroutine);

    }

    /// <summary>
    /// Maps the list position to FlashCardList indexes for the selected card and both neighbours,
    /// using -1 where a neighbour does not exist. It loads each card on demand, then fills the main
    /// card (sprite, ID label, word title, sound buttons) before the neighbours. A neighbour that
    /// does not exist is hidden. Highlighting always targets list row 0, which matches every caller
    /// that passes true, since those callers pass index 0.
    /// </summary>
    public IEnumerator DisplayTheSelectedFlashcard_coroutine(int index, bool shouldHighlight) {
        int selected = -1;

        int previous = -1;

        int next = -1;

        switch (searchMode) {

            case FlashcardSearchMode.all:
                selected = index;
                if (index < FlashCardList.Length - 1) {
                    next = index + 1;
                }
                if (index != 0) {
                    previous = index - 1;
                }
                break;

            case FlashcardSearchMode.byLesson:
                selected = FlashCardsPerLesson[lessonIndex][index];

                if (FlashCardsPerLesson[lessonIndex].Length > index + 1)
                    next = FlashCardsPerLesson[lessonIndex][index + 1];

                if (index != 0)
                    previous = FlashCardsPerLesson[lessonIndex][index - 1];

                break;

            case FlashcardSearchMode.byCategory:
                selected = FlashCardsPerCategory[categoryIndex][index];

                if (FlashCardsPerCategory[categoryIndex].Length > index + 1)
                    next = FlashCardsPerCategory[categoryIndex][index + 1];

                if (index != 0)
                    previous = FlashCardsPerCategory[categoryIndex][index - 1];

                break;

            case FlashcardSearchMode.byletter:
                selected = LetterList[index];

                if (LetterList.Count > index + 1)
                    next = LetterList[index + 1];

                if (index != 0)
                    previous = LetterList[index - 1];

                break;

            default:
                // All is pressed
                break;
        }

        Debug.Log(index);

        AsyncOperationHandle handle;

        if (FlashCardList[selected] == null) {
            handle = referenceList[selected - numberOfPrestoredValues].LoadAssetAsync<Flashcard>();
            while (!handle.IsDone) {
                yield return null;
            }
            FlashCardList[selected] = (Flashcard)referenceList[selected - numberOfPrestoredValues].Asset;
        }

        selectedFlashCard = FlashCardList[selected];

        mainFlashcardImage.sprite = selectedFlashCard.sprite;
        mainFlashcard.GetChild(1).GetComponent<TMP_Text>().text = FlashCardList[selected].Id.ToString();

        // The word title is the sprite's asset name, not an entry from namesList.
        DisplayedWord.text = selectedFlashCard.sprite.name;

        UpdateAudio();

        if (shouldHighlight) {
            HighlightSelection(0);
        }

        if (previous != -1) {

            if (FlashCardList[previous] == null) {
                handle = referenceList[previous - numberOfPrestoredValues].LoadAssetAsync<Flashcard>();
                while (!handle.IsDone) {
                    yield return null;
                }
                FlashCardList[previous] = (Flashcard)referenceList[previous - numberOfPrestoredValues].Asset;
            }

            previousFlashcardImage.sprite = FlashCardList[previous].sprite;
            previousFlashcard.GetChild(1).GetComponent<TMP_Text>().text = FlashCardList[previous].Id.ToString();
            if (!previousFlashcard.gameObject.activeInHierarchy) {
                previousFlashcard.gameObject.SetActive(true);
            }
        }
        else {
            previousFlashcard.gameObject.SetActive(false);
        }

        if (next != -1) {

            if (FlashCardList[next] == null) {
                handle = referenceList[next - numberOfPrestoredValues].LoadAssetAsync<Flashcard>();
                while (!handle.IsDone) {
                    yield return null;
                }
                FlashCardList[next] = (Flashcard)referenceList[next - numberOfPrestoredValues].Asset;
            }

            nextFlashcardImage.sprite = FlashCardList[next].sprite;
            nextFlashcard.GetChild(1).GetComponent<TMP_Text>().text = FlashCardList[next].Id.ToString();
            if (!nextFlashcard.gameObject.activeInHierarchy) {
                nextFlashcard.gameObject.SetActive(true);
            }
        }
        else {
            nextFlashcard.gameObject.SetActive(false);
        }

        DisplayTheSelectedFlashcardCoroutine = null;
        yield return null;
    }

    /// <summary>
    /// Starts polling which word link is under the cursor. The stored enumerator lets
    /// CursorExitedWordList stop it.
    /// </summary>
    public void CursorEnteredWordList(TMP_Text theTextBlock) {
        HighlightWordsCoroutine = HighlightWords_coroutine(theTextBlock);
        StartCoroutine(HighlightWordsCoroutine);
    }

    /// <summary>
    /// Stops the hover polling, restores the default cursor and removes the blue hover tags. The
    /// green selection closer "&lt;/color=#009900&gt;" does not contain "&lt;/color&gt;", so the
    /// green highlight survives this Replace.
    /// </summary>
    public void CursorExitedWordList(TMP_Text theTextBlock) {
        StopCoroutine(HighlightWordsCoroutine);
        CursorControllerStatic.CursorToDefault();
        isCursorHand = false;
        theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
        theTextBlock.text = theTextBlock.text.Replace("</color>", string.Empty);

    }

    IEnumerator HighlightWordsCoroutine;
    public bool isCursorHand;
    public Texture2D handCursor;
    public Vector2 hotSpot;
    public TMP_Text theTextFromBlock;
    /// <summary>
    /// Every 0.1 s, finds the link under the mouse and wraps it in blue tags. It switches to the
    /// finger cursor on the first hit, and on leaving all links it resets the cursor and clears the
    /// tags. The blue tags are rebuilt only when the link index changes, which stops the text being
    /// rewritten every poll.
    /// </summary>
    IEnumerator HighlightWords_coroutine(TMP_Text theTextBlock) {

        var tenthOfASecond = new WaitForSeconds(.1f);

        while (true) {
            // some times the function below is inaccurate. to solve this I
            var TheWordsUniqueID = TMP_TextUtilities.FindIntersectingLink(theTextBlock, Input.mousePosition, null);
            if (TheWordsUniqueID == -1) {
                // Up to 50 extra probes step 2 pixels further left each time, covering 2 to 100
                // pixels. The first hit wins.
                for (int i = 0; i < 50; i++) {
                    TheWordsUniqueID = TMP_TextUtilities.FindIntersectingLink(theTextBlock, Input.mousePosition + Vector3.left * 2 * (i + 1), null);
                    if (TheWordsUniqueID != -1) {
                        break;
                    }
                }
            }

            if (TheWordsUniqueID != -1) {
                if (TheWordsUniqueID != SelectedWordID) {

                    if (isCursorHand) {
                        theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
                        theTextBlock.text = theTextBlock.text.Replace("</color>", string.Empty);
                    }
                    else {
                        CursorControllerStatic.CursorToFinger();
                        isCursorHand = true;
                    }


                    SelectedWordID = TheWordsUniqueID;
                    var wInfo = theTextBlock.textInfo.linkInfo[SelectedWordID];
                    var newID = wInfo.GetLinkID();

                    // Searching for "<link=ID>" with the closing bracket means ID 1 cannot match
                    // "<link=12>". The colour opens before the link tag and closes just inside
                    // "</link>". For example, "<link=12>Apple</link>" becomes
                    // "<color=blue><link=12>Apple</color></link>".
                    startingIndex = theTextBlock.text.IndexOf("<link=" + newID + ">");
                    theTextBlock.text = theTextBlock.text.Insert(startingIndex, "<color=blue>");

                    endingIndex = theTextBlock.text.IndexOf("</link>", startingIndex);
                    theTextBlock.text = theTextBlock.text.Insert(endingIndex, "</color>");
                    theTextFromBlock = theTextBlock;
                }
            }
            else if (SelectedWordID != -1) {
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
                isCursorHand = false;
                theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
                theTextBlock.text = theTextBlock.text.Replace("</color>", string.Empty);
                SelectedWordID = -1;
            }

            yield return tenthOfASecond;
        }
    }

    /// <summary>
    /// Acts only while a word is hovered. The hovered link's ID is taken from the block recorded
    /// during hover, and ID - 1 becomes the list position, which also works in the second block
    /// because link numbering carries on past 100. Because the display call passes false, it skips
    /// the row-0 highlight and marks the clicked word green itself, after removing the old green
    /// tags.
    /// </summary>
    public  void WordClicked(TMP_Text newTextBlock) {
        if (SelectedWordID != -1) {

            TurnOffPlayAll();
            LastGoodID = SelectedWordID;
            var wInfo = theTextFromBlock.textInfo.linkInfo[SelectedWordID];
            var oldID = wInfo.GetLinkID();

            CompleteFlashCardListIndex = int.Parse(oldID) - 1;


            DisplayTheSelectedFlashcard(CompleteFlashCardListIndex, false);

            if (oldTextBlock != null) {
                oldTextBlock.text = oldTextBlock.text.Replace("<color=#009900>", string.Empty);
                oldTextBlock.text = oldTextBlock.text.Replace("</color=#009900>", string.Empty);
            }

            startingIndex = newTextBlock.text.IndexOf("<link=" + oldID + ">");
            newTextBlock.text = newTextBlock.text.Insert(startingIndex, "<color=#009900>");

            endingIndex = newTextBlock.text.IndexOf("</link>", startingIndex);
            newTextBlock.text = newTextBlock.text.Insert(endingIndex, "</color=#009900>");

            oldTextBlock = newTextBlock;
        }
    }
    #endregion
    /// <summary>
    /// Lists every card in FlashCardList order, with link IDs 1 to N and block i / 100. For
    /// example, entry i = 101 gives (i - 1) % 100 == 0, which moves to block 1. It then shows
    /// position 0 and resizes the scroll container.
    /// </summary>
    public void SearchAllSelected() {
        ClearOtherSelections();
        searchMode = FlashcardSearchMode.all;
        lastSelectedSearchButton = null;
        CompleteFlashCardListIndex = 0;

        var currentText = FlashCardBlocks[0].GetComponent<TMP_Text>();
        var blockIndex = -1;

        for (int i = 1; i < FlashCardList.Length + 1; i++) {

            if (i == 1 || (i - 1) % 100 == 0) {
                blockIndex++;
                currentText = FlashCardBlocks[blockIndex].GetComponent<TMP_Text>();
                currentText.text = string.Empty;
                FlashCardBlocks[blockIndex].SetActive(true);
            }

            currentText.text += "<link=" + i + ">" + namesList[i - 1] + "</link>" + System.Environment.NewLine;
        }

        DisplayTheSelectedFlashcard(0, true);

        ResizeTheWordSearchContainer();
    }
    /// <summary>
    /// The lesson row comes from the pressed button's sibling index, so button order in the
    /// hierarchy must match row order in the lesson text. The links are numbered by position in the
    /// row, and the names are looked up through the row's FlashCardList indexes.
    /// </summary>
    public void LessonSelected() {

        lessonIndex = lastSelectedSearchButton.transform.GetSiblingIndex();

        var currentText = FlashCardBlocks[0].GetComponent<TMP_Text>();
        var blockIndex = -1;

        // To make it easy for loading lessons 27 to 31. We make sure that we deactivate second block of text from time to time
        FlashCardBlocks[1].SetActive(false);

        for (int i = 1; i < FlashCardsPerLesson[lessonIndex].Length + 1; i++) {
            if (i == 1 || (i - 1) % 100 == 0) {
                blockIndex++;
                currentText = FlashCardBlocks[blockIndex].GetComponent<TMP_Text>();
                currentText.text = string.Empty;
                FlashCardBlocks[blockIndex].SetActive(true);
            }

            currentText.text += "<link=" + i + ">" + namesList[FlashCardsPerLesson[lessonIndex][i - 1]] + "</link>" + System.Environment.NewLine;
        }

        DisplayTheSelectedFlashcard(0, true);

        ResizeTheWordSearchContainer();
    }

    /// <summary>
    /// Same as LessonSelected but driven by the category table. The sibling index of the button
    /// selects the category row.
    /// </summary>
    public void CategorySelected() {

        categoryIndex = lastSelectedSearchButton.transform.GetSiblingIndex();

        var currentText = FlashCardBlocks[0].GetComponent<TMP_Text>();
        var blockIndex = -1;

        // To make it easy for loading categories. We make sure that we deactivate second block of text from time to time
        FlashCardBlocks[1].SetActive(false);

        for (int i = 1; i < FlashCardsPerCategory[categoryIndex].Length + 1; i++) {
            if (i == 1 || (i - 1) % 100 == 0) {
                blockIndex++;
                currentText = FlashCardBlocks[blockIndex].GetComponent<TMP_Text>();
                currentText.text = string.Empty;
                FlashCardBlocks[blockIndex].SetActive(true);
            }

            currentText.text += "<link=" + i + ">" + namesList[FlashCardsPerCategory[categoryIndex][i - 1]] + "</link>" + System.Environment.NewLine;
        }

        DisplayTheSelectedFlashcard(0, true);

        ResizeTheWordSearchContainer();
    }
    /// <summary>
    /// The sibling index picks a letter by ASCII code: 65 + index is the uppercase letter and 97 +
    /// index the lowercase one, so index 0 matches 'A' or 'a'. Only the first character of each
    /// name is compared, so every name must be non-empty.
    /// </summary>
    public void LetterSelected() {

        letterIndex = lastSelectedSearchButton.transform.GetSiblingIndex();

        FlashCardBlocks[1].SetActive(false);

        var currentText = FlashCardBlocks[0].GetComponent<TMP_Text>();
        var blockIndex = -1;

        currentText.text = string.Empty;
        LetterList = new List<int>();
        for (int i = 0; i < namesList.Length; i++) {
            if (namesList[i][0] == Convert.ToChar(letterIndex + 65) || namesList[i][0] == Convert.ToChar(letterIndex + 97)) {
                LetterList.Add(i);
            }
        }
        for (int i = 1; i < LetterList.Count + 1; i++) {
            if (i == 1 || (i - 1) % 100 == 0) {
                blockIndex++;
                currentText = FlashCardBlocks[blockIndex].GetComponent<TMP_Text>();
                currentText.text = string.Empty;
                FlashCardBlocks[blockIndex].SetActive(true);
            }
            currentText.text += "<link=" + i + ">" + namesList[LetterList[i - 1]] + "</link>" + System.Environment.NewLine;
        }

        DisplayTheSelectedFlashcard(0, true);

        ResizeTheWordSearchContainer();
    }

    /// <summary>
    /// Sets the scrollable height to the rendered height of the active block or blocks plus 40. It
    /// then moves the content back to the top, so a new list always starts scrolled to its first
    /// row.
    /// </summary>
    private void ResizeTheWordSearchContainer() {
        // if second block is activated

        if (FlashCardBlocks[1].activeInHierarchy) {
            // first we have to force mesh update so rect size returns the correct values per each textblock
            FlashCardBlocks[0].GetComponent<TMP_Text>().ForceMeshUpdate();
            FlashCardBlocks[1].GetComponent<TMP_Text>().ForceMeshUpdate();

            // after mesh is updated we have to rebuild layotus manually. not sure why this setting is changed in Unity2020
            LayoutRebuilder.ForceRebuildLayoutImmediate(FlashCardBlocks[0].GetComponent<RectTransform>());
            LayoutRebuilder.ForceRebuildLayoutImmediate(FlashCardBlocks[1].GetComponent<RectTransform>());

            // now the size delta can be obtained correctly and put as a consideration for scrollable size 
            // using 40 as a holder. assuming 20 up and 20 down
            wordSearchContainerRect.sizeDelta = new Vector3(0, FlashCardBlocks[0].GetComponent<RectTransform>().rect.height + FlashCardBlocks[1].GetComponent<RectTransform>().rect.height + 40);
        }
        else {
            // first we have to force mesh update so rect size returns the correct values 
            FlashCardBlocks[0].GetComponent<TMP_Text>().ForceMeshUpdate();

            // after mesh is updated we have to rebuild layotus manually. not sure why this setting is changed in Unity2020
            LayoutRebuilder.ForceRebuildLayoutImmediate(FlashCardBlocks[0].GetComponent<RectTransform>());

            // now the size delta can be obtained correctly and put as a consideration for scrollable size 
            // using 40 as a holder. assuming 20 up and 20 down
            wordSearchContainerRect.sizeDelta = new Vector3(0, FlashCardBlocks[0].GetComponent<RectTransform>().rect.height + 40);
        }

        wordSearchContainerRect.anchoredPosition = Vector2.zero;
        
    }

    #endregion
    #region SoundButtonOperations
    /// <summary>
    /// Hides every child of the sound-button container, then shows one button per clip, labelled
    /// from soundbyteTexts. That list must have at least as many entries as soundbytes.
    /// </summary>
    private void UpdateAudio() {

        for (int i = 0; i < soundButtonsContainer.childCount; i++) {
            soundButtonsContainer.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < selectedFlashCard.soundbytes.Count; i++) {
            soundButtonsContainer.GetChild(i).gameObject.SetActive(true);
            soundButtonsContainer.GetChild(i).GetChild(0).GetComponent<TMP_Text>().text = selectedFlashCard.soundbyteTexts[i];
        }

        // Children 5 and 6 are shown only when the card has more than one clip. Clip buttons fill
        // from child 0, so a sixth clip would reach child 5.
        if (selectedFlashCard.soundbytes.Count > 1) {
            soundButtonsContainer.GetChild(5).gameObject.SetActive(true);
            soundButtonsContainer.GetChild(6).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Block that currently holds the green selection tags. They are removed before a new selection
    /// is marked anywhere.
    /// </summary>
    public TMP_Text oldTextBlock;
    public bool clickedAtLeastOnce;
    /// <summary>
    /// Takes a 0-based list position, picks the block the same way the lists were split (above 99
    /// means block 1), removes the old green tags and wraps link position + 1 in green. For
    /// example, position 0 marks "&lt;link=1&gt;" in block 0. The old tags are removed before the
    /// search so the string indexes are not shifted by them.
    /// </summary>
    private void HighlightSelection(int TheWordsUniqueID) {

        TMP_Text currentTextBlock;
        if (TheWordsUniqueID > 99) {
            currentTextBlock = FlashCardBlocks[1].GetComponent<TMP_Text>();
        }
        else {
            currentTextBlock = FlashCardBlocks[0].GetComponent<TMP_Text>();
        }

        if (oldTextBlock != null) {
            oldTextBlock.text = oldTextBlock.text.Replace("<color=#009900>", string.Empty);
            oldTextBlock.text = oldTextBlock.text.Replace("</color=#009900>", string.Empty);

        }

        Debug.Log(TheWordsUniqueID);
        startingIndex = currentTextBlock.text.IndexOf("<link=" + (TheWordsUniqueID + 1) + ">");
        currentTextBlock.text = currentTextBlock.text.Insert(startingIndex, "<color=#009900>");

        endingIndex = currentTextBlock.text.IndexOf("</link>", startingIndex);
        currentTextBlock.text = currentTextBlock.text.Insert(endingIndex, "</color=#009900>");

        oldTextBlock = currentTextBlock;
    }

    public void ClearOtherSelections() {
        if (lastSelectedSearchButton) {
            lastSelectedSearchButton.Clear();
        }
    }
    #endregion
    #region PlayAllSound
    /// <summary>
    /// Button sibling index equals the clip index. Any running "play all" is cancelled first.
    /// Pressing the button of the clip already playing stops it; pressing another button switches
    /// to that clip; with nothing playing, the clip starts.
    /// </summary>
    public void AudioButtonPressed(Transform audioButtonTransform) {

        int index = audioButtonTransform.GetSiblingIndex();

        if (PlayAllSoundsCoroutine != null) {
            StopCoroutine(PlayAllSoundsCoroutine);
            playAllText.color = Color.black;
            PlayAllSoundsCoroutine = null;
        }

        if (audioSource.isPlaying) {
            if (audioSource.clip == selectedFlashCard.soundbytes[index]) {
                StopCoroutine(LightUpTheTextCoroutine);

                TurnOffLightedText();

                audioSource.Stop();
            }
            else {
                TurnOffLightedText();

                LightUpTheTextCoroutine = LightUpTheText_coroutine(index);
                StartCoroutine(LightUpTheTextCoroutine);

                audioSource.clip = selectedFlashCard.soundbytes[index];
                audioSource.Play();
            }
        }
        else {

            LightUpTheTextCoroutine = LightUpTheText_coroutine(index);
            StartCoroutine(LightUpTheTextCoroutine);

            audioSource.clip = selectedFlashCard.soundbytes[index];
            audioSource.Play();
        }
    }

    private int indexOfHighlightedText = -1;
    /// <summary>
    /// Turns the clip's button text blue, waits for playback to begin and then to end, and turns it
    /// black again. The first wait is needed because callers start this coroutine before calling
    /// Play(). Without it, the second loop would see no playback and reset the colour at once.
    /// </summary>
    public IEnumerator LightUpTheText_coroutine(int index) {
        indexOfHighlightedText = index;
        var tempText = soundButtonsContainer.GetChild(index).GetChild(0).GetComponent<TMP_Text>();

        tempText.color = Color.blue;

        while (!audioSource.isPlaying) {
            yield return null;
        }

        while (audioSource.isPlaying) {
            yield return null;
        }

        tempText.color = Color.black;
        indexOfHighlightedText = -1;
        LightUpTheTextCoroutine = null;
    }

    /// <summary>
    /// Resets only the button recorded as lit, then clears the record, so calling it twice does
    /// nothing more.
    /// </summary>
    private void TurnOffLightedText() {
        if (indexOfHighlightedText != -1) {
            soundButtonsContainer.GetChild(indexOfHighlightedText).GetChild(0).GetComponent<TMP_Text>().color = Color.black;
            indexOfHighlightedText = -1;
        }
    }


    /// <summary>
    /// One wait object reused for the gap after each clip.
    /// </summary>
    WaitForSeconds threeSec = new WaitForSeconds(3);
    /// <summary>
    /// Acts as a toggle. If "play all" is running it stops and resets. If a single clip is lit,
    /// that clip is stopped and "play all" starts. Otherwise "play all" starts.
    /// </summary>
    public void PlayAllSounds() {
        Debug.Log("in play all sounds");
        Debug.Log(PlayAllSoundsCoroutine == null);
        Debug.Log(LightUpTheTextCoroutine == null);

        if (PlayAllSoundsCoroutine != null || LightUpTheTextCoroutine != null) {

            if (PlayAllSoundsCoroutine != null) {
                StopCoroutine(PlayAllSoundsCoroutine);
                PlayAllSoundsCoroutine = null;
                audioSource.Stop();
                playAllText.color = Color.black;
            }
            else {
                StopCoroutine(LightUpTheTextCoroutine);
                LightUpTheTextCoroutine = null;
                TurnOffLightedText();
                audioSource.Stop();

                PlayAllSoundsCoroutine = PlayAllSounds_coroutine();
                StartCoroutine(PlayAllSoundsCoroutine);
            }



        }
        else {
            PlayAllSoundsCoroutine = PlayAllSounds_coroutine();
            StartCoroutine(PlayAllSoundsCoroutine);
        }
    }

    /// <summary>
    /// Plays every clip in order and lights each one's button. It waits for each clip to finish,
    /// then pauses 3 s between clips but not after the last one. For example, three clips give two
    /// pauses, or 6 s of gaps.
    /// </summary>
    public IEnumerator PlayAllSounds_coroutine() {

        // PlayAll button is blue now
        playAllText.color = Color.blue;


        for (int i = 0; i < selectedFlashCard.soundbytes.Count; i++) {
            LightUpTheTextCoroutine = LightUpTheText_coroutine(i);
            StartCoroutine(LightUpTheTextCoroutine);
            audioSource.clip = selectedFlashCard.soundbytes[i];
            audioSource.Play();
            while (audioSource.isPlaying) {
                yield return null;
            }
            TurnOffLightedText();
            if (i != selectedFlashCard.soundbytes.Count - 1) {
                yield return threeSec;
            }
        }

        playAllText.color = Color.black;
        PlayAllSoundsCoroutine = null;
    }

    /// <summary>
    /// Stops the "play all" sequence and resets the lit button. The audio source itself is not
    /// stopped here.
    /// </summary>
    public void StopAllSounds() {
        StopCoroutine(PlayAllSoundsCoroutine);
        PlayAllSoundsCoroutine = null;
        TurnOffLightedText();
    }



    #endregion
    #region FlashCardScrolling

    public AudioSource audioSource;
    public const float SizeOfWordSearchComponent = 5189.44f;
    public Image mainFlashcardImage;
    public Image previousFlashcardImage;
    public Image nextFlashcardImage;
    public Transform mainFlashcard;
    public Transform previousFlashcard;
    public Transform nextFlashcard;
    /// <summary>
    /// Paths built by CalculatePaths from the left and right control points, each in both
    /// directions.
    /// </summary>
    LTBezierPath LtoC;
    LTBezierPath CtoR;
    LTBezierPath RtoC;
    LTBezierPath CtoL;
    public List<Transform> rightPoints = new List<Transform>();
    public Vector3[] rightPositions = new Vector3[4];
    public List<Transform> leftPoints = new List<Transform>();
    public Vector3[] leftPositions = new Vector3[4];
    public Transform soundButtonsContainer;
    FlashCardSearchSelectionButton lastSelectedSearchButton;
    IEnumerator LightUpTheTextCoroutine;
    IEnumerator PlayAllSoundsCoroutine;
    public TMP_Text playAllText;
    public RectTransform wordSearchContainerRect;
    public RectTransform scrollableRectTransform;


    /// <summary>
    /// Neighbour-loader coroutine. Besides allowing it to be stopped, its becoming null tells
    /// RotateCards that loading is done.
    /// </summary>
    IEnumerator GetTheTargetImageCoroutine;
    /// <summary>
    /// Running display coroutine, kept so a newer request can stop it.
    /// </summary>
    IEnumerator DisplayTheSelectedFlashcardCoroutine;

    /// <summary>
    /// When there is no card in the scrolled direction (its object is inactive), no rotation runs.
    /// The main card's raycast target is turned back on here because RotateCards is what normally
    /// restores it.
    /// </summary>
    public void MainCardScrolled(FlashCardStatus flashCardStatus) {
        switch (flashCardStatus) {
            case FlashCardStatus.next:
                if (nextFlashcard.gameObject.activeInHierarchy) {

                    StartCoroutine(RotateCards(flashCardStatus));
                }
                else {
                    mainFlashcard.GetComponent<Image>().raycastTarget = true;
                }
                break;
            case FlashCardStatus.previous:
                if (previousFlashcard.gameObject.activeInHierarchy) {
                    StartCoroutine(RotateCards(flashCardStatus));
                }
                else {
                    mainFlashcard.GetComponent<Image>().raycastTarget = true;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike MainCardScrolled, this rotates without checking that the target card object is
    /// active.
    /// </summary>
    public void CardPressed(FlashCardStatus flashCardStatus) {
        StartCoroutine(RotateCards(flashCardStatus));
    }

    /// <summary>
    /// Animates a one-step move, loads the card that will enter the emptied slot, and then swaps
    /// the roles. Raycasts stay off for the whole animation so no second rotation can start partway
    /// through. The minimum time before the swap is 0.2 + 0.4 + 0.41 = 1.01 s, just after the 1 s
    /// moves and scales end. The list position changes only after the swap, and the word list is
    /// scrolled a frame after the raycasts are re-enabled.
    /// </summary>
    private IEnumerator RotateCards(FlashCardStatus _flashCardStatus) {
        nextFlashcardImage.raycastTarget = false;
        mainFlashcardImage.raycastTarget = false;
        previousFlashcardImage.raycastTarget = false;

        switch (_flashCardStatus) {

            case FlashCardStatus.next:
                {
                    // Moving the incoming card to sibling index 2 draws it over the other cards
                    // while it slides to the centre.
                    nextFlashcard.SetSiblingIndex(2);

                    // The old previous card moves straight to the right slot, where it will act as
                    // the new "next" after the swap.
                    LeanTween.move(previousFlashcardImage.transform.parent.gameObject, nextFlashcardImage.transform.parent.position, 1);

                    // The main card follows the centre-to-left curve and shrinks to 0.4 scale,
                    // while the next card follows right-to-centre and grows to full size.
                    LeanTween.move(mainFlashcardImage.transform.parent.gameObject, CtoL, 1).setEaseOutQuad();
                    LeanTween.scale(mainFlashcardImage.transform.parent.gameObject, Vector3.one * 0.4f, 1);

                    LeanTween.move(nextFlashcardImage.transform.parent.gameObject, RtoC, 1).setEaseOutQuad();
                    LeanTween.scale(nextFlashcardImage.transform.parent.gameObject, Vector3.one, 1);

                    LeanTween.alpha(nextFlashcardImage.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.alpha(nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.alpha(nextFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.value(nextFlashcardImage.gameObject, 1, 0, 0.3f).setOnUpdate((float val) => {
                        nextFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    });

                    if (GetTheTargetImageCoroutine != null) {
                        StopCoroutine(GetTheTargetImageCoroutine);
                    }

                    // Started with the position before it is incremented, which is why the loader
                    // looks two steps ahead.
                    GetTheTargetImageCoroutine = GetTheNextFlashcardSprite(CompleteFlashCardListIndex);
                    StartCoroutine(GetTheTargetImageCoroutine);

                    // after 0.2 seconds we check if the sprite is loaded or not
                    yield return new WaitForSeconds(0.2f);

                    // Timing starts after the fixed 0.2 s wait, so the padding below makes load
                    // time plus padding at least 0.4 s.
                    float startTime = Time.time;
                    while (GetTheTargetImageCoroutine != null) {
                        yield return null;
                    }

                    previousFlashcardImage.sprite = theTargetFlashcardSprite;

                    //if the loading took less than 0.4 second we will wait the remaining time
                    // so that the animations would be smoother
                    float timeTookToLoad = Time.time - startTime;
                    if (timeTookToLoad < 0.4f) {
                        yield return new WaitForSeconds(0.4f - timeTookToLoad);
                    }

                    LeanTween.alpha(mainFlashcardImage.GetComponent<RectTransform>(), 0.36f, 0.3f);
                    LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.6f, 0.3f);
                    LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.4f, 0.3f);
                    LeanTween.value(mainFlashcardImage.gameObject, 0, 1, 0.3f).setOnUpdate((float val) => {
                        mainFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    });

                    yield return new WaitForSeconds(0.41f);

                    // Rotates the references forward: the previous role goes to the old main, the
                    // main role to the old next, and the next role to the old previous object. The
                    // images are rotated the same way so each image stays with its own card
                    // object.
                    Transform pair1Temp = previousFlashcard;
                    previousFlashcard = mainFlashcard;
                    mainFlashcard = nextFlashcard;
                    nextFlashcard = pair1Temp;

                    Image pair2Temp = previousFlashcardImage;
                    previousFlashcardImage = mainFlashcardImage;
                    mainFlashcardImage = nextFlashcardImage;
                    nextFlashcardImage = pair2Temp;

                    // Updates each card button's status so later presses and scrolls report the
                    // role the card now has.
                    previousFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.previous;
                    nextFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.next;
                    mainFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.main;


                    CompleteFlashCardListIndex++;
                    UpdateAudio_Title_selection();
                    break;
                }
            case FlashCardStatus.previous:
                {
                    // Backward rotation mirrors the forward case. The previous card is brought to
                    // the front and moves along left-to-centre while the main card leaves along
                    // centre-to-right.
                    previousFlashcard.SetSiblingIndex(2);

                    LeanTween.move(nextFlashcardImage.transform.parent.gameObject, previousFlashcardImage.transform.parent.position, 1);


                    LeanTween.move(mainFlashcardImage.transform.parent.gameObject, CtoR, 1).setEaseOutQuad();
                    LeanTween.scale(mainFlashcardImage.transform.parent.gameObject, Vector3.one * 0.4f, 1);

                    LeanTween.move(previousFlashcardImage.transform.parent.gameObject, LtoC, 1).setEaseOutQuad();
                    LeanTween.scale(previousFlashcardImage.transform.parent.gameObject, Vector3.one, 1);

                    LeanTween.alpha(previousFlashcardImage.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.alpha(previousFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.alpha(previousFlashcardImage.transform.parent.GetComponent<RectTransform>(), 1, 0.3f);
                    LeanTween.value(previousFlashcardImage.gameObject, 1, 0, 0.3f).setOnUpdate((float val) => {
                        previousFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    });

                    if (GetTheTargetImageCoroutine != null) {
                        StopCoroutine(GetTheTargetImageCoroutine);
                    }

                    GetTheTargetImageCoroutine = GetThePreviousFlashcardSprite(CompleteFlashCardListIndex);
                    StartCoroutine(GetTheTargetImageCoroutine);

                    // after 0.2 seconds we check if the sprite is loaded or not
                    yield return new WaitForSeconds(0.2f);

                    float startTime = Time.time;
                    while (GetTheTargetImageCoroutine != null) {
                        yield return null;
                    }

                    nextFlashcardImage.sprite = theTargetFlashcardSprite;

                    //if the loading took less than 0.4 second we will wait the remaining time
                    // so that the animations would be smoother
                    float timeTookToLoad = Time.time - startTime;
                    if (timeTookToLoad < 0.4f) {
                        yield return new WaitForSeconds(0.4f - timeTookToLoad);
                    }

                    LeanTween.alpha(mainFlashcardImage.GetComponent<RectTransform>(), 0.36f, 0.3f);
                    LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.6f, 0.3f);
                    LeanTween.alpha(mainFlashcardImage.transform.parent.GetComponent<RectTransform>(), 0.4f, 0.3f);
                    LeanTween.value(mainFlashcardImage.gameObject, 0, 1, 0.3f).setOnUpdate((float val) => {
                        mainFlashcardImage.GetComponent<Coffee.UIEffects.UIEffect>().effectFactor = val;
                    });

                    yield return new WaitForSeconds(0.41f);

                    // Rotates the references backward: the main role goes to the old previous, the
                    // previous role to the old next, and the next role to the old main object.
                    Transform pair1Temp = mainFlashcard;
                    mainFlashcard = previousFlashcard;
                    previousFlashcard = nextFlashcard;
                    nextFlashcard = pair1Temp;

                    Image pair2Temp = mainFlashcardImage;
                    mainFlashcardImage = previousFlashcardImage;
                    previousFlashcardImage = nextFlashcardImage;
                    nextFlashcardImage = pair2Temp;

                    previousFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.previous;
                    nextFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.next;
                    mainFlashcard.GetComponent<FlashCardButton>().flashCardStatus = FlashCardStatus.main;

                    CompleteFlashCardListIndex--;
                    UpdateAudio_Title_selection();
                    break;
                }
        }

        nextFlashcardImage.raycastTarget = true;
        mainFlashcardImage.raycastTarget = true;
        previousFlashcardImage.raycastTarget = true;

        // Waiting one frame before the scroll check gives TextMeshPro a chance to refresh the
        // colour tags that UpdateAudio_Title_selection just inserted.
        yield return null;
        CheckWordPositionInContainer();

    }

    /// <summary>
    /// Scrolls the word list so the current entry is visible. It finds the block and line of the
    /// entry and takes the negated bottom y of that line's last character as its depth. If the
    /// entry is more than 10 units outside the viewport, it moves the list to centre the entry. For
    /// example, with a 400-unit viewport, an entry at depth 1000 and the list at 0, the check 0 +
    /// 400 &lt; 1010 triggers a move to 1000 - 200 = 800.
    /// </summary>
    void CheckWordPositionInContainer() {
        // the idea is to find where the word is located inside the container.
        // apparently TMP_Textinfo has the information of that text

        // firstly I have to check which text block is this word in.
        // if the word's ID is less than 100. It is located in first text block

        int textID = CompleteFlashCardListIndex;
        int blockIndex = 0;
        float heightOfContainer = 0.0f;
        // Positions 100 and up live in the second block, so 100 is subtracted and the first
        // block's height is added to get the depth in the whole container.
        if (textID >= 100) {
            blockIndex = 1;
            textID -= 100;
            heightOfContainer = (FlashCardBlocks[0].transform as RectTransform).rect.height;

        }
        // Line index equals list position only while every entry takes exactly one line, since
        // each name is followed by one newline.
        int characterInfoIndex = FlashCardBlocks[blockIndex].GetComponent<TMP_Text>().textInfo.lineInfo[textID].lastCharacterIndex;

        float wordsPosition = -FlashCardBlocks[blockIndex].GetComponent<TMP_Text>().textInfo.characterInfo[characterInfoIndex].bottomLeft.y + heightOfContainer;

        // the word is not visible,  if it is under the visible area. so we need to scroll down
        if (wordSearchContainerRect.anchoredPosition.y + scrollableRectTransform.rect.height < wordsPosition + 10) {
            float targetposition = wordsPosition - scrollableRectTransform.rect.height / 2;

            LeanTween.moveY(wordSearchContainerRect, targetposition, 0.5f).setEaseOutCirc();
        }
        else if (wordSearchContainerRect.anchoredPosition.y > wordsPosition - 10) {
            float targetposition = wordsPosition - scrollableRectTransform.rect.height / 2;

            // When scrolling up, the target is clamped to at least 20, so entries near the top do
            // not produce a target above that.
            if (targetposition < 20) {
                targetposition = 20;
            }

            LeanTween.moveY(wordSearchContainerRect, targetposition, 0.5f).setEaseOutCirc();
        }

    }

    #endregion
    #region helper_functions
    /// <summary>
    /// Layout size changes move the control points, so the Bezier paths are rebuilt from their new
    /// positions.
    /// </summary>
    protected void OnRectTransformDimensionsChange() {
        CalculatePaths();
    }

    /// <summary>
    /// After a rotation, stops any audio, maps the new list position to its FlashCardList entry for
    /// the active mode, and refreshes the sound buttons, title and green highlight. The entry is
    /// already loaded because the new main card was shown earlier as a neighbour.
    /// </summary>
    private void UpdateAudio_Title_selection() {
        TurnOffPlayAll();
        switch (searchMode) {

            case FlashcardSearchMode.all:

                selectedFlashCard = FlashCardList[CompleteFlashCardListIndex];
                break;

            case FlashcardSearchMode.byLesson:

                selectedFlashCard = FlashCardList[FlashCardsPerLesson[lessonIndex][CompleteFlashCardListIndex]];
                break;

            case FlashcardSearchMode.byletter:

                selectedFlashCard = FlashCardList[LetterList[CompleteFlashCardListIndex]];

                break;

            case FlashcardSearchMode.byCategory:
                selectedFlashCard = FlashCardList[FlashCardsPerCategory[categoryIndex][CompleteFlashCardListIndex]];
                break;

            default:
                // All is pressed
                break;
        }
        UpdateAudio();
        DisplayedWord.text = selectedFlashCard.sprite.name;

        HighlightSelection(CompleteFlashCardListIndex);
    }

    #endregion
}
