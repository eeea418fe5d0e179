/*
 * Registers four task-scene paths with their builders. Each builder starts a Coursebook task page
 * through Begin, adds a logic component to page.module and then builds three rows 200 apart (y
 * 200, 0, -200) inside the scroll content. Every row component points back at the logic, and the
 * logic lists every row, so rows and logic stay linked both ways. Choice and tick buttons get
 * their four state sprites from States. Checks come from SoloCheck or SmallCheck, and the answer
 * pen from ShowCorrect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The choice and tick task pages, three questions each: multiple choice, true or false, tick the true
// sentence (one answer), tick several true sentences (a check per set). Content: ScrollView (ScrollRect) / Entries.
public static class ChoicePages
{
    public const string Folder = "Assets/Scenes/Prejunior/Tasks/";
    public const string MultipleChoicePath = Folder + "MultipleChoice.unity";
    public const string TrueOrFalsePath = Folder + "TrueOrFalse.unity";
    public const string TickOnePath = Folder + "TickTheTrueSentence.unity";
    public const string TickSeveralPath = Folder + "TickMultipleSentences.unity";

    public static void Register()
    {
        StandIn.RegisterScene(MultipleChoicePath, MultipleChoice);
        StandIn.RegisterScene(TrueOrFalsePath, TrueOrFalse);
        StandIn.RegisterScene(TickOnePath, TickTheTrueSentence);
        StandIn.RegisterScene(TickSeveralPath, TickMultipleSentences);
    }

    // ---- a choice per question; Show All also shows the hidden picture ----

    static void MultipleChoice()
    {
        Page page = Begin("Choose the right word", out Transform entries);
        MultipleChoiceLogic logic = page.module.AddComponent<MultipleChoiceLogic>();
        logic.audioSource = page.module.GetComponent<AudioSource>();
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        page.Celebration();

        Transform questions = Kit.Ui("Questions", entries, 0f, 0f, 1600f, 700f).transform;
        string[] texts = { "1. A cat says ___.", "2. A dog says ___.", "3. A cow says ___." };
        string[] options = { "moo", "miaow", "woof" };
        // Each answer is an option index: question 1 gets 1 (miaow), question 2 gets 2 (woof),
        // question 3 gets 0 (moo). It matches because each button's ID is its option index j.
        int[] answers = { 1, 2, 0 };
        for (int i = 0; i < texts.Length; i++)
        {
            MultipleChoiceComponent question = Kit.Ui("Question " + (i + 1), questions, 0f, 200f - 200f * i, 1600f, 150f).AddComponent<MultipleChoiceComponent>();
            question.multipleChoiceLogic = logic;
            question.correctIDs.Add(answers[i]);
            logic.MultipleChoiceComponents.Add(question);
            Kit.Text("Text", question.transform, texts[i], -550f, 0f, 450f);
            for (int j = 0; j < options.Length; j++)
            {
                // The options sit at x -150, 100 and 350, to the right of the question text.
                Image image = Kit.Image(options[j], question.transform, -150f + 250f * j, 0f, 220f, 70f, "Option default");
                Kit.Text("Text", image.transform, options[j], 0f, 0f, 200f, 60f);
                FourStateMultipleChoicesButton button = States(image.gameObject.AddComponent<FourStateMultipleChoicesButton>(), "Option");
                button.ID = j;
                button.myRenderer = image.canvasRenderer;
                button.multipleChoiceLogic = logic;
                button.multipleChoiceComponent = question;
                question.choiceButtons.Add(button);
            }
            // No click action is passed, so no Button component is added to the check here. The
            // show-correct pen starts inactive.
            question.soloCheckButton = SoloCheck(question.transform, 600f, null);
            question.ShowCorrectButton = ShowCorrect(question.transform, 700f, null).gameObject;
        }

        // The Show Answers switch reveals the hidden picture and moves the questions from (0,0) to
        // (0,-100). It also grows the content from 700 to 800, which is the same 100 the questions
        // move down.
        HideShowAndMoveComponents hideShow = Kit.Image("ShowAnswers", page.content, -850f, 0f, 160f, 160f).gameObject.AddComponent<HideShowAndMoveComponents>();
        hideShow.buttonText = Kit.Text("Text", hideShow.transform, "SHOW\n\nANSWERS", 0f, 0f, 150f, 150f);
        hideShow.HidenItems.Add(Kit.Inactive(Kit.Image("Picture", entries, 0f, 300f, 400f, 100f).gameObject));
        hideShow.movingItems.Add((RectTransform)questions);
        hideShow.oldPositions.Add(Vector2.zero);
        hideShow.newPositions.Add(new Vector2(0f, -100f));
        hideShow.containerHeight1 = 700f;
        hideShow.containerHeight2 = 800f;
        hideShow.Content_Container = (RectTransform)entries;
        hideShow.valrirexBlue = new Color(0f, 0.4f, 0.8f, 1f);
        hideShow.valrirexGreen = new Color(0.2f, 0.7f, 0.2f, 1f);
        hideShow.GetComponent<Image>().color = hideShow.valrirexBlue;
        hideShow.gameObject.AddComponent<Button>().onClick.AddListener(hideShow.CompressExpand);
        logic.hideShowAndMoveComponents = hideShow;
    }

    // ---- True or False per statement; a statement's small check button checks the page ----

    static void TrueOrFalse()
    {
        Page page = Begin("True or false?", out Transform entries);
        TrueOrFalseLogic logic = page.module.AddComponent<TrueOrFalseLogic>();
        logic.audioSource = page.module.GetComponent<AudioSource>();
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        string[] texts = { "1. Fish can swim.", "2. Cats can fly.", "3. Birds have wings." };
        // 0 means True and 1 means False, matching the button IDs from names. So only statement 2
        // is False.
        int[] answers = { 0, 1, 0 };
        for (int i = 0; i < texts.Length; i++)
        {
            TrueOrFalseComponent statement = Kit.Ui("Statement " + (i + 1), entries, 0f, 200f - 200f * i, 1600f, 150f).AddComponent<TrueOrFalseComponent>();
            statement.trueOrFalseLogic = logic;
            statement.correctID = answers[i];
            logic.trueOrFalseComponents.Add(statement);
            Kit.Text("Text", statement.transform, texts[i], -450f, 0f, 600f);
            string[] names = { "True", "False" };
            for (int j = 0; j < 2; j++)
            {
                Image image = Kit.Image(names[j], statement.transform, 100f + 200f * j, 0f, 160f, 70f, "Option default");
                FourStateTrueOrFalseButton button = States(image.gameObject.AddComponent<FourStateTrueOrFalseButton>(), "Option");
                button.ID = j;
                button.trueOrFalseComponent = statement;
                statement.buttons.Add(button);
            }
            statement.soloCheckButton = SoloCheck(statement.transform, 600f, null);
            // The row's check image also becomes a SmallCheckButton tied to the module, so a
            // statement's check checks the whole page.
            SmallCheck(statement.soloCheckButton.myImage, page.module);
        }
    }

    // ---- one true sentence; its picture shows when it is found or on Show All ----

    static void TickTheTrueSentence()
    {
        Page page = Begin("Tick the true sentence", out Transform entries);
        TickTheTrueSentenceLogic logic = page.module.AddComponent<TickTheTrueSentenceLogic>();
        logic.audioSource = page.module.AddComponent<AudioSource>();
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.allowMultipleAnswers = false;
        // A full-screen pop-up that starts inactive, for the found sentence's picture. Its Close
        // button sits on the frame and shuts the panel.
        GameObject popUp = Kit.Inactive(Kit.Ui("PopUp", page.content, 0f, 0f, 1920f, 1080f));
        CanvasPopUp canvasPopUp = popUp.AddComponent<CanvasPopUp>();
        Image picture = Kit.Image("Image", popUp.transform, 0f, 0f, 0f, 0f);
        GameObject frame = Kit.Image("Frame", popUp.transform, 0f, 0f, 0f, 0f).gameObject;
        Kit.Button("Close", frame.transform, 0f, 0f, 0f, 0f, canvasPopUp.ShutDownPanel);
        string[] texts = { "1. The sun is cold.", "2. The sun is hot.", "3. The sun is blue." };
        for (int i = 0; i < texts.Length; i++)
        {
            TickTheTrueSentencesComponent sentence = Kit.Ui("Sentence " + (i + 1), entries, 0f, 200f - 200f * i, 1600f, 150f).AddComponent<TickTheTrueSentencesComponent>();
            Kit.Text("Text", sentence.transform, texts[i], -350f, 0f, 600f);
            Image tick = Kit.Image("Tick", sentence.transform, 100f, 0f, 80f, 80f, "Tick default");
            FourStateTickButtonScr button = States(tick.gameObject.AddComponent<FourStateTickButtonScr>(), "Tick");
            button.ID = i;
            button.myRenderer = tick.canvasRenderer;
            button.ModuleLogic = logic;
            tick.gameObject.AddComponent<Button>().onClick.AddListener(button.ButtonClicked);
            sentence.fourStateButton = button;
            logic.tickTheTrueSentencesComponents.Add(sentence);
            // Only row 1 (The sun is hot) is true. isClicked starts false for each row.
            logic.isTrueList.Add(i == 1);
            logic.isClicked.Add(false);
            GameObject show = null;
            if (i == 1)
            {
                show = Kit.Inactive(Kit.Image("Show picture", sentence.transform, 250f, 0f, 80f, 80f).gameObject);
                PopUpImage image = show.AddComponent<PopUpImage>();
                image.PopUpImageController = popUp;
                image.popUpImage = picture;
                image.externalFrame = frame;
                image.myImage = Kit.Sprite("Hot sun");
                image.GameCanvas = page.gameCanvas.transform;
            }
            // Rows without a picture get null, so ShowImage_buttons stays index-aligned with the
            // rows.
            logic.ShowImage_buttons.Add(show);
        }
        logic.smallCheckButton = SmallCheck(Kit.Image("SmallCheck", entries, 700f, -350f, 80f, 80f, "Check disabled"), page.module);
        // the worked example's tick, outside the exercise
        DeadTickButton example = Kit.Image("Example tick", entries, 100f, 400f, 80f, 80f, "Tick default").gameObject.AddComponent<DeadTickButton>();
        // The example tick takes its default sprite from its own image (Tick default) and only
        // swaps to the selected look.
        example.defaultSprite = example.GetComponent<Image>().sprite;
        example.selectedSprite = Kit.Sprite("Tick selected");
    }

    // ---- several true sentences per set, each set with its own check and "show correct" pen ----

    static void TickMultipleSentences()
    {
        Page page = Begin("Tick the true sentences", out Transform entries);
        TickMultipleSentenceLogic logic = page.module.AddComponent<TickMultipleSentenceLogic>();
        logic.audioSource = page.module.AddComponent<AudioSource>();
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        string[][] sentences =
        {
            new[] { "A cat is an animal.", "An apple is an animal.", "A dog is an animal." },
            new[] { "Red is a colour.", "Blue is a colour.", "A chair is a colour." },
            new[] { "One is a number.", "Two is a number.", "Three is a number." }
        };
        // Each array lists the indexes of the true sentences in its set, matching button IDs j.
        // Set 1 has 0 and 2, set 2 has 0 and 1, and in set 3 all three are true.
        int[][] answers = { new[] { 0, 2 }, new[] { 0, 1 }, new[] { 0, 1, 2 } };
        for (int i = 0; i < sentences.Length; i++)
        {
            TickMultipleSentencesComponent set = Kit.Ui("Set " + (i + 1), entries, 0f, 200f - 200f * i, 1600f, 150f).AddComponent<TickMultipleSentencesComponent>();
            set.tickMultipleSentenceLogic = logic;
            set.IndexesOfCorrectAnswers.AddRange(answers[i]);
            logic.TickMultipleSentencesComponents.Add(set);
            for (int j = 0; j < sentences[i].Length; j++)
            {
                Image tick = Kit.Image("Sentence " + (j + 1), set.transform, -500f + 300f * j, 0f, 250f, 70f, "Tick default");
                Kit.Text("Text", tick.transform, sentences[i][j], 0f, 0f, 240f, 60f);
                FourStateTickButtonMultipleTickSentences button = States(tick.gameObject.AddComponent<FourStateTickButtonMultipleTickSentences>(), "Tick");
                button.ID = j;
                button.myRenderer = tick.canvasRenderer;
                button.ModuleLogic = logic;
                button.tickMultipleSentencesComponent = set;
                tick.gameObject.AddComponent<Button>().onClick.AddListener(button.ButtonClicked);
                set.ListOfButtonScr.Add(button);
                // isButtonSelected starts with one false per button, parallel to ListOfButtonScr.
                set.isButtonSelected.Add(false);
            }
            // Unlike the other pages, each set passes its own handlers, so its check and pen get
            // Button components.
            set.soloCheckButton = SoloCheck(set.transform, 500f, set.SoloCheckButtonPressed);
            set.ShowCorrectButton = ShowCorrect(set.transform, 600f, set.ShowCorrectButtonPressed);
        }
    }

    // ---- the parts ----

    static Page Begin(string title, out Transform entries)
    {
        // The view is 1600x800, with scrolling content 1600x700. Scrolling is vertical only. The
        // scrollbar is a sibling of the view on page.content at x 820, and its handle fills the
        // whole track.
        Page page = Page.CoursebookTask(title);
        GameObject view = Kit.Ui("ScrollView", page.content, 0f, 0f, 1600f, 800f);
        entries = Kit.Ui("Entries", view.transform, 0f, 0f, 1600f, 700f).transform;
        ScrollRect scroll = view.AddComponent<ScrollRect>();
        scroll.content = (RectTransform)entries;
        scroll.horizontal = false;
        scroll.verticalScrollbar = Kit.Ui("Scrollbar", page.content, 820f, 0f, 40f, 800f).AddComponent<Scrollbar>();
        scroll.verticalScrollbar.size = 1f;
        return page;
    }

    // The four sprites of a choice or tick button: default, selected, correct and wrong.
    static T States<T>(T button, string kind)
    {
        // Fields are set by name, so one generic helper serves every button type. For kind Tick
        // the sprites are Tick default, Tick selected, Tick correct and Tick wrong.
        Kit.Set(button, "defaultIcon", Kit.Sprite(kind + " default"));
        Kit.Set(button, "selected", Kit.Sprite(kind + " selected"));
        Kit.Set(button, "correct", Kit.Sprite(kind + " correct"));
        Kit.Set(button, "wrong", Kit.Sprite(kind + " wrong"));
        return button;
    }

    static SoloCheckButton SoloCheck(Transform parent, float x, UnityAction click)
    {
        Image image = Kit.Image("Check", parent, x, 0f, 60f, 60f, "Check disabled");
        SoloCheckButton check = image.gameObject.AddComponent<SoloCheckButton>();
        Kit.CheckSprites(check, image);
        if (click != null)
        {
            image.gameObject.AddComponent<Button>().onClick.AddListener(click);
        }
        return check;
    }

    // The small check button that checks the whole page (its module's logic).
    static SmallCheckButton SmallCheck(Image image, GameObject module)
    {
        // myLogic is the module GameObject, not a logic component, so the button works with
        // whichever logic that module carries.
        SmallCheckButton small = image.gameObject.AddComponent<SmallCheckButton>();
        small.myImage = image;
        small.myLogic = module;
        small.Dissabled = Kit.Sprite("Check disabled");
        small.Default = Kit.Sprite("Check available");
        small.Correct = Kit.Sprite("Check correct");
        small.Wrong = Kit.Sprite("Check wrong");
        return small;
    }

    // The "show correct" pen that a wrong answer brings up (it turns orange on pointer down).
    static OrangeBlueToggleButton ShowCorrect(Transform parent, float x, UnityAction click)
    {
        Image image = Kit.Image("ShowCorrect", parent, x, 0f, 60f, 60f, "Blue pen");
        OrangeBlueToggleButton pen = image.gameObject.AddComponent<OrangeBlueToggleButton>();
        pen.bluePen = Kit.Sprite("Blue pen");
        pen.orangePen = Kit.Sprite("Orange pen");
        if (click != null)
        {
            image.gameObject.AddComponent<Button>().onClick.AddListener(click);
        }
        // The pen is made inactive only after its Button is added, so it stays hidden until
        // something activates it.
        Kit.Inactive(image.gameObject);
        return pen;
    }
}
