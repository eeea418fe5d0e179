/*
 * Runs a phonics word game in which each word chosen in a selection manager is shown as a flash
 * card, with one frame per letter and clicks that reveal the letters and play their sounds in
 * order. StartPhonics runs on every enable. It fills a scrolling catalogue with the chosen words
 * and starts the LoadWord coroutine, which picks the word at wordCounter, lays out the letter
 * frames and a matching row of 3D windows under the secondary camera, and then opens input.
 * NextStep walks through the letters with stepCounter and loads the next word once every letter is
 * done, while WordSelected jumps straight to a catalogue entry. Frames, windows and catalogue
 * entries are matched by child index, so those hierarchies must keep the same order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PhonicsManager : MonoBehaviour
{
    /// <summary>
    /// Gate for NextStep. LoadWord clears it while a word is loading and sets it again after its
    /// one-second pause, so clicks during the change do nothing.
    /// </summary>
    public bool acceptClicks = false;
    public PhonicsSelectionManager phonicsSelectionManager;
    /// <summary>
    /// Null until the first LoadWord, which uses that to tell the first word from later ones.
    /// </summary>
    Phonics activeWord;

    public Transform wordFrames;

    /// <summary>
    /// Frame sizes by letter count: entry 0 for two to four letters, 1 for five, 2 for six and 3
    /// for seven, so ShuffleFrames needs at least four entries here.
    /// </summary>
    public List<Vector2> frameDimensions = new List<Vector2>();
    public List<GameObject> PrefabWindows = new List<GameObject>();
    /// <summary>
    /// Position in selectedIndexes of the word on screen. It starts at -1 so that the first
    /// LoadWord increments it to 0.
    /// </summary>
    public int wordCounter = -1;
    /// <summary>
    /// True means two clicks per letter (reveal, then sound). False means one click does both.
    /// </summary>
    public bool ImageThenSound = true;

    public Image FlashCardImage;


    /// <summary>
    /// Index of the next letter to handle in the active word. In two-click mode it advances only
    /// after the syllable has played, not when the letter is revealed.
    /// </summary>
    int stepCounter = 0;

    /// <summary>
    /// In two-click mode this is set once a letter has been revealed and its sound is due on the
    /// next click.
    /// </summary>
    public bool TimeToPlaySound = false;

    public AudioSource audiosource;
    public AudioClip buttonPressed;

    public Color catalogSelectedColor, catalogueHiglightedColor;

    public Image twoClicks, oneclick;

    public Sprite boxDefault, boxSelected;

    public GameObject NextStepButton;

    public RectTransform catalogueContainer;

    /// <summary>
    /// Its first child holds the 3D windows, one per letter slot, and each window keeps its two
    /// blind halves as children 1 and 2.
    /// </summary>
    public GameObject secondaryCamera;

    /// <summary>
    /// Needs at least five children, since LoadWord picks one of children 0 to 4 at random.
    /// </summary>
    public Transform Vehicles;

    public void OnEnable()
    {
        StartPhonics();
    }

    /// <summary>
    /// The catalogue is built before LoadWord starts, because LoadWord recolors catalogue entries
    /// by wordCounter.
    /// </summary>
    public void StartPhonics()
    {
        GenerateWordCatalogue();
        StartCoroutine(LoadWord());
        secondaryCamera.SetActive(true);
    }

    /// <summary>
    /// Builds one text entry per selected word by cloning the container's first child. GetChild(i)
    /// finds the i-th clone only if the container starts with just that one template child, since
    /// each clone is appended at the end.
    /// </summary>
    public void GenerateWordCatalogue()
    {
        catalogueContainer.transform.GetChild(0).GetComponent<TMP_Text>().text = phonicsSelectionManager.listOfStringNames[phonicsSelectionManager.selectedIndexes[0]];
        for (int i = 1; i < phonicsSelectionManager.selectedIndexes.Count; i++)
        {
            // The clone copies the template's current text and color, so the text is overwritten
            // on the next line.
            Instantiate(catalogueContainer.transform.GetChild(0).gameObject, catalogueContainer.transform);
            catalogueContainer.transform.GetChild(i).GetComponent<TMP_Text>().text = phonicsSelectionManager.listOfStringNames[phonicsSelectionManager.selectedIndexes[i]];

            // Each new entry is rebuilt at once so its size is correct before the whole container
            // is laid out below.
            LayoutRebuilder.ForceRebuildLayoutImmediate(catalogueContainer.transform.GetChild(i).GetComponent<RectTransform>());
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(catalogueContainer);
        // The highlight goes on entry 0 only after the loop, so the clones copy the template's
        // plain color and not the highlight.
        catalogueContainer.transform.GetChild(0).GetComponent<TMP_Text>().color = catalogSelectedColor;
        // Each entry takes 49.58 units plus 10 of padding. For example, 3 words give 3 * 49.58 +
        // 10 = 158.74.
        float heightOfContainer = phonicsSelectionManager.selectedIndexes.Count * 49.58f + 10;
        catalogueContainer.sizeDelta = new Vector2(240, heightOfContainer);

        // The visible parent grows with the list only up to 15 words (753.7). From 16 words
        // (803.28) it keeps its size, and the taller container extends past it.
        if (heightOfContainer < 800)
        {
            (catalogueContainer.transform.parent as RectTransform).sizeDelta = new Vector2(240, heightOfContainer);
        }
    }

    /// <summary>
    /// Coroutine that advances to the next word and lays it out. Input stays closed from its first
    /// line until the final pause ends, about 1 s, or 1.7 s when a vehicle plays between words.
    /// </summary>
    IEnumerator LoadWord()
    {
        acceptClicks = false;
        wordCounter++;
        stepCounter = 0;

        int lastActiveWordSize = -1;

        // The int overload of Random.Range excludes the upper bound, so this picks a vehicle from
        // 0 to 4.
        int selectedVehicle = UnityEngine.Random.Range(0, 5);

        // A vehicle only plays between words. On the first load nothing is shown and there is no
        // 0.7 s wait.
        if (activeWord != null)
        {
            lastActiveWordSize = activeWord.letters.Count;
            Vehicles.GetChild(selectedVehicle).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
        }

        // Waits one frame before swapping in the new word.
        yield return null;

        activeWord = (Phonics)phonicsSelectionManager.referenceList[phonicsSelectionManager.selectedIndexes[wordCounter]].Asset;


        // Playback stops only when the loaded clip is the new word's own sound. Any other clip
        // keeps playing.
        if (audiosource.clip == activeWord.wordSound)
        {
            audiosource.Stop();
        }

        // On the first load the -1 size always forces a full layout. A word with the same letter
        // count as the last one keeps its frames and only closes the blinds again.
        if (lastActiveWordSize != activeWord.letters.Count)
        {
            ShuffleFrames(activeWord.letters.Count);
        }
        else
        {
            ResetWindowBlinds(activeWord.letters.Count);
        }


        FlashCardImage.sprite = activeWord.sprite;

        // The enlarge component receives the same scale that is applied to the image, so both
        // start from the word's own value.
        FlashCardImage.GetComponentInParent<EnlargePhonicsScreen>().SetCurrentScale(activeWord.scaleValue);

        FlashCardImage.transform.localScale = Vector3.one * activeWord.scaleValue;
        FlashCardImage.gameObject.SetActive(true);

        // The new entry is highlighted and the one before it goes back to white. Word 0 has no
        // earlier entry to clear.
        catalogueContainer.transform.GetChild(wordCounter).GetComponent<TMP_Text>().color = catalogSelectedColor;
        if (wordCounter != 0)
        {
            catalogueContainer.transform.GetChild(wordCounter - 1).GetComponent<TMP_Text>().color = Color.white;
        }

        yield return new WaitForSeconds(1);

        // On the first word this vehicle was never shown, so hiding it changes nothing.
        Vehicles.GetChild(selectedVehicle).gameObject.SetActive(false);

        acceptClicks = true;
    }

    /// <summary>
    /// Driven by the next button. With three letters in two-click mode, clicks 1 to 6 alternately
    /// reveal and sound each letter, and click 7 loads the next word or ends the game. In one-click
    /// mode the same word takes clicks 1 to 3, and click 4 moves on.
    /// </summary>
    public void NextStep()
    {
        if (acceptClicks)
        {
            if (stepCounter < activeWord.letters.Count)
            {
                if (ImageThenSound)
                {
                    if (TimeToPlaySound)
                    {
                        PlayNextSyllable();
                        stepCounter++;
                    }
                    else
                    {
                        ShowNextLetter();
                    }
                }
                else
                {
                    ShowNextLetter();
                    PlayNextSyllable();
                    stepCounter++;
                }
                return;
            }


            // wordCounter points at the last selected word, so there is nothing left to load.
            if (wordCounter + 1 == phonicsSelectionManager.selectedIndexes.Count)
            {
                EndOfGame();
                return;
            }
            StartCoroutine(LoadWord());
        }
    }


    /// <summary>
    /// Reads the syllable at stepCounter before the caller increments it, so letter i plays
    /// syllable i. phonicSyllabels needs at least as many entries as letters.
    /// </summary>
    private void PlayNextSyllable()
    {
        audiosource.clip = activeWord.phonicSyllabels[stepCounter];
        audiosource.Play();
        TimeToPlaySound = false;
    }

    /// <summary>
    /// Writes the letter into its frame and opens the matching 3D window. stepCounter is left for
    /// the caller to advance.
    /// </summary>
    private void ShowNextLetter()
    {
        if (ImageThenSound)
        {
            // PlayOneShot leaves audiosource.clip untouched, so checks against the word sound
            // elsewhere are unaffected by this click sound.
            audiosource.PlayOneShot(buttonPressed);
        }
        wordFrames.GetChild(stepCounter).GetChild(0).GetComponent<TMP_Text>().text = activeWord.letters[stepCounter];
        TimeToPlaySound = true;

        // The two blind halves first swing 160 degrees in opposite directions over 0.4 s with a
        // bounce.
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(1).gameObject, Vector3.down, 160, 0.4f).setEaseOutBounce();
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(2).gameObject, Vector3.up, 160, 0.4f).setEaseOutBounce();
        // These start after 0.41 s, just after the 0.4 s opening ends, and spin the halves as they
        // fly off.
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(2).gameObject, Vector3.forward, 400, 0.7f).setDelay(0.41f);
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(2).gameObject, Vector3.left, 400, 0.7f).setDelay(0.41f);
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(1).gameObject, Vector3.forward, -400, 1f).setDelay(0.41f);
        LeanTween.rotateAround(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(1).gameObject, Vector3.left, -400, 1f).setDelay(0.41f);
        // Each half flies 4 units to its own side of the camera and 3 forward, with a random
        // whole-number height from -5 to 4. ResetWindowBlinds later puts them back.
        LeanTween.move(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(1).gameObject, secondaryCamera.transform.position + Vector3.right * 4 + (Vector3.up * UnityEngine.Random.Range(-5, 5)) + Vector3.forward * 3, 1).setDelay(0.41f);
        LeanTween.move(secondaryCamera.transform.GetChild(0).GetChild(stepCounter).GetChild(2).gameObject, secondaryCamera.transform.position + Vector3.left * 4 + (Vector3.up * UnityEngine.Random.Range(-5, 5)) + Vector3.forward * 3, 1).setDelay(0.41f);
    }

    /// <summary>
    /// Plays one syllable without moving stepCounter. The index is not range-checked here.
    /// </summary>
    public void PlaySingleSyllable(int index)
    {
        audiosource.clip = activeWord.phonicSyllabels[index];
        audiosource.Play();
    }

    /// <summary>
    /// Toggles the word sound. If it is already playing it stops, if another clip is playing it is
    /// replaced by the word sound, and if nothing plays it starts.
    /// </summary>
    public void PlayWordSound()
    {
        if (audiosource.isPlaying)
        {
            if (audiosource.clip == activeWord.wordSound)
            {
                audiosource.Stop();
            }
            else
            {
                audiosource.clip = activeWord.wordSound;
                audiosource.Play();
                return;
            }
        }
        else
        {
            audiosource.clip = activeWord.wordSound;
            audiosource.Play();
        }

    }

    /// <summary>
    /// Hides the next button and disables the right-click trigger. WordSelected turns both back on.
    /// </summary>
    public void EndOfGame()
    {
        NextStepButton.SetActive(false);
        GetComponent<TriggerOnRightClick>().enabled = false;
    }

    /// <summary>
    /// Slides the catalogue's grandparent panel over 0.5 s. It moves to x equal to the container
    /// width when opening, and to -2 when closing.
    /// </summary>
    public void CatalogueButtonPressed(bool shouldOpen)
    {
        if (shouldOpen)
        {
            LeanTween.moveX(catalogueContainer.transform.parent.parent.GetComponent<RectTransform>(), catalogueContainer.rect.width, 0.5f).setEaseOutQuint();
        }
        else
        {
            LeanTween.moveX(catalogueContainer.transform.parent.parent.GetComponent<RectTransform>(), -2, 0.5f).setEaseOutQuint();
        }
    }
    /// <param name="index">The index of the currently selected word</param>
    public void WordSelected(int index)
    {
        // Jumps to a catalogue entry. It repeats LoadWord's layout steps but plays no vehicle, has
        // no delays, leaves acceptClicks unchanged and also clears TimeToPlaySound, so a
        // half-revealed letter is dropped. Only the word's own sound is stopped here.
        if (audiosource.clip == activeWord.wordSound)
        {
            audiosource.Stop();
        }

        stepCounter = 0;
        TimeToPlaySound = false;

        // The old letter count decides, as in LoadWord, whether the frames need a new layout or
        // only closed blinds.
        int lastActiveWordSize = activeWord.letters.Count;
        activeWord = (Phonics)phonicsSelectionManager.referenceList[phonicsSelectionManager.selectedIndexes[index]].Asset;


        if (lastActiveWordSize != activeWord.letters.Count)
        {
            ShuffleFrames(activeWord.letters.Count);
        }
        else
        {
            ResetWindowBlinds(activeWord.letters.Count);
        }


        FlashCardImage.sprite = activeWord.sprite;

        FlashCardImage.GetComponentInParent<EnlargePhonicsScreen>().SetCurrentScale(activeWord.scaleValue);

        FlashCardImage.transform.localScale = Vector3.one * activeWord.scaleValue;
        FlashCardImage.gameObject.SetActive(true);

        catalogueContainer.transform.GetChild(index).GetComponent<TMP_Text>().color = catalogSelectedColor;
        // The entry at the old wordCounter turns white before wordCounter is updated below.
        catalogueContainer.transform.GetChild(wordCounter).GetComponent<TMP_Text>().color = Color.white;

        wordCounter = index;

        // Re-enables the controls that EndOfGame turned off, so play can continue after the last
        // word.
        NextStepButton.SetActive(true);
        GetComponent<TriggerOnRightClick>().enabled = true;

    }

    /// <summary>
    /// Switches between one and two clicks per letter. The box sprites are swapped only on a real
    /// change, with true highlighting the two-click box.
    /// </summary>
    public void ChangeInImageThenSound(bool value)
    {
        if (ImageThenSound != value)
        {
            if (value)
            {
                oneclick.sprite = boxDefault;
                twoClicks.sprite = boxSelected;
            }
            else
            {
                oneclick.sprite = boxSelected;
                twoClicks.sprite = boxDefault;
            }
        }
        ImageThenSound = value;
    }

    /// <summary>
    /// Lays out frames for a word of numberOfFrames letters, with up to seven slots. It first hides
    /// the unused UI frames and 3D windows, closes the blinds of the used ones, and then sizes,
    /// shows and positions them for that count.
    /// </summary>
    private void ShuffleFrames(int numberOfFrames)
    {
        // Slots from numberOfFrames to 6 are hidden. For a one-letter word this hides 1 to 6, and
        // the switch below leaves slot 0 as it was.
        for (int i = numberOfFrames; i < 7; i++)
        {
            wordFrames.GetChild(i).gameObject.SetActive(false);
            secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }

        ResetWindowBlinds(numberOfFrames);

        // UI frames are spaced one frame width plus a 16 gap apart and centred on x = 0 at y =
        // -20. The 3D windows are spaced along local z, with the first letter at positive z, and
        // shrink as the count grows.
        switch (numberOfFrames)
        {
            // Two letters use fixed UI positions of plus and minus 171.2 instead of the
            // width-based formula.
            case 2:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[0];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(171.2f, -20);
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-171.2f, -20);
                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one * 1.1788f;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.17f, 1.6f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.17f, -1.6f);
                break;
            case 3:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[0];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
                // Odd counts centre the middle frame at 0. With a frame width of 100, the three x
                // positions are -116, 0 and 116.
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[0].x + 16), -20);
                wordFrames.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(frameDimensions[0].x + 16, -20);
                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one * 1.1788f;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.17f, 3.09f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.17f, 0f);
                secondaryCamera.transform.GetChild(0).GetChild(2).localPosition = new Vector3(0, -0.17f, -3.09f);
                break;
            case 4:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[0];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }
                // Even counts put the two middle frames half a step either side of 0. With width
                // 100, the four x positions are -174, -58, 58 and 174.
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[0].x + 16) / 2, -20);
                wordFrames.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2((frameDimensions[0].x + 16) / 2, -20);
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2((-(frameDimensions[0].x + 16) / 2) - frameDimensions[0].x - 16, -20);
                wordFrames.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(((frameDimensions[0].x + 16) / 2) + frameDimensions[0].x + 16, -20);
                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one * 1.1788f;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.17f, 4.65f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.17f, 1.53f);
                secondaryCamera.transform.GetChild(0).GetChild(2).localPosition = new Vector3(0, -0.17f, -1.53f);
                secondaryCamera.transform.GetChild(0).GetChild(3).localPosition = new Vector3(0, -0.17f, -4.65f);
                break;
            case 5:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    // Five letters switch to the second frame size and full-size 3D windows.
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[1];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }

                wordFrames.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[1].x + 16), -20);
                wordFrames.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(frameDimensions[1].x + 16, -20);
                // The outer frames sit two full steps out from the centre frame.
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[1].x + 16) * 2, -20);
                wordFrames.GetChild(4).GetComponent<RectTransform>().anchoredPosition = new Vector2((frameDimensions[1].x + 16) * 2, -20);

                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.12f, 5.31f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.12f, 2.66f);
                secondaryCamera.transform.GetChild(0).GetChild(2).localPosition = new Vector3(0, -0.12f, 0f);
                secondaryCamera.transform.GetChild(0).GetChild(3).localPosition = new Vector3(0, -0.12f, -2.64f);
                secondaryCamera.transform.GetChild(0).GetChild(4).localPosition = new Vector3(0, -0.12f, -5.31f);
                break;
            case 6:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[2];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }
                wordFrames.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[2].x + 16) / 2, -20);
                wordFrames.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2((frameDimensions[2].x + 16) / 2, -20);
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2((-(frameDimensions[2].x + 16) / 2) - frameDimensions[2].x - 16, -20);
                wordFrames.GetChild(4).GetComponent<RectTransform>().anchoredPosition = new Vector2(((frameDimensions[2].x + 16) / 2) + frameDimensions[2].x + 16, -20);

                // The outer pair sits half a step plus two steps from the centre, one step beyond
                // the frames at 1 and 4.
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2((-(frameDimensions[2].x + 16) / 2) + ((-frameDimensions[2].x - 16) * 2), -20);
                wordFrames.GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2(((frameDimensions[2].x + 16) / 2) + ((frameDimensions[2].x + 16) * 2), -20);

                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one * 0.84f;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.17f, 5.60f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.17f, 3.37f);
                secondaryCamera.transform.GetChild(0).GetChild(2).localPosition = new Vector3(0, -0.17f, 1.124f);
                secondaryCamera.transform.GetChild(0).GetChild(3).localPosition = new Vector3(0, -0.17f, -1.111f);
                secondaryCamera.transform.GetChild(0).GetChild(4).localPosition = new Vector3(0, -0.17f, -3.34f);
                secondaryCamera.transform.GetChild(0).GetChild(5).localPosition = new Vector3(0, -0.17f, -5.60f);
                break;
            case 7:
                for (int i = 0; i < numberOfFrames; i++)
                {
                    wordFrames.GetChild(i).GetComponent<RectTransform>().sizeDelta = frameDimensions[3];
                    wordFrames.GetChild(i).gameObject.SetActive(true);
                    secondaryCamera.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                }
                wordFrames.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
                wordFrames.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[3].x + 16), -20);
                wordFrames.GetChild(4).GetComponent<RectTransform>().anchoredPosition = new Vector2(frameDimensions[3].x + 16, -20);
                wordFrames.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[3].x + 16) * 2, -20);
                wordFrames.GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector2((frameDimensions[3].x + 16) * 2, -20);

                // The outer pair sits three steps from the centre frame, using the fourth frame
                // size.
                wordFrames.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-(frameDimensions[3].x + 16) * 3, -20);
                wordFrames.GetChild(6).GetComponent<RectTransform>().anchoredPosition = new Vector2((frameDimensions[3].x + 16) * 3, -20);

                for (int i = 0; i < numberOfFrames; i++)
                {
                    secondaryCamera.transform.GetChild(0).GetChild(i).localScale = Vector3.one * 0.72f;
                }
                secondaryCamera.transform.GetChild(0).GetChild(0).localPosition = new Vector3(0, -0.16f, 5.82f);
                secondaryCamera.transform.GetChild(0).GetChild(1).localPosition = new Vector3(0, -0.16f, 3.92f);
                secondaryCamera.transform.GetChild(0).GetChild(2).localPosition = new Vector3(0, -0.16f, 1.95f);
                secondaryCamera.transform.GetChild(0).GetChild(3).localPosition = new Vector3(0, -0.16f, 0);
                secondaryCamera.transform.GetChild(0).GetChild(4).localPosition = new Vector3(0, -0.16f, -1.94f);
                secondaryCamera.transform.GetChild(0).GetChild(5).localPosition = new Vector3(0, -0.16f, -(3.89f));
                secondaryCamera.transform.GetChild(0).GetChild(6).localPosition = new Vector3(0, -0.16f, -5.8f);
                break;
            // Counts outside 2 to 7 leave the remaining visible frames as they were.
            default:
                return;
        }
    }

    /// <summary>
    /// Puts the blind halves of the first numberOfWindows windows back in their closed pose.
    /// </summary>
    private void ResetWindowBlinds(int numberOfWindows)
    {
        for (int j = 0; j < numberOfWindows; j++)
        {
            var pb = secondaryCamera.transform.GetChild(0).GetChild(j);
            // Running tweens are cancelled first, because the delayed flights from ShowNextLetter
            // would otherwise keep moving the halves after they are reset. Only half 1 is checked,
            // and both halves are cancelled when it is tweening.
            if (LeanTween.isTweening(pb.GetChild(1).gameObject))
            {
                LeanTween.cancel(pb.GetChild(1).gameObject);
                LeanTween.cancel(pb.GetChild(2).gameObject);
            }
            // Closed pose: the halves sit at z = -1.16 and 1.16, rotated 90 and -90 degrees about
            // x.
            pb.GetChild(1).transform.localPosition = new Vector3(-0.105f, 0, -1.16f);
            pb.GetChild(2).transform.localPosition = new Vector3(-0.105f, 0, 1.16f);
            pb.GetChild(1).transform.localEulerAngles = new Vector3(90, 0, 180);
            pb.GetChild(2).transform.localEulerAngles = new Vector3(-90, 0, 0);
        }
    }
}
