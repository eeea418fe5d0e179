/*
 * Builds ten coursebook task pages of Unit 1 Lesson 1 in code. Register hands each scene path to
 * StandIn.RegisterScene with its build method. Each build method opens a toolbar page through
 * Page.CoursebookTask, adds one logic component to page.module, and creates UI under page.content.
 * It then wires the objects it made into that component's fields, or into the fields of components
 * on those objects. The helpers Audio, Pen, Dot and WriteEntry make the pieces that several pages
 * repeat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Task pages of Coursebook Unit 1 Lesson 1 under Tasks/: match with lines, show in order and the reading
// and speaking pages, one page for each module logic.
public static class MatchShowReadPages
{
    /// <summary>
    /// Folder ends in '/', so each path below is Folder plus a file name, e.g. Match is
    /// "Assets/Scenes/Prejunior/Tasks/Match.unity".
    /// </summary>
    public const string Folder = "Assets/Scenes/Prejunior/Tasks/";
    public const string Match = Folder + "Match.unity";
    public const string ShowInOrder = Folder + "Show In Order.unity";
    public const string OralSummary = Folder + "Oral Summary.unity";
    public const string Write = Folder + "Write.unity";
    public const string SampleAnswers = Folder + "Sample Answers.unity";
    public const string CrossOff = Folder + "Cross Off.unity";
    public const string ShortWriting = Folder + "Short Writing.unity";
    public const string WarmUp = Folder + "Warm Up.unity";
    public const string Blank = Folder + "Blank.unity";
    public const string ShowMore = Folder + "Show More.unity";

    /// <summary>
    /// Only passes each path and its build method as a delegate; no page is built here.
    /// </summary>
    public static void Register()
    {
        StandIn.RegisterScene(Match, BuildMatch);
        StandIn.RegisterScene(ShowInOrder, BuildShowInOrder);
        StandIn.RegisterScene(OralSummary, BuildOralSummary);
        StandIn.RegisterScene(Write, BuildWrite);
        StandIn.RegisterScene(SampleAnswers, BuildSampleAnswers);
        StandIn.RegisterScene(CrossOff, BuildCrossOff);
        StandIn.RegisterScene(ShortWriting, BuildShortWriting);
        StandIn.RegisterScene(WarmUp, BuildWarmUp);
        StandIn.RegisterScene(Blank, BuildBlank);
        StandIn.RegisterScene(ShowMore, BuildShowMore);
    }

    /// <summary>
    /// Every call adds another AudioSource on the module. playOnAwake is off, so it stays silent
    /// until a logic plays it.
    /// </summary>
    static AudioSource Audio(Page page)
    {
        AudioSource source = page.module.AddComponent<AudioSource>();
        source.playOnAwake = false;
        return source;
    }

    /// <summary>
    /// An 80x80 image with the "Blue pen" sprite, the pen's starting look. WriteEntry and
    /// BuildCrossOff use it.
    /// </summary>
    static Image Pen(string name, Transform parent, float x, float y)
    {
        return Kit.Image(name, parent, x, y, 80f, 80f, "Blue pen");
    }

    // ---- letters matched to colour dots; a picture stands in the way of the first line ----

    static void BuildMatch()
    {
        // With toolbars, page.content is the scrolling Content under the zoom area, not the page
        // area, so everything below scrolls and zooms with the page.
        Page page = Page.CoursebookTask("Match the letters to the colours");
        MatchLogic logic = page.module.AddComponent<MatchLogic>();
        logic.audioSource = Audio(page);
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.easeType = LeanTweenType.easeOutBack;
        logic.CanvasTransform = page.gameCanvas.transform;
        logic.content_Container = page.content.gameObject;
        // The Entries, Lines and ShowAllLines layers all cover 1920x1080 and are added in this
        // order. Later siblings draw on top in uGUI, so lines are drawn over the dots.
        Transform entries = Kit.Ui("Entries", page.content, 0f, 0f, 1920f, 1080f).transform;
        logic.entries_Container = entries.gameObject;
        logic.LineContainer = Kit.Ui("Lines", page.content, 0f, 0f, 1920f, 1080f).transform;
        logic.ShowAllLinesContainer = Kit.Ui("ShowAllLines", page.content, 0f, 0f, 1920f, 1080f).transform;
        // The line prefab sits under the inactive Prefabs root that page.Celebration returns, so
        // it is never shown itself. That call also gives the module its TaskCelebrationManager.
        // The line starts 0 wide and 10 high.
        Image line = Kit.Image("Line", page.Celebration(800f, 200f), 0f, 0f, 0f, 10f);
        // The pivot and anchors are at the left middle, so the line's position is its left end.
        // Widening it stretches it only to the right.
        line.rectTransform.pivot = new Vector2(0f, 0.5f);
        line.rectTransform.anchorMin = line.rectTransform.anchorMax = new Vector2(0f, 0.5f);
        line.color = Color.black;
        // A drawn line must not catch clicks meant for the dots under it.
        line.raycastTarget = false;
        logic.DrawLinePrefab = line.gameObject;
        // Both arrays are index-aligned: row i pairs letters[i] on the left with colours[i] on the
        // right. Both dots of a row get ID i.
        string[] letters = { "a", "b", "A", "B" };
        string[] colours = { "Red 1", "Green 1", "Red 2", "Green 2" };
        Image[] letterImages = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Rows fall 150 apart: y is 300, 150, 0 and -150 for i = 0 to 3.
            float y = 300f - 150f * i;
            letterImages[i] = Kit.Image("Letter " + letters[i], entries, -600f, y, 100f, 100f);
            Kit.Text("Text", letterImages[i].transform, letters[i], 0f, 0f, 100f, 100f);
            // The sender dot sits at x -400, beside its letter at -600. Its colorItem is that
            // letter's image.
            MatchDot sender = Dot(letters[i], entries, -400f, y, logic, i, false);
            sender.colorItem = letterImages[i];
            // A 40x40 badge at (50, 50) inside the 60x60 dot, on its upper right. The four sprites
            // below are its grey, blue, green and red looks.
            GameObject check = Kit.Image("SoloCheck", sender.transform, 50f, 50f, 40f, 40f).gameObject;
            sender.soloCheckButton = check.AddComponent<SoloCheckButton>();
            sender.soloCheckButton.myImage = check.GetComponent<Image>();
            sender.soloCheckButton.Disabled = Kit.Sprite("Check grey");
            sender.soloCheckButton.Available = Kit.Sprite("Check blue");
            sender.soloCheckButton.Correct = Kit.Sprite("Check green");
            sender.soloCheckButton.Wrong = Kit.Sprite("Check red");
            // sender is declared inside the loop, so each lambda keeps its own row's dot.
            check.AddComponent<Button>().onClick.AddListener(() => sender.SoloCheckPressed1(true));
            MatchDot receiver = Dot(colours[i], entries, 400f, y, logic, i, true);
            // An even i gives red and an odd i gives green, matching the names Red 1, Green 1, Red
            // 2, Green 2.
            receiver.lineColor = i % 2 == 0 ? Color.red : Color.green;
            logic.Senders.Add(sender);
            logic.Receivers.Add(receiver);
        }
        // The label sits at (550, 300), just right of the first receiver at (400, 300). It goes to
        // the DissableExtra on that receiver, Red 1.
        Image label = Kit.Image("Red label", entries, 550f, 300f, 150f, 80f);
        logic.Receivers[0].gameObject.AddComponent<DissableExtra>().ItemsToDisable = new[] { label };
        // The Picture is on row y 300, midway between the first sender at x -400 and its receiver
        // at x 400. It carries a BoxCollider2D.
        Kit.Image("Picture", entries, 0f, 300f, 100f, 100f).gameObject.AddComponent<BoxCollider2D>();
        // The check button sits at the bottom, at (0, -400). Rows 0 and 1 are the small letters a
        // and b; rows 2 and 3 are the capitals A and B.
        CheckColourPairs pairs = Kit.Image("CheckColours", page.content, 0f, -400f, 200f, 100f).gameObject.AddComponent<CheckColourPairs>();
        pairs.logic = logic;
        pairs.smallLettersImages = new List<Image> { letterImages[0], letterImages[1] };
        pairs.capitalLettersImages = new List<Image> { letterImages[2], letterImages[3] };
    }

    // A dot: its image takes the click, child 0 the dot that grows while chosen.
    static MatchDot Dot(string name, Transform parent, float x, float y, MatchLogic logic, int id, bool isReceiver)
    {
        // A 60x60 "Match dot" image that carries the MatchDot.
        Image image = Kit.Image(name, parent, x, y, 60f, 60f, "Match dot");
        // The inner 30x30 dot is not a raycast target, so clicks on it reach the parent image with
        // the MatchDot.
        Kit.Image("Dot", image.transform, 0f, 0f, 30f, 30f).raycastTarget = false;
        MatchDot dot = image.gameObject.AddComponent<MatchDot>();
        dot.matchLogic = logic;
        // The ID is the row index; a row's sender and receiver share it.
        dot.ID = id;
        dot.isReceiver = isReceiver;
        return dot;
    }

    // ---- tiles (out of order on the page) clicked in order show the steps ----

    static void BuildShowInOrder()
    {
        Page page = Page.CoursebookTask("Put the pictures in order");
        ShowLogic logic = page.module.AddComponent<ShowLogic>();
        // Adds the module's AudioSource without assigning it to ShowLogic.
        Audio(page);
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        string[] steps = { "Wake up", "Wash", "Go to school" };
        // Step i goes to xs[i], so from left to right the screen reads Go to school, Wake up,
        // Wash.
        float[] xs = { 0f, 400f, -400f };
        logic.ImagesToDisableWithCelebration = new Image[steps.Length];
        for (int i = 0; i < steps.Length; i++)
        {
            // The tile image is the click target. Its Shadow (10 lower) and Button face children
            // are not raycast targets, so clicks on them reach the tile.
            Image tile = Kit.Image("Tile " + steps[i], page.content, xs[i], 250f, 300f, 150f);
            Kit.Image("Shadow", tile.transform, 0f, -10f, 300f, 150f).raycastTarget = false;
            Image face = Kit.Image("Button", tile.transform, 0f, 0f, 280f, 130f);
            face.raycastTarget = false;
            Kit.Text("Text", face.transform, steps[i], 0f, 0f, 260f, 100f);
            ClickableTile clickable = tile.gameObject.AddComponent<ClickableTile>();
            clickable.showLogic = logic;
            // Steps are 1-based: Wake up is 1, Wash 2, Go to school 3.
            clickable.step = i + 1;
            logic.ImagesToDisableWithCelebration[i] = tile;
            // The step texts start inactive, stacked at y -50, -150 and -250, reading e.g. "1.
            // Wake up".
            logic.ItemsToShow.Add(Kit.Inactive(page.Text("Step " + (i + 1), (i + 1) + ". " + steps[i], 0f, -50f - 100f * i, 600f).gameObject));
        }
        // The return value is not needed; the call only adds the celebration and its
        // TaskCelebrationManager.
        page.Celebration(800f, 200f);
    }

    // ---- the reading and speaking pages ----

    static void BuildOralSummary()
    {
        Page page = Page.CoursebookTask("Listen and say");
        OralSummaryLogic logic = page.module.AddComponent<OralSummaryLogic>();
        logic.audioSource = Audio(page);
        // A 6-second clip that the section buttons share.
        logic.audioSource.clip = Kit.Clip("Oral summary", 6f);
        // Three values for two parts: 0 and 6 are the clip's ends, and 2.5 lies between them.
        logic.soundMarkers = new List<float> { 0f, 2.5f, 6f };
        string[] parts = { "Hello! I'm Tom.", "I'm seven." };
        for (int i = 0; i < parts.Length; i++)
        {
            // Buttons and texts share rows at y 200 and 50. The button sits at x -600, left of its
            // text at x 0.
            Image button = Kit.Image("Section " + (i + 1), page.content, -600f, 200f - 150f * i, 80f, 80f);
            button.color = Color.blue;
            ButtonPlaySection section = button.gameObject.AddComponent<ButtonPlaySection>();
            // The ID is i, the index of the hidden entry on the same row.
            section.ID = i;
            section.oralSummaryLogic = logic;
            logic.entries.Add(Kit.Inactive(page.Text("Entry " + (i + 1), parts[i], 0f, 200f - 150f * i, 600f).gameObject));
        }
    }

    /// <summary>
    /// Two entries go into writeComponents in order, question 1 on top.
    /// </summary>
    static void BuildWrite()
    {
        Page page = Page.CoursebookTask("Read and write");
        WriteLogic logic = page.module.AddComponent<WriteLogic>();
        logic.audioSource = Audio(page);
        logic.writeComponents.Add(WriteEntry(page, 0, "1. What's your name?", "My name is Anna."));
        logic.writeComponents.Add(WriteEntry(page, 1, "2. How old are you?", "I'm eight."));
    }

    /// <summary>
    /// Builds the same kind of entries as BuildWrite, but hands them to SampleAnswersLogic.entries.
    /// </summary>
    static void BuildSampleAnswers()
    {
        Page page = Page.CoursebookTask("Sample answers");
        SampleAnswersLogic logic = page.module.AddComponent<SampleAnswersLogic>();
        logic.audioSource = page.module.GetComponent<AudioSource>();
        logic.entries.Add(WriteEntry(page, 0, "1. What do you like?", "I like apples."));
        logic.entries.Add(WriteEntry(page, 1, "2. What can you do?", "I can swim."));
    }

    // A write entry: the question, its hidden answer and the pen "Write_button1" that shows and hides it.
    static WriteComponent WriteEntry(Page page, int i, string question, string answer)
    {
        // Rows fall 200 apart: y is 200 for i 0 and 0 for i 1, each in a 1400x150 holder.
        GameObject root = Kit.Ui("Write " + (i + 1), page.content, 0f, 200f - 200f * i, 1400f, 150f);
        Kit.Text("Question", root.transform, question, -400f, 0f, 500f);
        WriteComponent entry = root.AddComponent<WriteComponent>();
        // The answer starts inactive at x 400, across from the question at x -400, with the pen
        // between them at x 0.
        entry.answer1 = Kit.Inactive(Kit.Text("Answer", root.transform, answer, 400f, 0f, 500f).gameObject);
        // The pen's image starts with the Blue sprite through Pen; Blue and Orange are the two
        // looks WriteButton swaps between.
        WriteButton pen = Pen("Write_button1", root.transform, 0f, 0f).gameObject.AddComponent<WriteButton>();
        pen.Blue = Kit.Sprite("Blue pen");
        pen.Orange = Kit.Sprite("Orange pen");
        pen.writeComponent = entry;
        return entry;
    }

    static void BuildCrossOff()
    {
        Page page = Page.CoursebookTask("Cross off the odd one");
        CrossOffLogic logic = page.module.AddComponent<CrossOffLogic>();
        logic.audioSource = Audio(page);
        // rows and odd are index-aligned: odd[i] is the word in rows[i] that does not belong.
        string[] rows = { "cat  dog  pen", "red  six  blue" };
        string[] odd = { "pen", "six" };
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject root = Kit.Ui("Row " + (i + 1), page.content, 0f, 200f - 200f * i, 1400f, 150f);
            Kit.Text("Words", root.transform, rows[i], 0f, 0f, 600f);
            CrossOffComponent row = root.AddComponent<CrossOffComponent>();
            // A dark grey (0.3, 0.3, 0.3) handed to the row.
            row.Granite = new Color(0.3f, 0.3f, 0.3f, 1f);
            // The 120x8 cross-off line at x 200 is clear and not a raycast target, so it is
            // invisible and unclickable until the row colours it.
            row.CrossOffLine = Kit.Image("CrossOffLine", root.transform, 200f, 0f, 120f, 8f);
            row.CrossOffLine.color = Color.clear;
            row.CrossOffLine.raycastTarget = false;
            // The odd word's text at x 500 also starts fully transparent.
            row.CorrectText = Kit.Text("Correct", root.transform, odd[i], 500f, 0f, 200f);
            row.CorrectText.color = Color.clear;
            Image pen = Pen("Pen", root.transform, -500f, 0f);
            row.writeButton = pen.gameObject.AddComponent<OrangeBlueToggleButton>();
            row.writeButton.bluePen = Kit.Sprite("Blue pen");
            row.writeButton.orangePen = Kit.Sprite("Orange pen");
            Button button = pen.gameObject.AddComponent<Button>();
            // With no transition, the Button does not tint the pen, so only
            // OrangeBlueToggleButton's sprite swaps change its look.
            button.transition = Selectable.Transition.None;
            button.onClick.AddListener(row.WriteButtonPressed);
            logic.CrossOffComponents.Add(row);
        }
    }

    // Short writing: each word revealed by a click on its box, once.
    static void BuildShortWriting()
    {
        Page page = Page.CoursebookTask("Write a word");
        // The logic only gets an AudioSource; the boxes are not registered with it.
        page.module.AddComponent<ShortWritingLogic>().audioSource = Audio(page);
        string[] words = { "sun", "moon" };
        for (int i = 0; i < words.Length; i++)
        {
            Image box = Kit.Image("Box " + (i + 1), page.content, 0f, 200f - 200f * i, 300f, 100f);
            // Each box holds its word as an inactive child, and the box's RevealText gets that
            // word.
            box.gameObject.AddComponent<RevealText>().answer1 = Kit.Inactive(Kit.Text("Word", box.transform, words[i], 0f, 0f, 280f).gameObject);
        }
    }

    // Warm up: the eye buttons show their answers, the MassShow button all of them.
    static void BuildWarmUp()
    {
        Page page = Page.CoursebookTask("Warm up");
        page.module.AddComponent<WarmUpLogic>().audioSource = page.module.GetComponent<AudioSource>();
        string[] answers = { "It's sunny.", "It's Monday." };
        // The Show All button at the top right, (600, 400), with its text shifted right to leave
        // room for the eyes.
        Image massImage = Kit.Image("MassShow", page.content, 600f, 400f, 250f, 80f);
        Kit.Text("Text", massImage.transform, "Show All", 30f, 0f, 180f);
        // The eyes icon is not a raycast target, so clicks on it reach the MassShow image.
        Kit.Image("Eyes", massImage.transform, -90f, 0f, 60f, 60f).raycastTarget = false;
        MassShow mass = massImage.gameObject.AddComponent<MassShow>();
        mass.EyesOpen = Kit.Sprite("Eyes open");
        mass.EyesClosed = Kit.Sprite("Eyes closed");
        // Sized by answers, so MassShow gets one entry per eye button.
        mass.allSoloShowButtons = new ShowAndHideMyFirstChild[answers.Length];
        for (int i = 0; i < answers.Length; i++)
        {
            Image eye = Kit.Image("Eye " + (i + 1), page.content, -300f, 200f - 150f * i, 80f, 80f);
            // Each answer is the eye's first and only child, 400 to its right.
            Kit.Text("Answer", eye.transform, answers[i], 400f, 0f, 500f);
            mass.allSoloShowButtons[i] = eye.gameObject.AddComponent<ShowAndHideMyFirstChild>();
            mass.allSoloShowButtons[i].EyeOpen = Kit.Sprite("Eye open");
            mass.allSoloShowButtons[i].EyeClosed = Kit.Sprite("Eye closed");
        }
    }

    static void BuildBlank()
    {
        Page page = Page.CoursebookTask("Draw your family");
        // A page with no inputs: the module's logic and one instruction line.
        page.module.AddComponent<BlankLogic>();
        page.Text("Instruction", "Draw your family and say their names.", 0f, 300f);
    }

    // A circle task's extra pictures that Show All brings in (ShowMoreWithShowAll); the page has no circles itself.
    static void BuildShowMore()
    {
        Page page = Page.CoursebookTask("Look and find");
        CircleLogic logic = page.module.AddComponent<CircleLogic>();
        // CircleLogic gets only the content container; no circles are added.
        logic.content_Container = page.content.gameObject;
        ShowMoreWithShowAll more = page.module.AddComponent<ShowMoreWithShowAll>();
        more.circleLogic = logic;
        more.extraImages = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            more.extraImages[i] = Kit.Image("Extra " + (i + 1), page.content, -200f + 400f * i, 0f, 200f, 200f);
            // Only the Image component is disabled and the GameObject stays active, so each
            // picture is hidden until its image is enabled again.
            more.extraImages[i].enabled = false;
        }
    }
}
