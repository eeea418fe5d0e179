/*
 * Builds the five flashcard scenes in code, and Register pairs each scene path with its builder.
 * Card turns a 1-based id into a Flashcard from Words, and every builder draws its cards from it.
 * The browser and the presentation share Carousel, which lays out three card frames, two
 * four-point paths and the sound buttons, then hands them to the manager through fields named by
 * string. The review, memory and brief scenes are built in world space from the World, Sprite,
 * Collider, Text3D and WorldButton helpers. The builders create objects and set fields, and the
 * attached components supply the behaviour.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The flashcard scenes: the browser (the main menu's cart), the presentation, the review, the memory game and the
// brief review. The cards: a word each (its picture a blank sprite named by the word), one to three silent clips
// with their texts; numbered from 1 in the order of Words.
public static class FlashcardScenes
{
    /// <summary>
    /// Each path is both the key handed to RegisterScene and the value the tests pass to StartAt.
    /// </summary>
    public const string Browser = "Assets/Scenes/Prejunior/Flashcards.unity";
    public const string Presentation = "Assets/Scenes/Prejunior/Flashcards/Presentation.unity";
    public const string Review = "Assets/Scenes/Prejunior/Flashcards/Review.unity";
    public const string Memory = "Assets/Scenes/Prejunior/Flashcards/Memory Game.unity";
    public const string Brief = "Assets/Scenes/Prejunior/Flashcards/Brief Review.unity";

    /// <summary>
    /// Card id n reads Words[n - 1], so this order fixes every id: 57 words, with ant as 1, nest as
    /// 27 and star as 57. Splitting on single spaces needs exactly one space between words,
    /// including where the string pieces join.
    /// </summary>
    public static readonly string[] Words = ("ant apple arm bag ball bed cat cake cup dog doll duck egg eye fish frog girl goat hat hen "
        + "ink jam kite lamp leg milk nest nut owl pen pig queen rat red sun sock tent toy umbrella van vet web box yak zoo bird car "
        + "bus tree hand door book chair desk fan map star").Split(' ');

    // FlashCardManager keeps the first 26 cards and loads the others through Addressables (referenceList[id - 27]);
    // its Awake loads referenceList[30] into FlashCardList[56], so it needs 57 cards at least.
    const int Stored = 26;

    /// <summary>
    /// Each call pairs one scene path with the builder that lays out that scene.
    /// </summary>
    public static void Register()
    {
        StandIn.RegisterScene(Browser, BuildBrowser);
        StandIn.RegisterScene(Presentation, BuildPresentation);
        StandIn.RegisterScene(Review, BuildReview);
        StandIn.RegisterScene(Memory, BuildMemory);
        StandIn.RegisterScene(Brief, BuildBrief);
    }

    /// <summary>
    /// The word is Words[id - 1], so ids run from 1 to Words.Length and any other id throws. The
    /// word also names the card, its sprite and its clips.
    /// </summary>
    public static Flashcard Card(int id)
    {
        string word = Words[id - 1];
        Flashcard card = ScriptableObject.CreateInstance<Flashcard>();
        card.name = word;
        card.sprite = Kit.Sprite(word);
        card.Id = id;
        string[] texts = { word, "the " + word, "This is the " + word + "." };
        // The loop adds id % 3 + 1 clips with matching texts. For example, ant (1) gets "ant 1"
        // and "ant 2", apple (2) gets three clips, and cup (9) gets only "cup 1". texts needs just
        // three entries because id % 3 never exceeds 2.
        for (int i = 0; i <= id % 3; i++)
        {
            card.soundbytes.Add(Kit.Clip(word + " " + (i + 1)));
            card.soundbyteTexts.Add(texts[i]);
        }
        return card;
    }

    /// <summary>
    /// The clickable texts of the browser and presentation are built here. raycastTarget is
    /// switched on so pointer events reach the word blocks and search buttons, and the text is made
    /// white.
    /// </summary>
    static TextMeshProUGUI Label(string name, Transform parent, string text, float x, float y, float w = 200f, float h = 50f)
    {
        TextMeshProUGUI label = Kit.Text(name, parent, text, x, y, w, h);
        label.raycastTarget = true;
        label.color = Color.white;
        return label;
    }

    static void Back(Transform parent)
    {
        // Puts BackToMainMenuButton on an image near the top-left of the 1920 by 1080 layout; each
        // builder ends with this call.
        Kit.Image("Back", parent, -880f, 480f, 100f, 80f).gameObject.AddComponent<BackToMainMenuButton>();
    }

    // The three cards (frame image: child 0 the picture, child idChild the card's number) with their paths, and the
    // card's sound buttons (0-4, 5 Play All, 6 its frame), on the fields that both carousels' managers name alike.
    static void Carousel<TButton>(MonoBehaviour manager, Transform parent, int idChild, Action<Transform> soundPressed, UnityEngine.Events.UnityAction playAllPressed)
        where TButton : MonoBehaviour
    {
        // A full-screen container gives the card frames and the path points one coordinate space.
        Transform cards = Kit.Ui("Cards", parent, 0f, 0f, 1920f, 1080f).transform;
        // Each name is used three ways: it is parsed into FlashCardStatus, prefixed onto the
        // manager's field names ("mainFlashcard", "mainFlashcardImage"), and compared to choose
        // scale and visibility. CardA is previous at x -260, CardB is next at x 660 and CardC is
        // main at x 200.
        string[] names = { "previous", "next", "main" };
        float[] xs = { -260f, 660f, 200f };
        for (int i = 0; i < 3; i++)
        {
            string status = names[i];
            Image frame = Kit.Image("Card" + (char)('A' + i), cards, xs[i], 60f, 500f, 600f, "card frame");
            frame.transform.localScale = Vector3.one * (status == "main" ? 1f : 0.4f);
            Image picture = Kit.Image("Picture", frame.transform, 0f, 40f, 440f, 440f, "blank");
            picture.gameObject.AddComponent<Coffee.UIEffects.UIEffect>();
            // Only the presentation (idChild 2) adds Shadow, which pushes the Id text from child 1
            // to child 2. This is why the caller passes the index of the Id child.
            if (idChild == 2)
            {
                Kit.Ui("Shadow", frame.transform);
            }
            Kit.Text("Id", frame.transform, "", 0f, -250f, 200f, 60f);
            TButton button = frame.gameObject.AddComponent<TButton>();
            Kit.Set(button, "manager", manager);
            Kit.Set(button, "flashCardStatus", Enum.Parse<FlashCardStatus>(status));
            Kit.Set(manager, status + "Flashcard", frame.transform);
            Kit.Set(manager, status + "FlashcardImage", picture);
            // Only the main frame starts visible at full scale; the side frames are shrunk to 0.4
            // and hidden.
            frame.gameObject.SetActive(status == "main");
        }
        // Each path has four points. The first and last sit at card height y 60 on a slot's x, and
        // the middle two rise to y 220. So rightPoints arc from the next slot (660) to the main
        // slot (200), and leftPoints arc from main (200) to previous (-260).
        float[][] right = { new[] { 660f, 60f }, new[] { 560f, 220f }, new[] { 300f, 220f }, new[] { 200f, 60f } };
        float[][] left = { new[] { 200f, 60f }, new[] { 100f, 220f }, new[] { -160f, 220f }, new[] { -260f, 60f } };
        List<Transform> rightPoints = new List<Transform>();
        List<Transform> leftPoints = new List<Transform>();
        for (int i = 0; i < 4; i++)
        {
            rightPoints.Add(Kit.Ui("Right" + i, cards, right[i][0], right[i][1]).transform);
            leftPoints.Add(Kit.Ui("Left" + i, cards, left[i][0], left[i][1]).transform);
        }
        Kit.Set(manager, "rightPoints", rightPoints);
        Kit.Set(manager, "leftPoints", leftPoints);

        Transform sounds = Kit.Ui("Sounds", parent, 200f, -420f, 1200f, 160f).transform;
        // The five sound buttons sit 240 apart, from x -480 to 480, and all start hidden.
        for (int i = 0; i < 5; i++)
        {
            Button sound = Kit.Button("Sound" + (i + 1), sounds, -480f + i * 240f, 40f, 220f, 60f, null);
            Kit.Text("Text", sound.transform, "", 0f, 0f, 220f, 60f).color = Color.black;
            // sound is declared inside the loop, so each listener captures its own button and
            // passes that button's transform to soundPressed.
            sound.onClick.AddListener(() => soundPressed(sound.transform));
            sound.gameObject.SetActive(false);
        }
        Button playAll = Kit.Button("PlayAll", sounds, 0f, -40f, 220f, 60f, playAllPressed);
        TextMeshProUGUI playAllText = Kit.Text("Text", playAll.transform, "Play All", 0f, 0f, 220f, 60f);
        playAllText.color = Color.black;
        Kit.Set(manager, "playAllText", playAllText);
        playAll.gameObject.SetActive(false);
        Kit.Inactive(Kit.Ui("PlayAllFrame", sounds, 0f, -40f, 240f, 70f));
        Kit.Set(manager, "soundButtonsContainer", sounds);
        // The AudioSource goes on the manager's own object.
        Kit.Set(manager, "audioSource", manager.gameObject.AddComponent<AudioSource>());
    }

    // Tabs All / Lessons / Letters / Categories (the last three open their panels of buttons), the word list (two
    // text blocks of up to 100 links), the carousel and the sound buttons.
    static void BuildBrowser()
    {
        Canvas canvas = Kit.Canvas("Game_canvas");
        Transform top = Kit.Ui("Top", canvas.transform, 0f, 540f, 1920f, 10f).transform;
        Kit.Text("Title", top, "Flashcards", 0f, 60f, 600f, 80f);
        FlashCardManager manager = Kit.Ui("FlashCardManager", canvas.transform, 0f, 0f, 1920f, 1080f).AddComponent<FlashCardManager>();

        // Cards 1 to 26 go straight into FlashCardList. From 27 on, each card is registered as an
        // addressable under "Flashcards/<word>" and reached through referenceList[id - 27], so
        // nest (27) is referenceList[0] and star (57) is referenceList[30]. FlashCardList keeps
        // all 57 slots, with indices 26 to 56 left null here.
        int count = Words.Length;
        manager.FlashCardList = new Flashcard[count];
        manager.referenceList = new AssetReference[count - Stored];
        for (int id = 1; id <= count; id++)
        {
            if (id <= Stored)
            {
                manager.FlashCardList[id - 1] = Card(id);
                continue;
            }
            StandIn.RegisterAddressable("Flashcards/" + Words[id - 1], Card(id));
            manager.referenceList[id - 1 - Stored] = new AssetReference("Flashcards/" + Words[id - 1]);
        }
        // namesList is given the Words array itself, not a copy.
        manager.namesList = Words;
        // lesson 1: ant bag cat dog; lesson 2: nest nut owl pen (loaded through Addressables)
        manager.FlashCardsPerLessonTXT = new TextAsset("1$4$7$10\n27$28$29$30");
        // animals, food, things
        manager.FlashCardsPerCategoryTXT = new TextAsset("1$7$10$12$16\n2$8$22$26\n4$5$6$9");

        // Top pivots make the list and its container extend downward from their top edges.
        RectTransform list = (RectTransform)Kit.Ui("WordList", canvas.transform, -760f, 340f, 320f, 820f).transform;
        list.pivot = new Vector2(0.5f, 1f);
        RectTransform container = (RectTransform)Kit.Ui("Container", list, 0f, 0f, 320f, 1740f).transform;
        container.pivot = new Vector2(0.5f, 1f);
        manager.scrollableRectTransform = list;
        manager.wordSearchContainerRect = container;
        manager.FlashCardBlocks = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Block i starts 1700 times i below the container's top, so Block1 begins where Block0
            // ends.
            TextMeshProUGUI block = Label("Block" + i, container, "", 0f, -1700f * i, 300f, 1700f);
            block.rectTransform.pivot = new Vector2(0.5f, 1f);
            block.fontSize = 24f;
            block.alignment = TextAlignmentOptions.TopLeft;
            FlashCardBlockComponent blockComponent = block.gameObject.AddComponent<FlashCardBlockComponent>();
            blockComponent.manager = manager;
            blockComponent.myTextBlock = block;
            manager.FlashCardBlocks[i] = block.gameObject;
        }
        // Only Block0 is shown at start.
        manager.FlashCardBlocks[1].SetActive(false);

        // idChild is 1 because the browser adds no Shadow, so Id is the frame's child 1.
        Carousel<FlashCardButton>(manager, canvas.transform, 1, manager.AudioButtonPressed, manager.PlayAllSounds);
        manager.DisplayedWord = Kit.Text("Word", canvas.transform, "", 200f, -300f, 600f, 80f);

        FlashcardsController controller = Kit.Ui("Flashcards", canvas.transform, -700f, 440f, 500f, 100f).AddComponent<FlashcardsController>();
        controller.flashCardManager = manager;
        controller.title = (RectTransform)top.Find("Title");
        // The value -1 matches none of the tab indices 0 to 3.
        controller.oldSelectedTab = -1;
        Transform tabs = Kit.Ui("Tabs", controller.transform, 0f, 0f, 500f, 60f).transform;
        Transform panels = Kit.Ui("Panels", controller.transform, 0f, -120f, 500f, 200f).transform;
        string[] tabNames = { "All", "Lessons", "Letters", "Categories" };
        // All has no search buttons, so its panel stays empty.
        string[][] buttons = { new string[0], new[] { "Lesson 1", "Lesson 2" }, new[] { "A", "B", "C" }, new[] { "Animals", "Food", "Things" } };
        for (int t = 0; t < 4; t++)
        {
            Image tab = Kit.Image(tabNames[t], tabs, -180f + t * 120f, 0f, 110f, 50f, "tab");
            tab.gameObject.AddComponent<FlashcardsTab>().flashcardsController = controller;
            Kit.Text("Text", tab.transform, tabNames[t], 0f, 0f, 110f, 50f);
            controller.tabs.Add(tab);
            GameObject panel = Kit.Ui(tabNames[t] + "Panel", panels, 0f, 0f, 500f, 200f);
            // tabs and tabPanels are filled in the same order, so one index addresses both. Every
            // panel starts inactive.
            controller.tabPanels.Add(Kit.Inactive(panel));
            Transform grid = Kit.Ui("Grid", panel.transform, 0f, 0f, 500f, 200f).transform;
            for (int b = 0; b < buttons[t].Length; b++)
            {
                GameObject button = Label(buttons[t][b], grid, buttons[t][b], -180f + b * 150f, 0f, 140f, 50f).gameObject;
                FlashCardSearchSelectionButton search = button.AddComponent<FlashCardSearchSelectionButton>();
                search.manager = manager;
                // The cast uses tab index t as the mode's numeric value, so FlashcardSearchMode
                // must follow the order of tabNames: All, Lessons, Letters, Categories.
                search.searchMode = (FlashcardSearchMode)t;
            }
        }
        StarMovement stars = Kit.Ui("Stars", controller.transform, 0f, 0f, 500f, 60f).AddComponent<StarMovement>();
        stars.Stars = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            stars.Stars[i] = Kit.Image("Star", stars.transform, 0f, 0f, 16f, 16f, "star").gameObject;
        }
        stars.underScore = Kit.Image("Underscore", stars.transform, 0f, -30f, 110f, 6f, "underscore").gameObject;
        // The stars start aimed at the All tab's rect.
        stars.target = controller.tabs[0].rectTransform;
        controller.starMovement = stars;
        Back(canvas.transform);
    }

    /// <summary>
    /// Adds an entry of the given event type whose callback discards the event data and calls
    /// action.
    /// </summary>
    static void Trigger(EventTrigger trigger, EventTriggerType type, Action action)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(data => action());
        trigger.triggers.Add(entry);
    }

    // The word list (hover highlights a word, a click selects it) beside the carousel of six cards.
    static void BuildPresentation()
    {
        Canvas canvas = Kit.Canvas("Game_canvas");
        FlashcardsPresentationManager manager = Kit.Ui("PresentationManager", canvas.transform, 0f, 0f, 1920f, 1080f).AddComponent<FlashcardsPresentationManager>();
        // The presentation holds only cards 1 to 6 (ant to bed) and uses no Addressables.
        manager.FlashCardList = new Flashcard[6];
        for (int id = 1; id <= 6; id++)
        {
            manager.FlashCardList[id - 1] = Card(id);
        }
        RectTransform list = (RectTransform)Kit.Ui("WordList", canvas.transform, -760f, 340f, 320f, 820f).transform;
        list.pivot = new Vector2(0.5f, 1f);
        // One text block holds the whole word list, and its EventTrigger reports enter, exit and
        // press.
        manager.blockText = Label("Words", list, "", 0f, 0f, 300f, 800f);
        manager.blockText.rectTransform.pivot = new Vector2(0.5f, 1f);
        manager.blockText.alignment = TextAlignmentOptions.TopLeft;
        EventTrigger trigger = manager.blockText.gameObject.AddComponent<EventTrigger>();
        Trigger(trigger, EventTriggerType.PointerEnter, manager.CursorEnteredWordList);
        Trigger(trigger, EventTriggerType.PointerExit, manager.CursorExitedWordList);
        Trigger(trigger, EventTriggerType.PointerDown, manager.WordClicked);

        // idChild is 2 because this carousel adds Shadow before Id.
        Carousel<FlashCardPresentationButton>(manager, canvas.transform, 2, manager.AudioButtonPressed, manager.PlayAllSounds);
        // Here Word lives inside NameBox rather than on the canvas, which is why the tests look in
        // both places.
        manager.nameBoxRect = (RectTransform)Kit.Image("NameBox", canvas.transform, 200f, -300f, 300f, 130f, "name box").transform;
        manager.DisplayedWord = Kit.Text("Word", manager.nameBoxRect, "", 0f, 0f, 240f, 80f);
        Back(canvas.transform);
    }

    /// <summary>
    /// SetParent with false keeps the local values, so localPosition is relative to parent. A null
    /// parent leaves the object at the scene root.
    /// </summary>
    static Transform World(string name, Transform parent, float x, float y, float z = 0f)
    {
        Transform t = new GameObject(name).transform;
        t.SetParent(parent, false);
        t.localPosition = new Vector3(x, y, z);
        return t;
    }

    static SpriteRenderer Sprite(string name, Transform parent, string sprite, float x = 0f, float y = 0f, float z = 0f)
    {
        SpriteRenderer renderer = World(name, parent, x, y, z).gameObject.AddComponent<SpriteRenderer>();
        renderer.sprite = Kit.Sprite(sprite);
        return renderer;
    }

    /// <summary>
    /// The review and brief cards pass false here, so they start unclickable.
    /// </summary>
    static BoxCollider2D Collider(Component on, float w, float h, bool enabled = true)
    {
        BoxCollider2D box = on.gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.enabled = enabled;
        return box;
    }

    /// <summary>
    /// Font size 1 in an 8 by 1 rect sizes the text for world units rather than canvas pixels.
    /// </summary>
    static TextMeshPro Text3D(string name, Transform parent, string text, float y)
    {
        TextMeshPro tmp = Kit.Ui(name, parent, 0f, y, 8f, 1f).AddComponent<TextMeshPro>();
        tmp.fontSize = 1f;
        tmp.text = text;
        return tmp;
    }

    // A button in the world: a sprite with a collider, child 1 its glow (on while the pointer is over it).
    static T WorldButton<T>(string name, Transform parent, float x, float y) where T : Component
    {
        SpriteRenderer button = Sprite(name, parent, name, x, y);
        Collider(button, 1f, 1f);
        Sprite("Icon", button.transform, name + " icon");
        Kit.Inactive(Sprite("Glow", button.transform, "glow").gameObject);
        return button.gameObject.AddComponent<T>();
    }

    // Three cards dealt face down from the template (child 0), then laid out; one picked, its texts on the
    // banner and its clips on the audio buttons.
    static void BuildReview()
    {
        // The manager sits on a root object outside any canvas, with its AudioSource beside it.
        FlashcardReviewManager manager = new GameObject("Review").AddComponent<FlashcardReviewManager>();
        manager.gameObject.AddComponent<AudioSource>();
        // Cards 2, 7 and 6 are apple, cat and bed.
        manager.arrayOfFlashcards = new[] { Card(2), Card(7), Card(6) };
        manager.purpleColor = new Color(0.5f, 0f, 0.5f, 1f);
        SpriteRenderer card = Sprite("Card", manager.transform, "card back", 0f, -8f, 1f);
        Sprite("Picture", card.transform, "blank");
        Text3D("Name", World("Label", card.transform, 0f, -1.2f), "", 0f);
        // The card's 2 by 3 collider is created disabled and handed to FlashCardReviewButton.
        card.gameObject.AddComponent<FlashCardReviewButton>().boxCollider2D = Collider(card, 2f, 3f, false);

        // The environment root sits at z 12, behind the card at z 1.
        Transform env = World("Environment", null, 0f, 0f, 12f);
        FlashCardReviewEnviroment environment = env.gameObject.AddComponent<FlashCardReviewEnviroment>();
        environment.leftCurtain = Sprite("LeftCurtain", env, "curtain", -4f, 0f).gameObject;
        environment.rightCurtain = Sprite("RightCurtain", env, "curtain", 4f, 0f).gameObject;
        environment.cloud1 = Sprite("Cloud1", env, "cloud", -3f, 6f).gameObject;
        environment.cloud2 = Sprite("Cloud2", env, "cloud", 3f, 5f).gameObject;
        environment.pathPoints = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            // For i 0 to 3, x is -6, -4.5, -3 and -1.5; for i 4 to 7, x is 2, 3.5, 5 and 6.5. y is
            // 2 at each group's ends and 3 for its middle two points, so each group forms a raised
            // arc.
            environment.pathPoints[i] = World("Point" + i, env, (i < 4 ? -6f : 2f) + i % 4 * 1.5f, 2f + (i % 4 == 1 || i % 4 == 2 ? 1f : 0f));
        }
        // The banner starts at (-7.78, 14), and its Lines child holds the five text lines.
        SpriteRenderer banner = Sprite("Banner", null, "banner", -7.78f, 14f);
        Transform lines = World("Lines", banner.transform, 0f, 0f);
        for (int i = 0; i < 5; i++)
        {
            // The lines step down by 1.4, from y 1.5 to -4.1, and start in purpleColor.
            Text3D("Line" + (i + 1), lines, "", 1.5f - i * 1.4f).color = manager.purpleColor;
        }
        environment.banner = banner.gameObject;
        manager.enviromentScript = environment;

        // The Return button sits at the scene root, and its component is fetched back so it can be
        // given the manager.
        environment.returnButton = WorldButton<ReviewTenReturnButton>("Return", null, 5.8f, -4f).gameObject;
        environment.returnButton.GetComponent<ReviewTenReturnButton>().manager = manager;
        Transform buttons = World("AudioButtons", null, 0f, 0f);
        manager.buttonsContainer = buttons;
        for (int i = 0; i < 5; i++)
        {
            // Audio1 to Audio5 sit at x -10.67, at y 3, 1.6, 0.2, -1.2 and -2.6.
            WorldButton<FlashcardsReviewPlayAudioButton>("Audio" + (i + 1), buttons, -10.67f, 3f - i * 1.4f).manager = manager;
        }
        FlashcardReviewPlayAllButton playAll = WorldButton<FlashcardReviewPlayAllButton>("PlayAll", null, -8.3f, -4.5f);
        playAll.manager = manager;
        // The same Text3D is assigned to both the button and the manager.
        playAll.playAllText = manager.playAllText = Text3D("Text", playAll.transform, "Play All", 0f);
        // The review builds no canvas of its own, so Back gets a new Game_canvas.
        Back(Kit.Canvas("Game_canvas").transform);
    }

    // Ten face-down cards (the card's own RawImage shows the flipped card, child 0 its hover glow, child 1 its
    // back) for five pairs drawn from six flashcards; two 3D cards flip on their render textures.
    static void BuildMemory()
    {
        Canvas canvas = Kit.Canvas("Game_canvas");
        Transform board = Kit.Ui("Board", canvas.transform, 0f, 0f, 1600f, 900f).transform;
        Transform container = Kit.Ui("Container", board, 0f, 0f, 1600f, 900f).transform;
        GameObject cards = Kit.Ui("Cards", container, 0f, 0f, 1600f, 900f);
        cards.AddComponent<AudioSource>();
        FlashCard_Controller controller = cards.AddComponent<FlashCard_Controller>();
        controller.FlashCards = new Flashcard[6];
        for (int id = 1; id <= 6; id++)
        {
            controller.FlashCards[id - 1] = Card(id);
        }
        for (int i = 0; i < 10; i++)
        {
            // Slot i sits at x -480 + (i % 5) times 240 and y 150 - (i / 5) times 300, using
            // integer division, which gives two rows of five. For example, i 7 gives (0, -150).
            RawImage card = Kit.Ui("Card" + (i + 1), cards.transform, -480f + i % 5 * 240f, 150f - i / 5 * 300f, 200f, 260f).AddComponent<RawImage>();
            // Color.clear keeps the card's own RawImage invisible until it is given the flipped
            // card.
            card.color = Color.clear;
            Kit.Inactive(Kit.Image("Hover", card.transform, 0f, 0f, 220f, 280f, "card glow").gameObject);
            RawImage back = Kit.Ui("Back", card.transform, 0f, 0f, 200f, 260f).AddComponent<RawImage>();
            back.texture = Kit.Sprite("card back").texture;
            // The back carries the card-back texture and FlashCardGame_FlashCard, which makes it
            // the object the player clicks.
            back.gameObject.AddComponent<FlashCardGame_FlashCard>();
        }
        for (int i = 1; i <= 2; i++)
        {
            // Flip1 is placed at x 20 and Flip2 at x 40, at the scene root away from the canvas.
            // Each Pivot is turned 180 degrees about y.
            Transform pivot = World("Pivot", World("Flip" + i, null, i * 20f, 0f), 0f, 0f);
            pivot.localEulerAngles = new Vector3(0f, 180f, 0f);
            Sprite("Front", pivot, "blank");
            // Each flip renders into its own 256 by 256 texture without a depth buffer.
            RenderTexture texture = new RenderTexture(256, 256, 0);
            texture.name = "Flip" + i;
            // With i as 1 or 2, the field names are Texture1, cardActions1 and VFX1, and the same
            // with 2.
            Kit.Set(controller, "Texture" + i, texture);
            Kit.Set(controller, "cardActions" + i, pivot.parent.gameObject.AddComponent<CardAnimatingActions>());
            Kit.Set(controller, "VFX" + i, Kit.Inactive(Kit.Image("Sparkles" + i, canvas.transform, 0f, 0f, 200f, 200f, "sparkles").gameObject));
        }
        controller.cardName = Kit.Text("CardName", canvas.transform, "", 0f, -420f, 600f, 80f);
        controller.popSound = Kit.Clip("pop", 0.3f);
        controller.flipCard = Kit.Clip("flip card", 0.3f);
        // The celebration text and the PlayAgain button both start inactive.
        controller.celebrationCanvas = Kit.Inactive(Kit.Text("Celebration", canvas.transform, "Well done!", 0f, 0f, 800f, 200f).gameObject);
        GameObject again = Kit.Image("PlayAgain", canvas.transform, 800f, -450f, 200f, 80f).gameObject;
        // finalX 800 equals the button's own x.
        again.AddComponent<ReloadSceneSoloButton>().finalX = 800f;
        controller.playAgainButton = Kit.Inactive(again);
        Back(canvas.transform);
    }

    // The cards of lesson 1 in a row (a frame, child 0 the picture); a click zooms one and greys the others.
    static void BuildBrief()
    {
        BriefReviewManager manager = new GameObject("BriefReview").AddComponent<BriefReviewManager>();
        manager.zoomInValue = 2f;
        manager.zoomOutValue = 1f;
        // Ids 1, 4, 7 and 10 are ant, bag, cat and dog, the same cards as lesson 1.
        int[] ids = { 1, 4, 7, 10 };
        for (int i = 0; i < ids.Length; i++)
        {
            // The cards sit 4 apart, at x -6, -2, 2 and 6.
            SpriteRenderer card = Sprite("Card" + (i + 1), manager.transform, "card frame", -6f + i * 4f, 0f);
            Sprite("Picture", card.transform, Words[ids[i] - 1]);
            Collider(card, 3f, 4f, false);
            // Each collider starts disabled, and activateColliderAfterSec is set to 1.
            card.gameObject.AddComponent<BriefReviewCard>().activateColliderAfterSec = 1f;
        }
        Back(Kit.Canvas("Game_canvas").transform);
    }
}
