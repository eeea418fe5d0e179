/*
 * Builds five word-page scenes and ties each scene path to its builder through
 * StandIn.RegisterScene. Each builder starts a Page, adds logic components to page.module, then
 * makes UI objects with Kit and writes them into those components' fields, so the components
 * receive their parts as the scene is built. The word list and word search share WordData, which
 * fills a WordListManager with unit and lesson names and a twelve-slot list of text assets. Their
 * windows start inactive, and an Open button wakes them and then calls the manager's start-up
 * methods. The irregular verbs page builds row templates under an inactive holder and hands them
 * to two scrollers.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The word pages: a lesson's word list (two pages: Unit 1 Lesson 1 and Unit 2 Lesson 2), the word search, the
// irregular verbs table and a task that ends in a celebration. The words are the text files in Resources/WordLists,
// their sounds Resources/WordListSounds/<unit>/<lesson>/<id>, the verbs' sounds Resources/Irregular Verbs/<row>.
public static class WordPages
{
    /// <summary>
    /// Each scene path below is built from this folder, so moving the folder means changing only
    /// this constant.
    /// </summary>
    public const string Folder = "Assets/Scenes/Prejunior/Words/";
    public const string WordListU1L1 = Folder + "Word List Unit 1 Lesson 1.unity";
    public const string WordListU2L2 = Folder + "Word List Unit 2 Lesson 2.unity";
    public const string WordSearch = Folder + "Word Search.unity";
    public const string IrregularVerbs = Folder + "Irregular Verbs.unity";
    public const string Celebration = Folder + "Celebration Task.unity";

    // Infinitive, simple past, past participle, Greek.
    static readonly string[][] Verbs =
    {
        new[] { "be", "was/were", "been", "είμαι" },
        new[] { "go", "went", "gone", "πηγαίνω" },
        new[] { "eat", "ate", "eaten", "τρώω" },
        new[] { "see", "saw", "seen", "βλέπω" },
        new[] { "write", "wrote", "written", "γράφω" }
    };

    /// <summary>
    /// Both word lists share one builder and differ only in the unit and lesson they pass, which
    /// become page.manager's indices.
    /// </summary>
    public static void Register()
    {
        // With the index rule 6 * unit + lesson, (0, 0) picks slot 0 and (1, 1) picks slot 6 * 1 +
        // 1 = 7, the two slots WordData fills.
        StandIn.RegisterScene(WordListU1L1, () => BuildWordList(0, 0));
        StandIn.RegisterScene(WordListU2L2, () => BuildWordList(1, 1));
        StandIn.RegisterScene(WordSearch, BuildWordSearch);
        StandIn.RegisterScene(IrregularVerbs, BuildIrregularVerbs);
        StandIn.RegisterScene(Celebration, BuildCelebration);
    }

    // The lessons' word lists as the editor listed them (index 6 * unit + lesson) and the names in the sounds' paths.
    static WordListManager WordData(GameObject go)
    {
        WordListManager m = go.AddComponent<WordListManager>();
        m.UnitNames = new List<string> { "Unit 1", "Unit 2" };
        m.LessonNames = new List<string> { "Lesson 1", "Lesson 2" };
        // Twelve nulls are added first so that slots 0 and 7 can be assigned by index; every other
        // slot stays null.
        m.WordListTextAssets2 = new List<TextAsset>(new TextAsset[12]);
        m.WordListTextAssets2[0] = Resources.Load<TextAsset>("WordLists/Unit 1 Lesson 1");
        m.WordListTextAssets2[7] = Resources.Load<TextAsset>("WordLists/Unit 2 Lesson 2");
        return m;
    }

    /// <summary>
    /// Moves the pivot to the top left corner and returns the RectTransform, so a call can wrap a
    /// Kit result and still be chained or cast.
    /// </summary>
    static RectTransform TopLeft(GameObject go)
    {
        RectTransform rect = (RectTransform)go.transform;
        rect.pivot = new Vector2(0f, 1f);
        return rect;
    }

    // A vertical scroll view one row high at the page's left edge: its viewport ("<prefix>Viewport") and its content
    // ("<prefix>Verbs", a row per verb).
    static RectTransform VerbScroll(string prefix, Transform parent, float y, float w, out RectTransform viewport)
    {
        // A viewport 100 high shows one row. Its content is 100 * Verbs.Length high, which is 500
        // for the five verbs.
        viewport = TopLeft(Kit.Image(prefix + "Viewport", parent, -800f, y, w, 100f).gameObject);
        ScrollRect scroll = viewport.gameObject.AddComponent<ScrollRect>();
        scroll.horizontal = false;
        // Only vertical dragging is allowed, and with Unrestricted movement the content is not
        // held back at the viewport's edges.
        scroll.movementType = ScrollRect.MovementType.Unrestricted;
        scroll.content = TopLeft(Kit.Ui(prefix + "Verbs", viewport, 0f, 0f, w, 100f * Verbs.Length));
        return scroll.content;
    }

    // ---- the word list window, opened by its button, with its 90 rows ----

    static void BuildWordList(int unit, int lesson)
    {
        Page page = Page.Begin("Word List", false, true);
        // These indices sit on page.manager, which the Open button passes to
        // AttemptToLoadWordListTextAsset when it loads the lesson's words.
        page.manager.UnitIndex = unit;
        page.manager.LessonIndex = lesson;
        page.module.AddComponent<GrammarReferenceLogic>();
        WordListManager m = WordData(page.module);
        m.audioSource = page.module.AddComponent<AudioSource>();
        m.easeType = LeanTweenType.easeOutQuad;
        // The window stays hidden until the Open button below wakes it.
        GameObject window = Kit.Inactive(Kit.Ui("WordList", page.content, 0f, 0f, 1900f, 1000f));
        Kit.Button("Open", page.content, -800f, 450f, 200f, 80f, () =>
        {
            // On each press the window is woken first, then the text asset is loaded, then
            // InstantiateCanvas runs, in that order.
            window.SetActive(true);
            m.AttemptToLoadWordListTextAsset(page.manager);
            m.InstantiateCanvas();
        });
        // The English toggle gets ID 0 and the Greek toggle ID 1. ShowHide copies m.audioSource,
        // so the audio source must be set before these calls, as it is above.
        m.englishToggle = ShowHide(m, window.transform, "English", 0, -300f);
        m.greekToggle = ShowHide(m, window.transform, "Greek", 1, 200f);
        GameObject viewport = TopLeft(Kit.Ui("Viewport", window.transform, -940f, 380f, 1400f, 860f)).gameObject;
        // The container is 9000 high, enough for the 90 rows of 100 each.
        m.content_Container = TopLeft(Kit.Ui("Rows", viewport.transform, 0f, 0f, 1400f, 9000f)).gameObject;
        // All 90 rows are built ahead of time and start inactive. Row adds each one to
        // m.WordListEntries in order, so entry i carries id i + 1.
        for (int i = 0; i < 90; i++)
        {
            Row(m, m.content_Container.transform, i);
        }
        Image blinds = Kit.Image("Blinds", window.transform, 700f, 380f, 536.73f, 50f);
        // A top-middle pivot makes the blinds' height grow downward from their top edge.
        blinds.rectTransform.pivot = new Vector2(0.5f, 1f);
        m.Blinds = blinds.rectTransform;
        m.blinds2 = blinds.gameObject;
        m.TextAsImage = Kit.Text("PictureText", blinds.transform, "", 0f, -100f, 500f, 200f);
        // Both anchors sit at the blinds' top middle, so the picture text's position counts from
        // that point of the blinds.
        m.TextAsImage.rectTransform.anchorMin = m.TextAsImage.rectTransform.anchorMax = new Vector2(0.5f, 1f);
        Image glow = Kit.Image("PhotoGlow", window.transform, 0f, 0f, 100f, 100f);
        glow.raycastTarget = false;
        m.PhotoGlow = glow.gameObject;
    }

    // A language's show and hide buttons over its ToggleShowHide image.
    static ToggleShowHide ShowHide(WordListManager m, Transform parent, string language, int id, float x)
    {
        Image image = Kit.Image(language, parent, x, 450f, 240f, 80f, "Toggle show");
        ToggleShowHide toggle = image.gameObject.AddComponent<ToggleShowHide>();
        toggle.ID = id;
        toggle.imageComponent = image;
        toggle.toggleShow = Kit.Sprite("Toggle show");
        toggle.toggleHide = Kit.Sprite("Toggle hide");
        // The toggle takes the manager's audio source as it is at this moment, so m.audioSource
        // must already be set.
        toggle.audioSource = m.audioSource;
        toggle.toggleSound = Kit.Clip("Toggle", 0.2f);
        // Each button first updates the toggle's own state, then passes that toggle to
        // ShowAndHideAll. The two buttons sit 60 to either side of the image's centre.
        Kit.Button("Show", image.transform, -60f, 0f, 100f, 70f, () => { toggle.ShowPressed(true); m.ShowAndHideAll(toggle); });
        Kit.Button("Hide", image.transform, 60f, 0f, 100f, 70f, () => { toggle.HidePressed(true); m.ShowAndHideAll(toggle); });
        return toggle;
    }

    // Children: 0 speaker, 1 English, 2 its toggle, 3 Greek, 4 its toggle, 5 picture button.
    static void Row(WordListManager m, Transform parent, int i)
    {
        // Row i sits at y = -100 * i from the container's top: row 1 at 0, row 90 at -8900.
        GameObject row = Kit.Inactive(Kit.Ui("Row " + (i + 1), parent, 0f, -100f * i, 1400f, 100f));
        TopLeft(row);
        WordListComponent c = row.AddComponent<WordListComponent>();
        c.wordListManager = m;
        c.id = i + 1;
        m.WordListEntries.Add(c);
        // Children are created in the order the comment above lists, so reordering these calls
        // would shift the child indices.
        Kit.Image("Speaker", row.transform, 40f, -50f, 70f, 70f).gameObject.AddComponent<WordListSpeakerButton>();
        c.EnglishText = Kit.Text("English", row.transform, "", 373f, -48f, 480f, 100f);
        RowToggle(c, row.transform, "English toggle", true, 660f);
        c.GreekText = Kit.Text("Greek", row.transform, "", 971f, -45f, 480f, 100f);
        RowToggle(c, row.transform, "Greek toggle", false, 1260f);
        c.pictureButton = Kit.Image("Picture", row.transform, 1350f, -50f, 70f, 70f).gameObject;
        c.pictureButton.AddComponent<WordListImageButton>();
    }

    static void RowToggle(WordListComponent c, Transform row, string name, bool english, float x)
    {
        SimpleToggleButton toggle = Kit.Image(name, row, x, -50f, 70f, 70f).gameObject.AddComponent<SimpleToggleButton>();
        toggle.wordListComponent = c;
        toggle.isEnglish = english;
        // Each row starts with its English toggle pressed and its Greek toggle not pressed.
        toggle.isPressed = english;
    }

    // ---- the word search window: search, letter and lesson tabs, the list, the chosen word ----

    static void BuildWordSearch()
    {
        Page page = Page.Begin("Word Search", false, true);
        page.module.AddComponent<GrammarReferenceLogic>();
        WordSearchManager s = page.module.AddComponent<WordSearchManager>();
        // The search gets its own WordListManager on the same module, with the same lesson assets
        // as the word list.
        s.wordListManager = WordData(page.module);
        s.CompleteWordList = Resources.Load<TextAsset>("WordLists/Complete Word List");
        s.audioSource = page.module.AddComponent<AudioSource>();
        s.Orange = new Color(1f, 0.5f, 0f, 1f);
        GameObject window = Kit.Inactive(Kit.Ui("WordSearch", page.content, 0f, 0f, 1900f, 1000f));
        Transform w = window.transform;

        s.scrollArea = TopLeft(Kit.Ui("ScrollArea", w, -700f, 250f, 600f, 700f)).gameObject;
        s.scrollAreaRect = (RectTransform)s.scrollArea.transform;
        s.wordSearchScrollBar = Kit.Image("ScrollBar", w, -80f, -100f, 30f, 700f).gameObject;
        RectTransform container = TopLeft(Kit.Ui("Container", s.scrollArea.transform, 0f, 0f, 600f, 700f));
        container.anchorMin = container.anchorMax = new Vector2(0f, 1f);
        s.WordSearch_Container = container;
        // Both fields point at the same container.
        s.wordSearcContainer = container;
        // The number of blocks comes from the array already on WordSearchManager. Each block is
        // 700 high and stacked downward: block 1's centre is at -350, so it spans 0 to -700, and
        // block 2 spans -700 to -1400.
        for (int i = 0; i < s.WordSearchBlocks.Length; i++)
        {
            TextMeshProUGUI block = Kit.Text("Block " + (i + 1), container, "", 300f, -350f - 700f * i, 600f, 700f);
            block.rectTransform.anchorMin = block.rectTransform.anchorMax = new Vector2(0f, 1f);
            // Text does not take pointer hits unless raycastTarget is on, so it is switched on
            // here for the block's WordSearchComponent.
            block.raycastTarget = true;
            WordSearchComponent component = block.gameObject.AddComponent<WordSearchComponent>();
            component.manager = s;
            component.myTextBlock = block;
            s.WordSearchBlocks[i] = Kit.Inactive(block.gameObject);
        }
        // The lesson label starts hidden.
        s.ModuleLessonLabel = Kit.Inactive(Kit.Text("LessonLabel", w, "", -400f, 300f, 600f, 60f).gameObject);

        s.englishText = Kit.Text("English", w, "", 500f, 250f, 600f, 100f);
        s.greekText = Kit.Text("Greek", w, "", 500f, 100f, 600f, 100f);
        s.imageText = Kit.Text("PictureText", w, "", 500f, -100f, 600f, 200f);
        // The button is made with no action because its listener needs the WordSearchSpeaker,
        // which is added on the next line. The speaker is then hidden.
        Button speakerButton = Kit.Button("Speaker", w, 500f, -300f, 80f, 80f, null);
        s.speaker = speakerButton.gameObject.AddComponent<WordSearchSpeaker>();
        s.speaker.wordSearchManager = s;
        s.speaker.audioSource = s.audioSource;
        speakerButton.onClick.AddListener(s.speaker.SpeakerClicked);
        Kit.Inactive(speakerButton.gameObject);

        // The three tabs sit at x -700, -500 and -300, and each one's press calls its own reset
        // method on the manager.
        MyTabButton search = Tab(w, "SearchTab", -700f, s.ResetTheSearchTab);
        Image field = Kit.Image("Input", search.transform, 300f, -100f, 600f, 70f);
        s.wordInput = field.gameObject.AddComponent<TMP_InputField>();
        s.wordInput.textComponent = Kit.Text("Text", field.transform, "", 0f, 0f, 580f, 60f);
        // The typed text is discarded; the manager is only told that the field changed.
        s.wordInput.onValueChanged.AddListener(_ => s.ValueChangedInSearchInputField());

        MyTabButton letter = Tab(w, "LetterTab", -500f, s.ResetTheAlphabetTab);
        s.AlphabetStrip = Kit.Ui("Alphabet", letter.transform, 100f, -100f, 1040f, 50f).transform;
        for (int i = 0; i < 26; i++)
        {
            // A for loop's variable is shared by every lambda that captures it. Without this copy,
            // every letter's listener would pass 26.
            int index = i;
            // The letters a to z run from x -500 to -500 + 40 * 25 = 500, each 40 wide.
            TextMeshProUGUI text = Kit.Text(((char)('a' + i)).ToString(), s.AlphabetStrip, ((char)('a' + i)).ToString(), -500f + 40f * i, 0f, 40f, 50f);
            text.raycastTarget = true;
            text.gameObject.AddComponent<Button>().onClick.AddListener(() => s.LoadTheAlphabetList(index));
        }

        MyTabButton lesson = Tab(w, "LessonTab", -300f, s.ResetTheLessonTab);
        GameObject units = Kit.Ui("Units", lesson.transform, 0f, -100f, 500f, 100f);
        s.unitRollDowns = new RectTransform[2];
        for (int u = 0; u < 2; u++)
        {
            // Copied for the same closure reason. Unit and lesson are both u, so the buttons load
            // (0, 0) and (1, 1), the two lessons WordData loads.
            int unit = u;
            s.unitRollDowns[u] = (RectTransform)Kit.Ui("Unit " + (u + 1), units.transform, -120f + 240f * u, 0f, 233.04f, 0f).transform;
            Kit.Button("Lesson " + (u + 1), s.unitRollDowns[u], 0f, -60f, 200f, 60f, () => s.LoadTheUnitLessonList(unit, unit));
        }

        // Each tab lists the other two, giving every tab the set it must switch off when chosen.
        search.TheOtherTabs = new[] { letter, lesson };
        letter.TheOtherTabs = new[] { search, lesson };
        lesson.TheOtherTabs = new[] { search, letter };
        s.TheTabthatWeResetTo = search;
        // The search tab starts chosen and orange, while the other two tabs' child 0 starts
        // hidden, so only one tab's contents show at first.
        search.isSelected = true;
        search.myTabImage.sprite = search.OrangeTab;
        Kit.Inactive(letter.transform.GetChild(0).gameObject);
        Kit.Inactive(lesson.transform.GetChild(0).gameObject);
        // A press wakes the window, runs InstantiateCanvas, presses the tab stored as the one to
        // reset to, and then resets the search tab.
        Kit.Button("Open", page.content, -800f, 450f, 200f, 80f, () =>
        {
            window.SetActive(true);
            s.InstantiateCanvas();
            s.TheTabthatWeResetTo.TabPressed();
            s.ResetTheSearchTab();
        });
    }

    // A tab: its image turns orange when chosen and its child 0 (what the tab shows) comes on; a press resets the search.
    static MyTabButton Tab(Transform parent, string name, float x, UnityEngine.Events.UnityAction reset)
    {
        Button button = Kit.Button(name, parent, x, 450f, 180f, 70f, reset);
        MyTabButton tab = button.gameObject.AddComponent<MyTabButton>();
        tab.myTabImage = button.GetComponent<Image>();
        tab.OrangeTab = Kit.Sprite("Orange tab");
        tab.greyTab = Kit.Sprite("Grey tab");
        // Every tab starts grey; BuildWordSearch turns the search tab orange afterwards.
        tab.myTabImage.sprite = tab.greyTab;
        return tab;
    }

    // ---- the irregular verbs table: recycled rows, eyes per cell and per column, sounds; the rest revealed ----

    static void BuildIrregularVerbs()
    {
        Page page = Page.Begin("Irregular Verbs", true, true);
        page.module.AddComponent<GrammarReferenceLogic>();
        page.module.AddComponent<AudioSource>().playOnAwake = false;
        Texture eyeOpen = Kit.Sprite("Eye open").texture;
        Texture eyeClosed = Kit.Sprite("Eye closed").texture;
        // Templates under this inactive holder are inactive in the hierarchy, so they stay out of
        // view while they are copied.
        Transform prefabs = Kit.Inactive(new GameObject("Prefabs")).transform;

        // The row prefab: 0 sound, 1 eye, 2 infinitive, 3 sound, 4 eye, 5 simple past, 6 sound, 7 eye, 8 past
        // participle, 9 eye, 10 Greek.
        GameObject row = TopLeft(Kit.Ui("Row", prefabs, 0f, 0f, 1600f, 100f)).gameObject;
        row.AddComponent<RawImage>();
        string[] columns = { "Infinitive", "Simple past", "Past participle", "Greek" };
        // Each column k starts at x = 400k and adds a sound (the first three columns only), an eye
        // and a text. This gives children 0 to 2, 3 to 5 and 6 to 8, then eye 9 and text 10 for
        // Greek.
        for (int k = 0; k < 4; k++)
        {
            float x = 400f * k;
            // The past participle's sound gets PlaySound, and the infinitive and simple past get
            // PlaySoundIrregularVerbs.
            if (k == 2)
            {
                Kit.Image(columns[k] + " sound", row.transform, x + 40f, -50f, 60f, 60f, "Sound").gameObject.AddComponent<PlaySound>();
            }
            else if (k < 2)
            {
                Kit.Image(columns[k] + " sound", row.transform, x + 40f, -50f, 60f, 60f, "Sound").gameObject.AddComponent<PlaySoundIrregularVerbs>();
            }
            GameObject eye = Kit.Ui(columns[k] + " eye", row.transform, x + 110f, -50f, 60f, 60f);
            eye.AddComponent<RawImage>().texture = eyeOpen;
            // The eye's target is the column's text, created right after the eye, so it becomes
            // the next child.
            eye.AddComponent<EyeController>().target = Kit.Text(columns[k], row.transform, "", x + 270f, -50f, 240f, 80f).gameObject;
        }
        IrregularVerbsComponent rowParts = row.AddComponent<IrregularVerbsComponent>();
        // Indices 1, 4, 7 and 9 are the eyes in the layout above, so adding or removing a child
        // here breaks these lookups.
        rowParts.InfinitiveEye = row.transform.GetChild(1).GetComponent<EyeController>();
        rowParts.SimplePastEye = row.transform.GetChild(4).GetComponent<EyeController>();
        rowParts.PastParticipleEye = row.transform.GetChild(7).GetComponent<EyeController>();
        rowParts.GreekEye = row.transform.GetChild(9).GetComponent<EyeController>();

        // An empty prefix gives the objects the plain names "Viewport" and "Verbs".
        RectTransform verbs = VerbScroll("", page.content, 250f, 1600f, out RectTransform viewport);
        InfiniteScrollerForIrregularVerbs scroller = verbs.gameObject.AddComponent<InfiniteScrollerForIrregularVerbs>();
        scroller.scrollable = viewport;
        scroller.irregularVerbEntryPrefab = row;
        scroller.ContainerRect = verbs;
        scroller.secondaryColor = new Color(0.9f, 0.9f, 1f, 1f);
        scroller.binoculars = eyeClosed;
        scroller.glowingBinoculars = eyeOpen;
        // The two arrays run in column order, so index k reaches the same column's words and shown
        // flags.
        List<string>[] forms = { scroller.Infinite, scroller.SimplePast, scroller.PastParticiple, scroller.Greek };
        List<bool>[] shown = { scroller.isInfiniteSelected, scroller.isSimplePastSelected, scroller.isPastParticipleSelected, scroller.isGreekSelected };
        IrregularVerbsMainToggle[] toggles = new IrregularVerbsMainToggle[4];
        for (int k = 0; k < 4; k++)
        {
            // Each column list gets the five verbs' form k, and all five start shown.
            foreach (string[] verb in Verbs)
            {
                forms[k].Add(verb[k]);
                shown[k].Add(true);
            }
            // The header eyes sit at x -690, -290, 110 and 510, which is the row eyes' offset of
            // 110 from each 400-wide column starting at -800.
            GameObject eye = Kit.Ui(columns[k] + " eye", page.content, -800f + 400f * k + 110f, 300f, 60f, 60f);
            eye.AddComponent<RawImage>().texture = eyeOpen;
            toggles[k] = eye.AddComponent<IrregularVerbsMainToggle>();
            // This gives 2, 5 and 8 for the first three columns and 10 for Greek, the text
            // children of the row template.
            toggles[k].childindexNumber = k < 3 ? 3 * k + 2 : 10;
            toggles[k].isPressed = true;
            toggles[k].IrregularVerbsContainer = verbs;
            toggles[k].eyeVisible = eyeOpen;
            toggles[k].eyeHidden = eyeClosed;
            toggles[k].infiniteScrollerForIrregularVerbs = scroller;
        }
        // The scroller and the header toggles hold references to each other.
        scroller.infiniteButton = toggles[0];
        scroller.simplePastButton = toggles[1];
        scroller.pastParticleButton = toggles[2];
        scroller.greekButton = toggles[3];
        // The page area is resized by the GameMaster when the page opens: the rows are made then.
        page.area.gameObject.AddComponent<IrregularCanvasDetectChange>().infiniteScrollerForIrregularVerbs = scroller;

        // A plain scroller of infinitives (child 2 of its rows).
        GameObject simpleRow = TopLeft(Kit.Ui("SimpleRow", prefabs, 0f, 0f, 600f, 100f)).gameObject;
        simpleRow.AddComponent<RawImage>();
        // Sound and Eye are empty and come first, so the infinitive text is child 2.
        Kit.Ui("Sound", simpleRow.transform);
        Kit.Ui("Eye", simpleRow.transform);
        Kit.Text("Infinitive", simpleRow.transform, "", 300f, -50f, 400f, 80f);
        RectTransform simpleVerbs = VerbScroll("Simple", page.content, -100f, 600f, out RectTransform simpleViewport);
        SmartContentContainerManager smart = simpleVerbs.gameObject.AddComponent<SmartContentContainerManager>();
        smart.scrollable = simpleViewport;
        smart.irregularVerbEntryPrefab = simpleRow;
        smart.ContainerRect = simpleVerbs;
        // A new list is made from the scroller's infinitives, so later changes to one list do not
        // reach the other.
        smart.Infinite = new List<string>(scroller.Infinite);
        smart.secondaryColor = scroller.secondaryColor;

        // Twelve verbs: ten shown, the rest revealed one by one.
        GameObject table = Kit.Ui("Table", page.content, 500f, -250f, 600f, 600f);
        ShowRemainingIrregularVerbs remaining = table.AddComponent<ShowRemainingIrregularVerbs>();
        // Verb i is placed in column i / 6 and row i % 6. For example, "drink" (i = 7) lands at x
        // 150, y 200. Only the first ten are active, so "have" and "see" start hidden.
        string[] all = "be begin break bring buy come do drink eat go have see".Split(' ');
        for (int i = 0; i < all.Length; i++)
        {
            GameObject verb = Kit.Text(all[i], table.transform, all[i], -150f + 300f * (i / 6), 250f - 50f * (i % 6), 280f, 50f).gameObject;
            verb.SetActive(i < 10);
        }
        Kit.Button("ShowRest", page.content, 500f, -500f, 200f, 60f, remaining.ShowTheRemainingIrregularVerbs);
    }

    // ---- tap the tiles in order; the finished task starts a random celebration ----

    static void BuildCelebration()
    {
        Page page = Page.Begin("Tap in order", true, true);
        ShowLogic logic = page.module.AddComponent<ShowLogic>();
        page.module.AddComponent<AudioSource>().playOnAwake = false;
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        string[] items = { "one", "two" };
        // The array is sized to the two items and filled in the loop with the tiles themselves.
        logic.ImagesToDisableWithCelebration = new Image[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            // Tiles sit at x -200 and 200. Their shadow and button children take no hits, so
            // presses land on the tile.
            Image tile = Kit.Image("Tile " + (i + 1), page.content, -200f + 400f * i, 0f, 200f, 200f);
            Kit.Image("Shadow", tile.transform, 0f, 0f, 200f, 200f).raycastTarget = false;
            Kit.Image("Button", tile.transform, 0f, 0f, 180f, 180f).raycastTarget = false;
            ClickableTile clickable = tile.gameObject.AddComponent<ClickableTile>();
            clickable.showLogic = logic;
            // Steps are numbered from 1.
            clickable.step = i + 1;
            logic.ImagesToDisableWithCelebration[i] = tile;
            // Each item's text starts hidden under its tile and is added to ItemsToShow in tile
            // order.
            logic.ItemsToShow.Add(Kit.Inactive(page.Text("Item " + (i + 1), items[i], -200f + 400f * i, -200f, 200f).gameObject));
        }
        // The celebration templates are kept under an inactive holder.
        Transform prefabs = Kit.Inactive(new GameObject("Prefabs")).transform;
        page.module.AddComponent<TaskCelebrationManager>().TypesOfCelebrationsAvailable = new[]
        {
            TextAndBalloons(prefabs),
            BlackWithText(prefabs)
        };
    }

    static GameObject TextAndBalloons(Transform prefabs)
    {
        GameObject root = Kit.Canvas("TextAndBalloons", 20).gameObject;
        root.transform.SetParent(prefabs, false);
        Image panel = root.AddComponent<Image>();
        // The background panel starts fully transparent.
        panel.color = Color.clear;
        Tc_TextAndBallons c = root.AddComponent<Tc_TextAndBallons>();
        c.backgroundPanel = panel;
        c.TextObject = Kit.Text("Text", root.transform, "", 0f, 0f, 800f, 200f).gameObject;
        c.VictoryClips = new[] { Kit.Clip("Victory", 2f) };
        // The ball is placed under the inactive holder rather than under the celebration's canvas,
        // at y 640.
        Image ball = Kit.Image("Ball", prefabs, 0f, 640f, 100f, 100f);
        ball.raycastTarget = false;
        c.Ball = ball.gameObject;
        c.BallImages = new[] { Kit.Sprite("Bowling ball"), Kit.Sprite("Basketball") };
        c.BalloonImages = Kit.Sprites("Balloon", 2);
        // A bowling ball speeds up all the way down; a basketball lands at 40% of the time and stays.
        c.bowlingBallCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));
        // Keyframe's arguments are time, value, in-tangent and out-tangent. The steep out-tangent
        // of 5 gives the fast start, and the flat keys from 0.4 to 1 hold the value at 1.
        c.BasketBallCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 5f), new Keyframe(0.4f, 1f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f));
        c.BZCurves = new SumBezierCurves[2];
        // The two paths mirror each other in x: path 1 starts at (-600, -300) and path 2 at (600,
        // -300), both pass y 300 and both end at (0, 0), with four points per segment.
        for (int k = 0; k < 2; k++)
        {
            GameObject curve = Kit.Ui("Path " + (k + 1), root.transform, 0f, 0f, 10f, 10f);
            c.BZCurves[k] = curve.AddComponent<SumBezierCurves>();
            GameObject segment = Kit.Ui("Segment", curve.transform, 0f, 0f, 10f, 10f);
            float side = k == 0 ? 1f : -1f;
            Vector2[] points = { new Vector2(-600f * side, -300f), new Vector2(-300f * side, 300f), new Vector2(300f * side, 300f), new Vector2(0f, 0f) };
            foreach (Vector2 p in points)
            {
                Kit.Ui("Point", segment.transform, p.x, p.y, 10f, 10f);
            }
        }
        return root;
    }

    static GameObject BlackWithText(Transform prefabs)
    {
        GameObject root = Kit.Canvas("BlackWithText", 20).gameObject;
        root.transform.SetParent(prefabs, false);
        TC_BlackWithText c = root.AddComponent<TC_BlackWithText>();
        c.backgroundPanel = Kit.Image("Black", root.transform, 0f, 0f, 1920f, 1080f);
        c.backgroundPanel.color = Color.black;
        c.Text = Kit.Text("Text", root.transform, "Well done!", 0f, 0f, 800f, 200f).gameObject;
        // The return button deactivates this celebration's own root object.
        c.returnbuttonRect = Kit.Button("Return", root.transform, 0f, -640f, 300f, 100f, () => root.SetActive(false)).GetComponent<RectTransform>();
        return root;
    }
}
