using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class WordSearchManager : MonoBehaviour
{
    private WordSearchTab SelectedWordSearchTab;

    //Hooked up to the gameobjects in our canvas to display the infomation
    public TMP_Text englishText;
    public TMP_Text greekText;
    public TMP_Text imageText;
    public WordSearchSpeaker speaker;

    //Strings to audio to find the correct audio for the selected words
    public string audioStringLocation;
    public AudioSource audioSource;

    //This is our spacing between words.
    public const float SizeOfWordSearchComponent = 5189.44f;


    //This file is a text file that contains our complete list that we use for sounds, pictures etc
    //Also, currently, it contains the information we need for this module
    public TextAsset CompleteWordList;

    public int visibleTopindex = 0;

    //Hooked in via the GUI
    public RectTransform wordSearcContainer;
    public RectTransform WordSearch_Container;

    public TMP_InputField wordInput;

    //We shut off the exit module button when we use this module as it will crash and this module runs from a different scene
    public GameObject ExitButton;

    public Transform AlphabetStrip;

    //when we use an alphabetical search the letter will turn orange
    public Color Orange;
    public int LastPressedLetterID = -1;

    //Components needed to manage the location of things when we switch tabs
    public GameObject scrollArea, wordSearchScrollBar;
    public RectTransform scrollAreaRect;
    public GameObject ModuleLessonLabel;
    public bool itemsHidden = false;
    public Sprite OrangeFrame, OrangeFrameWithExit;
    public RectTransform[] unitRollDowns = new RectTransform[6];
    public List<Color> UnitLabelColors = new List<Color>();

    //a catch all string we use when we get lost.
    public string previousString = string.Empty;

    //We need to track who got clicked on, the curor on or off, and if we last clicked this same block
    public int SelectedWordID = -1;
    public int LastGoodID = -1;
    public bool isCursorHand = false;
    public Texture2D handCursor;
    public Vector2 hotSpot;

    //This is the string that contains the last word that was clicked on
    public TMP_Text theTextFromBlock;

    //We need this to reset the hilite strings
    public TMP_Text oldTextBlock;

    //Indices we need to find the valid hilight strings
    public int startingIndex;
    public int endingIndex;
    IEnumerator HighlightWordsCoroutine;

    private int completeWordListIndex = -1;

    //Temp lists that we load the search module strings into along with unity events
    public WordListManager wordListManager;
    public List<string> English = new List<string>(), Greek = new List<string>(), TextImage = new List<string>();
    public MyTabButton TheTabthatWeResetTo;
    public bool clickedAtLeastOnce = false;
    public List<WordSearchEntry> MasterWordListEntries = new List<WordSearchEntry>();
    public List<WordSearchEntry> CurrentListEntries = new List<WordSearchEntry>();
    public GameObject[] WordSearchBlocks = new GameObject[14];

    public class WordSearchEntry
    {
        public string english, greek, imageInString;
        public int Unit, Lesson, internalIndex;
    }


    public void Awake()
    {
        LoadCompleteMasterList();
    }

    public void InstantiateCanvas()
    {


        LoadCompleteMasterList();
        

    }

    //In the search tab the list we are using at any given time is the current lists entries
    //This takes the master complete list of entries and puts them into the current list entries list

    public void CopyMasterListToCurrentList()
    {
        CurrentListEntries.Clear();

        for(int i = 0; i < MasterWordListEntries.Count; i++)
        {
            CurrentListEntries.Add(MasterWordListEntries[i]);
        }
    }

    public void LoadCompleteMasterList()
    {
        MasterWordListEntries.Clear();

        string[] lines = CompleteWordList.text.Split(Environment.NewLine.ToCharArray());
        List<string> nonEmptyLines = new List<string>();

        for(int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != String.Empty)
            {
                nonEmptyLines.Add(lines[i]);
            }
        }

        for (int i = 0; i < nonEmptyLines.Count; i++)
        {

            WordSearchEntry temp = new WordSearchEntry();

            string[] tempLine = nonEmptyLines[i].Split('$');
            temp.english = tempLine[0];
            temp.greek = tempLine[1];
            temp.imageInString = tempLine[2];
            temp.internalIndex = int.Parse(tempLine[3]);
            temp.Unit = int.Parse(tempLine[4]);
            temp.Lesson = int.Parse(tempLine[5]);

            MasterWordListEntries.Add(temp);

            CurrentListEntries.Add(temp);


        }

        WordSearch_Container.sizeDelta = new Vector2(WordSearch_Container.sizeDelta.x, 65997.64f);

        wordSearcContainer.anchoredPosition = Vector2.zero;
    }


    
    //This returns the file path of the audio for the selected word, from the current list only because the master list lacks information about id and lesson
    public string ReturnAudioPath()
    {
        if (LastGoodID != -1)
        {
            if (SelectedWordSearchTab != WordSearchTab.Lesson)
                return "WordListSounds/" +
                    wordListManager.UnitNames[CurrentListEntries[completeWordListIndex].Unit] + "/" +
                    wordListManager.LessonNames[CurrentListEntries[completeWordListIndex].Lesson] + "/" +
                    (CurrentListEntries[completeWordListIndex].internalIndex).ToString();
            else
                return "WordListSounds/" +
                    wordListManager.UnitNames[CurrentListEntries[completeWordListIndex].Unit] + "/" +
                    wordListManager.LessonNames[CurrentListEntries[completeWordListIndex].Lesson] + "/" +
                    (CurrentListEntries[completeWordListIndex].internalIndex + 1).ToString();

        }
        else
            return null;
    }


    //Called whenever the value changes in our input field in the search tab
    // THis is why I don't like timers in coroutines / Invoke - we need this to occur immediately
    public void ValueChangedInSearchInputField()
    {
        if (wordInput.text.Length == 0)
        {
            CopyMasterListToCurrentList();
            WordSearchBlocks[0].SetActive(true);
            TMP_Text theblock = WordSearchBlocks[0].GetComponent<TMP_Text>();

            int blockIndex = -1;

            for (int i = 0; i < CurrentListEntries.Count; i++)
            {
                if ((i + 1) == 1 || ((i + 1) - 1) % 100 == 0)
                {
                    blockIndex++;
                    theblock = WordSearchBlocks[blockIndex].GetComponent<TMP_Text>();
                    theblock.text = String.Empty;
                    WordSearchBlocks[blockIndex].SetActive(true);
                }
                theblock.text += "<link=" + (i + 1).ToString() + ">" + CurrentListEntries[i].english.Replace("@", String.Empty) + "</link>" + Environment.NewLine;
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[blockIndex].GetComponent<RectTransform>());

            StartCoroutine(ResizeContainerAfterAFrame(blockIndex));

            for (int i = blockIndex + 1; i < 14; i++)
            {
                WordSearchBlocks[i].SetActive(false);
            }

        }

        else
        {
            GenerateListThatStartsWith(wordInput.text, true);
        }

        previousString = wordInput.text;
    }

    public void ClearInfoParts()
    {
        //Clear the text that may be there from a previous generated list
        LastGoodID = -1;
        englishText.text = String.Empty;
        greekText.text = String.Empty;
        imageText.text = String.Empty;
        speaker.gameObject.SetActive(false);
    }

    //The algorithim here is designed to minimize searching the entire complete list, which is fairly large.
    //It works by noting the start and end of a series of matching string search results and stop searching once it's done with them.
    // Thus we remove the highest amount of entries as quickly as possible.
    // newList is a boolean: where we search the current list. (source list), or if it's false, the changing list that we adjust to remove non-search results
    // thus, it's fast if we are deleting last letters so we aren't re-searching the master, and fast if we are adding letters as we are starting from the current list.

    public void GenerateListThatStartsWith(string searchText, bool newList)
    {


        //it's meant to go over two different lists though.

        ClearInfoParts();

        bool foundAWordThatBeginsWithOurString = false;

        if (searchText.IndexOf('\'') != -1)
        {
            searchText = searchText.Replace("'", "’");
        }

        if (newList == true)
        {
            CurrentListEntries.Clear();

            for (int i = 0; i < MasterWordListEntries.Count; i++)
            {
                if (MasterWordListEntries[i].english[0] == '(' && searchText.Length > 0)
                {
                    int indexOfClosingParenthesis = MasterWordListEntries[i].english.IndexOf(')');
                    if (indexOfClosingParenthesis != -1)
                    {
                        string secondWordtoSearch = MasterWordListEntries[i].english.
                            Substring(indexOfClosingParenthesis + 2, MasterWordListEntries[i].english.Length - 2 - indexOfClosingParenthesis);
                        if (DoesTheWordStartWithOurSearch(secondWordtoSearch, searchText))
                        {
                            CurrentListEntries.Add(MasterWordListEntries[i]);
                        }
                    }

                }

                if (DoesTheWordStartWithOurSearch(MasterWordListEntries[i].english, searchText))
                {
                    foundAWordThatBeginsWithOurString = true;
                    CurrentListEntries.Add(MasterWordListEntries[i]);
                }
                else if (foundAWordThatBeginsWithOurString == true)
                {
                    break;
                }
            }
        }

        else
        {
            for (int i = 0; CurrentListEntries.Count > 0 && i < CurrentListEntries.Count; i++)
            {
                if (i > CurrentListEntries.Count)
                {
                    break;
                }
                if (!DoesTheWordStartWithOurSearch(CurrentListEntries[i].english, searchText))
                {
                    if (CurrentListEntries[i].english[0] == '(' && searchText.Length > 0)
                    {
                        int indexOfClosingParenthesis = CurrentListEntries[i].english.IndexOf(')');

                        string secondWordtoSearch = CurrentListEntries[i].english.
                            Substring(indexOfClosingParenthesis + 2, CurrentListEntries[i].english.Length - 2 - indexOfClosingParenthesis);
                        if (!DoesTheWordStartWithOurSearch(secondWordtoSearch, searchText))
                        {
                            CurrentListEntries.RemoveAt(i);
                            i--;
                        }
                    }
                    else
                    {
                        CurrentListEntries.RemoveAt(i);
                        i--;
                    }

                }
            }

        }

        if (CurrentListEntries.Count > 0)
        {
            WordSearchBlocks[0].SetActive(true);
            TMP_Text theblock = WordSearchBlocks[0].GetComponent<TMP_Text>();

            int blockIndex = -1;

            for (int i = 0; i < CurrentListEntries.Count; i++)
            {
                if ((i + 1) == 1 || ((i + 1) - 1) % 100 == 0)
                {
                    blockIndex++;
                    theblock = WordSearchBlocks[blockIndex].GetComponent<TMP_Text>();
                    theblock.text = String.Empty;
                    WordSearchBlocks[blockIndex].SetActive(true);
                }
                theblock.text += "<link=" + (i + 1).ToString() + ">" + CurrentListEntries[i].english.Replace("@", String.Empty) + "</link>" + Environment.NewLine;
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[blockIndex].GetComponent<RectTransform>());

            StartCoroutine(ResizeContainerAfterAFrame(blockIndex));

            for (int i = blockIndex + 1; i < 14; i++)
            {
                WordSearchBlocks[i].SetActive(false);
            }


        }

        else
        {
            WordSearchBlocks[0].SetActive(true);
            WordSearchBlocks[0].GetComponent<TMP_Text>().text = "<color=red> No Words Found starting with </color>" + searchText;
            WordSearch_Container.sizeDelta = Vector2.zero;

            for (int i = 1; i < 14; i++)
            {
                WordSearchBlocks[i].SetActive(false);
            }
        }

    }

    public bool DoesTheWordStartWithOurSearch(string Word, string Search)
    {
        if (Word.Length < Search.Length)
        {
            return false;
        }

        for (int i = 0; i < Search.Length; i++)
        {
            if ((Search[i].ToString().ToLower() != Word[i].ToString()))
            {
                if (Search[i].ToString().ToUpper() != Word[i].ToString())
                {
                    return false;
                }
            }
        }
        return true;
    }

    //when the player clicks or hits enter on a component that is a word, we come here

    // A LOT of the index related issues are confusing, but it relies upon the TMPro global highlight tags to do the selecting

    public void WordClicked(TMP_Text newTextBlock)
    {

        if (SelectedWordID != -1) // if the cursor didn't get off the textmesh link entry
        {
            //then we if we select the same entry again, play the sound
            if (SelectedWordID == LastGoodID)
            {
                speaker.SpeakerClicked();
            }
            else if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            //We reset fonts to black, turn off our cursor hilite, and make the set index the last good index
            LastGoodID = SelectedWordID;

            //since this tags our textmesh entries in increasing order, the selected index is exactly the id we need to index our masterlist with...
            // The second bit of code inputs the text we got from the word into the info text components on the right side of the canvas
            TMP_LinkInfo theLinkInfo = theTextFromBlock.textInfo.linkInfo[SelectedWordID];
            string placementString = theLinkInfo.GetLinkID();
            completeWordListIndex = int.Parse(placementString) - 1;
            englishText.text = CurrentListEntries[completeWordListIndex].english.Replace("@", Environment.NewLine);
            greekText.text = CurrentListEntries[completeWordListIndex].greek.Replace("@", Environment.NewLine);
            imageText.text = CurrentListEntries[completeWordListIndex].imageInString.Replace("@", Environment.NewLine);

            //Now turn on the speaker to listen for the valid click
            speaker.gameObject.SetActive(true);

            //we will also change the color of the clicked text entry and then reset it when a new word is selected
            if (oldTextBlock != null)
            {
                oldTextBlock.text = oldTextBlock.text.Replace("<color=#009900>", string.Empty);
                oldTextBlock.text = oldTextBlock.text.Replace("</color=#009900>", string.Empty);
            }

            //dirty way of replacing the tag...
            startingIndex = newTextBlock.text.IndexOf("<link=" + placementString + ">");
            newTextBlock.text = newTextBlock.text.Insert(startingIndex, "<color=#009900>");
            endingIndex = newTextBlock.text.IndexOf("</link>", startingIndex);
            newTextBlock.text = newTextBlock.text.Insert(endingIndex, "</color=#009900>");
            oldTextBlock = newTextBlock;
        }


    }

    public void CursorEnteredWordList(TMP_Text theTextBlock)
    {
        HighlightWordsCoroutine = HighlightWords_coroutine(theTextBlock);
        StartCoroutine(HighlightWordsCoroutine);
    }

    // We need to shut this down when the cursor exits
    public void CursorExitedWordList(TMP_Text theTextBlock)
    {
        StopCoroutine(HighlightWordsCoroutine);

        //We need to set the cursor back to it's normal back

        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        isCursorHand = false;

        theTextBlock.text = theTextBlock.text.Replace("<color=blue>", String.Empty);
        theTextBlock.text = theTextBlock.text.Replace("</color=blue>", String.Empty);
    }


    //A coroutine that checks to see if a word entry is intersecting with the mouse, and hilites it if it is, turns it off if it isn't
    IEnumerator HighlightWords_coroutine(TMP_Text theTextBlock)
    {
        WaitForSeconds tenthOfASecond = new WaitForSeconds(.1f);

        while (true)
        {
            //we get the value of the mouse cursor if it's over a line in the text mesh pro components
            // and if the value is the same as the previous index, we really don't want to be doing anything, we're already printed
            int linkTagIndex = TMP_TextUtilities.FindIntersectingLink(theTextBlock, Input.mousePosition, null);

            if (linkTagIndex != -1 && linkTagIndex != SelectedWordID)
            {
                if (isCursorHand)
                {
                    theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
                    theTextBlock.text = theTextBlock.text.Replace("</color=blue>", string.Empty);
                }
                else
                {
                    Cursor.SetCursor(handCursor, hotSpot, CursorMode.Auto);
                    isCursorHand = true;
                }

                SelectedWordID = linkTagIndex;

                //When we get an intersect, we can theoretically pull the card information out using this
                TMP_LinkInfo theLinkInfo = theTextBlock.textInfo.linkInfo[SelectedWordID];

                string placementString = theLinkInfo.GetLinkID();

                //This finds the text index which right now is just the "index" we made up for the tag 
                startingIndex = theTextBlock.text.IndexOf("<link=" + placementString + ">");
                theTextBlock.text = theTextBlock.text.Insert(startingIndex, "<color=blue>");

                endingIndex = theTextBlock.text.IndexOf("</link>", startingIndex);
                theTextBlock.text = theTextBlock.text.Insert(endingIndex, "</color=blue>");

                // this just let's me save it to a string and write it here later if I need to
                theTextFromBlock = theTextBlock;
            }

            //we don't want to run this if we are in a hilited spot but can't find our cursor...
            // we hit this in a corner case, if we restart the search while the cursor is hilighting something, thus, we use all those index variables
            else if (linkTagIndex == -1 && SelectedWordID != -1)
            {
                Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);

                isCursorHand = false;

                theTextBlock.text = theTextBlock.text.Replace("<color=blue>", string.Empty);
                theTextBlock.text = theTextBlock.text.Replace("</color=blue>", string.Empty);

                SelectedWordID = -1;

            }

            //This Coroutine pauses at the end of every loop.
            yield return tenthOfASecond;
        }
    }


    //Search the master list for the entries that start with the letter that we matched to this alphabet index ID
    public void LoadTheAlphabetList(int alphabetIndex)
    {

        ClearInfoParts();

        bool foundAWordStartingWithThisAlphabet = false;

        CurrentListEntries.Clear();

        if (LastPressedLetterID != -1)
        {
            //reset the last one pressed to white
            AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
        }
        LastPressedLetterID = alphabetIndex;

        //set up our new letter or number to orange
        AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Orange;

        char alphabet = Convert.ToChar(alphabetIndex + 97);

        for (int i = 0; i < MasterWordListEntries.Count; i++)
        {
            //Also, we do the alphabetical search after the first close paranthesis because that's the "second" word in english
            if (MasterWordListEntries[i].english[0] == '(')
            {
                int indexOfClosingParenthesis = MasterWordListEntries[i].english.IndexOf(')');
                string secondWordtoSearch = MasterWordListEntries[i].english.
                    Substring(indexOfClosingParenthesis + 2, MasterWordListEntries[i].english.Length - 2 - indexOfClosingParenthesis);

                //if the first letter after the paranthesis matches our filter...
                if (secondWordtoSearch[0] == alphabet)
                {
                    CurrentListEntries.Add(MasterWordListEntries[i]);
                }
            }



            if (MasterWordListEntries[i].english[0] == alphabet || MasterWordListEntries[i].english[0] == char.ToUpper(alphabet))
            {
                CurrentListEntries.Add(MasterWordListEntries[i]);
                foundAWordStartingWithThisAlphabet = true;


            }
            else if (foundAWordStartingWithThisAlphabet == true)
            {
                break;
            }


        }

        if (CurrentListEntries.Count > 0)
        {
            //We have to create a new list entry because we might want to remove entries, as oopsed to always removing...this is easier 
            WordSearchBlocks[0].SetActive(true);
            TMP_Text theblock = WordSearchBlocks[0].GetComponent<TMP_Text>();

            int blockIndex = -1;

            for (int i = 0; i < CurrentListEntries.Count; i++)
            {
                if ((i + 1) == 1 || ((i + 1) - 1) % 100 == 0)
                {
                    blockIndex++;
                    theblock = WordSearchBlocks[blockIndex].GetComponent<TMP_Text>();
                    theblock.text = String.Empty;
                    WordSearchBlocks[blockIndex].SetActive(true);
                }
                theblock.text += "<link=" + (i + 1).ToString() + ">" + CurrentListEntries[i].english.Replace("@", String.Empty) + "</link>" + Environment.NewLine;
            }
            LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[blockIndex].GetComponent<RectTransform>());

            StartCoroutine(ResizeContainerAfterAFrame(blockIndex));

            for (int i = blockIndex + 1; i < 14; i++)
            {
                WordSearchBlocks[i].SetActive(false);
            }
        }


    }


    //Load the lesson associated with the Unit and Lesson that we picked
    public void LoadTheUnitLessonList(int unit, int lesson)
    {

        //Fix the content box window to look correct - I disable the search box and and the letters during the lesson search
        scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -215);
        wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -584);

        ModuleLessonLabel.SetActive(true);
        ModuleLessonLabel.GetComponent<TMP_Text>().text = wordListManager.UnitNames[unit] + " - " + wordListManager.LessonNames[lesson].Replace('@', '/');
        if (UnitLabelColors.Count > 0)
        {
            ModuleLessonLabel.GetComponent<TMP_Text>().color = UnitLabelColors[unit];
        }


        ClearInfoParts();
        //This loads the text from our wordListManager and creates a peronal list for our current search manager module
        CurrentListEntries.Clear();
        WordSearch_Container.anchoredPosition = Vector2.zero;
        string[] lines = wordListManager.WordListTextAssets2[(unit * 6) + lesson].text.Split(Environment.NewLine.ToCharArray());

        List<string> nonEmptyLines = new List<string>();

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != String.Empty)
            {
                nonEmptyLines.Add(lines[i]);
            }
        }

        for (int i = 0; i < nonEmptyLines.Count; i++)
        {

            WordSearchEntry temp = new WordSearchEntry();

            string[] tempLine = nonEmptyLines[i].Split('$');
            temp.english = tempLine[0].Replace("<b>", "").Replace("</b>", "").Replace("@", Environment.NewLine);
            temp.greek = tempLine[1].Replace("@", Environment.NewLine);
            temp.imageInString = tempLine[2].Replace("@", Environment.NewLine);
            temp.internalIndex = i;
            temp.Unit = unit;
            temp.Lesson = lesson;

            CurrentListEntries.Add(temp);


        }

        if (CurrentListEntries.Count > 0)
        {
            //We have to create a new list entry because we might want to remove entries, as oopsed to always removing...this is easier 
            WordSearchBlocks[0].SetActive(true);
            TMP_Text theblock = WordSearchBlocks[0].GetComponent<TMP_Text>();

            int blockIndex = -1;

            for (int i = 0; i < CurrentListEntries.Count; i++)
            {
                if ((i + 1) == 1 || ((i + 1) - 1) % 100 == 0)
                {
                    blockIndex++;
                    theblock = WordSearchBlocks[blockIndex].GetComponent<TMP_Text>();
                    theblock.text = String.Empty;
                    WordSearchBlocks[blockIndex].SetActive(true);
                }
                theblock.text += "<link=" + (i + 1).ToString() + ">" + CurrentListEntries[i].english.Replace("@", String.Empty) + "</link>" + Environment.NewLine;
            }
            WordSearchBlocks[blockIndex].GetComponent<TMP_Text>().ForceMeshUpdate();
            LayoutRebuilder.ForceRebuildLayoutImmediate(WordSearchBlocks[blockIndex].GetComponent<RectTransform>());

            StartCoroutine(ResizeContainerAfterAFrame(blockIndex));

            for (int i = blockIndex + 1; i < 14; i++)
            {
                WordSearchBlocks[i].SetActive(false);
            }


        }


        ShowItemsForLessonUnitSearchList();

    }



    public void ResetTheSearchTab()
    {
        scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -146);
        wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -513.7f);

        ModuleLessonLabel.SetActive(false);
        ClearInfoParts();
        WordSearch_Container.anchoredPosition = Vector2.zero;
        SelectedWordSearchTab = WordSearchTab.Search;
        if (itemsHidden == true)
        {
            ShowItemsForLessonUnitSearchList();
        }

        wordInput.text = string.Empty;
        GenerateListThatStartsWith(string.Empty, true);
    }

    public void ResetTheAlphabetTab()
    {
        scrollAreaRect.offsetMax = new Vector2(scrollAreaRect.offsetMax.x, -146);
        wordSearchScrollBar.GetComponent<RectTransform>().offsetMax = new Vector2(wordSearchScrollBar.GetComponent<RectTransform>().offsetMax.x, -513.7f);

        ModuleLessonLabel.SetActive(false);


        ClearInfoParts();
        WordSearch_Container.anchoredPosition = Vector2.zero;
        SelectedWordSearchTab = WordSearchTab.Letter;
        if (itemsHidden == true)
        {
            ShowItemsForLessonUnitSearchList();
        }

        if (LastPressedLetterID != -1)
        {
            //if we switch from the letter tab to the lesson tab and back, we'll have no letters highlited
            AlphabetStrip.GetChild(LastPressedLetterID).GetComponent<TMP_Text>().color = Color.white;
            LastPressedLetterID = -1;
        }

        for (int i = 0; i < WordSearchBlocks.Length; i++)
        {
            WordSearchBlocks[i].SetActive(false);
        }
    }

    public void ResetTheLessonTab()
    {
        ModuleLessonLabel.SetActive(false);
        WordSearch_Container.anchoredPosition = Vector2.zero;
        ClearInfoParts();
        SelectedWordSearchTab = WordSearchTab.Lesson;
        if (itemsHidden == false)
        {
            HideItemsForLessonUnitSearchList();
        }
    }



    public void HideItemsForLessonUnitSearchList()
    {
        itemsHidden = true;
        englishText.text = string.Empty;
        greekText.text = string.Empty;
        imageText.text = string.Empty;
        speaker.gameObject.SetActive(false);
        scrollArea.SetActive(false);
        wordSearchScrollBar.SetActive(false);


        //We have to fix up our shadows, as they don't change size when we hide the container...
        Vector2 size = new Vector2(233.04f, 800);

        for (int i = 0; i < unitRollDowns.Length; i++)
        {
            unitRollDowns[i].sizeDelta = size;
        }

    }

    public void ShowItemsForLessonUnitSearchList()
    {
        itemsHidden = false;
        //We have to fix up our shadows, as they don't change size when we hide the container...
        Vector2 size = new Vector2(233.04f, 0);



        for (int i = 0; i < unitRollDowns.Length; i++)
        {
            unitRollDowns[i].sizeDelta = size;
        }

        speaker.gameObject.SetActive(false);
        scrollArea.SetActive(true);
        wordSearchScrollBar.SetActive(true);
    }



    private IEnumerator ResizeContainerAfterAFrame(int blockIndex)
    {

        yield return new WaitForSeconds(.2f);

        float size = WordSearchBlocks[blockIndex].GetComponent<RectTransform>().rect.height - WordSearchBlocks[blockIndex].GetComponent<RectTransform>().anchoredPosition.y;
        WordSearch_Container.sizeDelta = new Vector2(WordSearch_Container.sizeDelta.x, size);

        wordSearcContainer.anchoredPosition = Vector2.zero;
    }

}
