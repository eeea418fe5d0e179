/*
 * Loads a lesson's word list from a text asset chosen by unit and lesson. It splits each line into
 * English text, Greek text and picture text, and fills a fixed pool of pre-built row components
 * with them. AttemptToLoadWordListTextAsset parses the asset and fills the first 20 rows at once.
 * InstantiateCanvas then starts a coroutine that fills the remaining rows and hides unused ones,
 * and it resets scroll, toggles and the picture panel. PlaySound and ShowPicture share
 * lastPhotoUsed and LastPlayedSound so that a sound and a picture for different rows are not left
 * active together, and the picture panel opens and closes by tweening the height of Blinds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WordListManager : MonoBehaviour
{
    // ======= Variables ========//
    #region Variables
    public GameMaster gameMaster;
    /// <summary>
    /// Scrolled content holding the rows; ResetWordList moves it back to anchored position zero.
    /// </summary>
    public GameObject content_Container;
    /// <summary>
    /// Assets are indexed as 6 * unit + lesson, and a null slot means that lesson has no word list.
    /// </summary>
    public List<TextAsset> WordListTextAssets2;
    /// <summary>
    /// Pre-built row pool. The tail coroutine touches indices up to 89, so the pool needs at least
    /// 90 entries and at least as many as the longest list.
    /// </summary>
    public List<WordListComponent> WordListEntries = new List<WordListComponent>();
    /// <summary>
    /// Id of the row whose picture is open, or -1 when the blinds are closed.
    /// </summary>
    public int lastPhotoUsed = -1;
    private IEnumerator FinishPopulatingEntriesCoroutine;
    /// <summary>
    /// The three lists are parallel: index i of each comes from the same text line.
    /// </summary>
    public List<string> EnglishSentencesList = new List<string>();
    public List<string> GreekSentencesList = new List<string>();
    public List<string> ImagesList = new List<string>();

    public Image PhotoImage;
    public RectTransform Blinds;
    public GameObject blinds2;

    public TMP_Text TextAsImage;

    public string AudioClipPath;
    public AudioSource audioSource;

    /// <summary>
    /// Id of the last sound started by PlaySound, or -1; ShowPicture reads it to decide whether to
    /// stop the audio.
    /// </summary>
    public int LastPlayedSound = -1;

    private const float BlindsMovementDuration = 0.35f;


    public LeanTweenType easeType;

    public string alltext;

    public string LessonName;
    public string UnitName;

    /// <summary>
    /// Text that wraps to exactly three lines is placed 41 units higher (-7 versus -48) than text
    /// of any other line count.
    /// </summary>
    private Vector2 englishThreeLinePosition = new Vector2(373, -7f);
    private Vector2 englishNormalLinePosition = new Vector2(373, -48f);
    private Vector2 greekThreeLinePosition = new Vector2(971, -4f);
    private Vector2 greekNormalLinePosition = new Vector2(971, -45f);

    public GameObject PhotoGlow;

    public int IndexOfLastPressedImage = -1;

    public TextAsset LoadedTextAsset;

    public List<string> UnitNames = new List<string>();
    public List<string> LessonNames = new List<string>();
    public List<string> CleanEntries = new List<string>();
    public ToggleShowHide englishToggle;
    public ToggleShowHide greekToggle;

    /// <summary>
    /// Width and closed height the blinds snap to in ResetWordList; the tweens close to 50.2 and
    /// open to 700.
    /// </summary>
    private Vector2 BlindsClosedPosition = new Vector2(536.73f, 50f);
    /// <summary>
    /// Stays false until the tail coroutine has filled the rows beyond the first 20, and
    /// InstantiateCanvas starts that coroutine only while it is false.
    /// </summary>
    public bool AreAllEntriesPopulated;
    #endregion

    // ========= Custom Methods ============//
    #region Custom Methods
    public void AttemptToLoadWordListTextAsset(PageManager pageManager)
    {
        // Cleared on every call, even when the same asset is requested again, so the next
        // InstantiateCanvas reruns the tail coroutine.
        AreAllEntriesPopulated = false;
        if (pageManager.UnitIndex >= 0)
        {
            if (pageManager.LessonIndex >= 0)
            {
                // Each unit owns six consecutive slots: unit 2, lesson 3 gives 6 * 2 + 3 = 15.
                int loadedTextAssetIndex2 = (6 * pageManager.UnitIndex + pageManager.LessonIndex);
                if (LoadedTextAsset != null)
                {

                    // Requesting the asset that is already loaded leaves the lists, rows and audio
                    // path as they are.
                    if (LoadedTextAsset != WordListTextAssets2[loadedTextAssetIndex2])
                    {

                        if (WordListTextAssets2[loadedTextAssetIndex2] != null)
                        {
                            LoadedTextAsset = WordListTextAssets2[loadedTextAssetIndex2];
                            LoadTextAssetIntoList();
                            GenerateListComponents();


                            UnitName = UnitNames[pageManager.UnitIndex];
                            LessonName = LessonNames[pageManager.LessonIndex];
                            // PlaySound appends the row id to this path, so row 5 loads
                            // "WordListSounds/<unit>/<lesson>/5" from Resources.
                            AudioClipPath = "WordListSounds/" + UnitName + "/" + LessonName + "/";
                        }
                        else
                        {
                            // A lesson without an asset clears the loaded one, so returning to the
                            // previous lesson reloads it.
                            LoadedTextAsset = null;
                            AreAllEntriesPopulated = false;
                        }
                    }


                }
                else
                {
                    // First load since start or since an invalid selection; it runs the same steps
                    // as the branch above.
                    if (WordListTextAssets2[loadedTextAssetIndex2] != null)
                    {
                        LoadedTextAsset = WordListTextAssets2[loadedTextAssetIndex2];
                        LoadTextAssetIntoList();
                        GenerateListComponents();
                        AreAllEntriesPopulated = false;
                        UnitName = UnitNames[pageManager.UnitIndex];
                        LessonName = LessonNames[pageManager.LessonIndex];
                        AudioClipPath = "WordListSounds/" + UnitName + "/" + LessonName + "/";
                    }
                   
                }
            }
            else
            {
                // A negative lesson or unit index means nothing is selected.
                LoadedTextAsset = null;
                AreAllEntriesPopulated = false;
            }

        }
        else
        {
            LoadedTextAsset = null;
            AreAllEntriesPopulated = false;
        }

    }

    public void LoadTextAssetIntoList()
    {
        CleanEntries.Clear();
        EnglishSentencesList.Clear();
        GreekSentencesList.Clear();
        ImagesList.Clear();


        // Splitting on each newline character separately turns "\r\n" into an extra empty string,
        // which the loop below drops along with blank lines.
        string[] EntriesArray = LoadedTextAsset.text.Split(Environment.NewLine.ToCharArray());

        for (int j = 0; j < EntriesArray.Length; j++)
        {
            if (EntriesArray[j] != string.Empty)
            {
                CleanEntries.Add(EntriesArray[j]);
            }
        }

        for (int k = 0; k < CleanEntries.Count; k++)
        {
            // Each line needs at least two '$' separators. "A$B$C" gives English "A", Greek "B"
            // and picture text "C", and anything after a third '$' is ignored.
            string[] e = CleanEntries[k].Split('$');
            EnglishSentencesList.Add(e[0]);
            GreekSentencesList.Add(e[1]);
            ImagesList.Add(e[2]);
        }
    }

    /// <summary>
    /// Fills at most the first 20 rows now, so a list of 35 fills rows 0 to 19 here and leaves 20
    /// to 34 for the coroutine started by InstantiateCanvas in a later frame.
    /// </summary>
    private void GenerateListComponents()
    {
        if (EnglishSentencesList.Count < 20)
        {
            GenerateListComponentsFromTo(0, EnglishSentencesList.Count);
        }
        else
        {
            GenerateListComponentsFromTo(0, 20);
        }
    }

    private void GenerateListComponentsFromTo(int start, int end)
    {
        for (int i = start; i < end; i++) // WE assume both lists are the same count
        {
            // Set on every fill, so rows need no manager reference assigned in the scene.
            WordListEntries[i].wordListManager = this;

            WordListEntries[i].EnglishText.text = EnglishSentencesList[i];
            WordListEntries[i].GreekText.text = GreekSentencesList[i];

            // Reactivates rows that an earlier, shorter list had hidden.
            if (!WordListEntries[i].gameObject.activeInHierarchy)
            {
                WordListEntries[i].gameObject.SetActive(true);
            }
            // Regenerates the text meshes now, so textInfo.lineCount below reflects the text just
            // assigned instead of the previous text.
            WordListEntries[i].EnglishText.ForceMeshUpdate();
            WordListEntries[i].GreekText.ForceMeshUpdate();

            // Only exactly three lines moves the text up; one, two, or four or more lines use the
            // normal position.
            if (WordListEntries[i].EnglishText.textInfo.lineCount == 3)
            {
                WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition != englishNormalLinePosition)
                { WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishNormalLinePosition; }
            }

            if (WordListEntries[i].GreekText.textInfo.lineCount == 3)
            {
                WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition != greekNormalLinePosition)
                {
                    WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekNormalLinePosition;
                    
                }
            }
        }
    }

    private IEnumerator FinishPopulatingEntries_Coroutine()
    {
        // Yielding a value that is not a yield instruction waits one frame, so this work runs
        // after the frame in which InstantiateCanvas was called.
        yield return 1;
        // Starts at 20 because GenerateListComponents already filled rows 0 to 19, and with 20 or
        // fewer sentences this loop does nothing. The layout steps match
        // GenerateListComponentsFromTo.
        for (int i = 20; i < EnglishSentencesList.Count; i++) // WE assume both lists are the same count
        {
            WordListEntries[i].wordListManager = this;

            WordListEntries[i].EnglishText.text = EnglishSentencesList[i];
            WordListEntries[i].GreekText.text = GreekSentencesList[i];

            if (!WordListEntries[i].gameObject.activeInHierarchy)
            {
                WordListEntries[i].gameObject.SetActive(true);
            }
            WordListEntries[i].EnglishText.ForceMeshUpdate();
            WordListEntries[i].GreekText.ForceMeshUpdate();

            if (WordListEntries[i].EnglishText.textInfo.lineCount == 3)
            {
                WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition != englishNormalLinePosition)
                { WordListEntries[i].EnglishText.gameObject.GetComponent<RectTransform>().anchoredPosition = englishNormalLinePosition; }
            }

            if (WordListEntries[i].GreekText.textInfo.lineCount == 3)
            {
                WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekThreeLinePosition;
            }
            else
            {
                if (WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition != greekNormalLinePosition)
                { WordListEntries[i].GreekText.gameObject.GetComponent<RectTransform>().anchoredPosition = greekNormalLinePosition; }
            }
        }

        // Hides rows left over from a longer list: with 35 sentences, rows 35 to 89 are
        // deactivated.
        for (int i = EnglishSentencesList.Count; i < 90; i++)
        {
            if(WordListEntries[i].gameObject.activeInHierarchy)
            {
                WordListEntries[i].gameObject.SetActive(false);
            }
        }

        // Set only after both loops finish, so calling InstantiateCanvas again before this point
        // starts a second run.
        AreAllEntriesPopulated = true;
    }

    /// <summary>
    /// Applies a header toggle to every row in the pool, inactive ones included. ID 0 drives the
    /// English text and the button at child 2, and any other ID drives the Greek text and the
    /// button at child 4.
    /// </summary>
    public void ShowAndHideAll(ToggleShowHide toggleShowHide)
    {
        if (toggleShowHide.ID == 0)
        {
            if (toggleShowHide.isShow)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowEnglishText();
                    WordListEntries[i].isEnglishVisible = true;
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = true;
                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideEnglishText();
                    WordListEntries[i].isEnglishVisible = false;
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = false;
                }
            }

        }
        else
        {
            if (toggleShowHide.isShow)
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].ShowGreekText();
                    WordListEntries[i].isGreekVisible = true;
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToVisible();
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = true;
                }
            }
            else
            {
                for (int i = 0; i < WordListEntries.Count; i++)
                {
                    WordListEntries[i].HideGreekText();
                    WordListEntries[i].isGreekVisible = false;
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToHidden();
                    WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = false;
                }
            }
        }
    }

    #region Pictures and Sound
    public void PlaySound(int id)
    {
        // If another row's picture is open, starts closing the blinds and removes the glow before
        // the sound plays.
        if (id != lastPhotoUsed && lastPhotoUsed != -1)
        {
            LeanTween.value(blinds2, 700f, 50.2f, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
            PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            lastPhotoUsed = -1;
        }


        // Stopping any current sound first keeps to one clip playing at a time.
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        audioSource.PlayOneShot(Resources.Load<AudioClip>( AudioClipPath + (id).ToString()));

        LastPlayedSound = id;
    }

    /// <summary>
    /// Toggles the picture panel for a row. The same id closes it; a different id moves the glow,
    /// shows that row's text and opens the blinds only if they were closed.
    /// </summary>
    public void ShowPicture(int id, Transform pictureButtonTransform)
    {
        if (audioSource.isPlaying)
        {
            // A sound for the same row keeps playing, and a different row's sound is stopped.
            if (id != LastPlayedSound)
            {
                audioSource.Stop();
                LastPlayedSound = -1;
            }
        }


        // Ids are one-based while ImagesList is zero-based, so row 1 reads ImagesList[0].
        int index = id - 1;


        

        if (lastPhotoUsed == id)
        {
            LeanTween.value(blinds2, 700f, 50.2f, 0.4f).setOnUpdate(UpdateHeight).setEase(easeType);
            Blinds.sizeDelta = new Vector2(536.73f, 50.2f);
            lastPhotoUsed = -1;
            PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        else
        {
            // Parenting the glow to the pressed button makes it move with the button when the list
            // scrolls.
            PhotoGlow.transform.position = pictureButtonTransform.position;
            PhotoGlow.transform.SetParent(pictureButtonTransform);
            PhotoGlow.transform.localScale = Vector3.one * 0.8f;
            PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            TextAsImage.text = string.Empty;
            // '@' in the source text marks a line break in the picture text.
            string REPLACED = ImagesList[index].Replace("@", Environment.NewLine);
            TextAsImage.text = REPLACED;
            StartCoroutine(UpdateTextOneFrameAfter());

            // Switching from one picture to another keeps the blinds open and only swaps the text.
            if (lastPhotoUsed == -1)
            {
                LeanTween.value(blinds2, 60f, 700f, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
            }

            lastPhotoUsed = id;
        }
    }

    /// <summary>
    /// Changes the text again one frame after it was set, which makes TextMeshPro regenerate it in
    /// that frame.
    /// </summary>
    private IEnumerator UpdateTextOneFrameAfter()
    {
        yield return 1;
        TextAsImage.text += " ";
    }


    /// <summary>
    /// Tween callback that sets the blinds' height to the tweened value at a fixed width.
    /// </summary>
    private void UpdateHeight(float val)
    {
        Blinds.sizeDelta = new Vector2(536.73f, val);
    }

    #endregion


    /// <summary>
    /// Starts the tail fill unless it already ran for the loaded list, then resets the view at once
    /// without waiting for the coroutine.
    /// </summary>
    public void InstantiateCanvas()
    {
        if(!AreAllEntriesPopulated)
        {
            FinishPopulatingEntriesCoroutine = FinishPopulatingEntries_Coroutine();
            StartCoroutine(FinishPopulatingEntriesCoroutine);
        }

        ResetWordList();
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
    }

    public void HideImage()
    {
        // Clearing lastPhotoUsed means the next ShowPicture opens the blinds again.
        lastPhotoUsed = -1;
        LeanTween.value(blinds2, 700f, 50.2f, BlindsMovementDuration).setOnUpdate(UpdateHeight).setEase(easeType);
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        
        

    }

    /// <summary>
    /// Returns the view to its start state: content scrolled to the top, blinds closed at once, no
    /// glow, and English visible with Greek hidden in the header toggles and in each filled row.
    /// </summary>
    public void ResetWordList()
    {
        content_Container.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        PhotoGlow.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        lastPhotoUsed = -1;
        blinds2.GetComponent<RectTransform>().sizeDelta = BlindsClosedPosition;
        englishToggle.isShow = true;
        englishToggle.imageComponent.sprite = englishToggle.toggleShow;
        greekToggle.isShow = false;
        greekToggle.imageComponent.sprite = greekToggle.toggleHide;

        // Resets only rows that hold a sentence, while ShowAndHideAll touches the whole pool.
        for (int i = 0; i < EnglishSentencesList.Count; i++)
        {
            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().SetToVisible();
            WordListEntries[i].transform.GetChild(2).GetComponent<SimpleToggleButton>().isPressed = true;
            WordListEntries[i].ShowEnglishText();
            WordListEntries[i].isEnglishVisible = true;

            WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().SetToHidden();
            WordListEntries[i].transform.GetChild(4).GetComponent<SimpleToggleButton>().isPressed = false;
            WordListEntries[i].HideGreekText();
            WordListEntries[i].isGreekVisible = false;
        }
    }
    #endregion

}
