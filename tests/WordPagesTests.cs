/*
 * Tests that drive the Player's word pages (word list, word search, irregular verbs and task
 * celebration) through a command runner. Most tests open a page with StartAt and pass text
 * commands such as click, wait, type, key, leave and scroll to Commands.Run, then check text,
 * colours, alpha, sprite names and printed output. The path constants are joined into scene paths
 * for those commands. The celebration tests call Random.InitState just before the finishing click,
 * so each test expects the same celebration on every run.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// Word list, word search, irregular verbs, task celebration, through the Player's word pages.
public class WordPagesTests
{
    /// <summary>
    /// Paths are joined by plain concatenation, so each prefix keeps its trailing slash. Block has
    /// none because callers append " #1" or use it bare.
    /// </summary>
    const string List = "Game_canvas/Page/WordList/";
    const string Rows = List + "Viewport/Rows/";
    const string Search = "Game_canvas/Page/WordSearch/";
    const string Block = Search + "ScrollArea/Container/Block 1";
    const string Task = "Game_canvas/Page/ZoomArea/Content/";
    /// <summary>
    /// Verbs ends with a slash for joining, and the verbs test trims it before passing the path to
    /// Find.
    /// </summary>
    const string Verbs = Task + "Viewport/Verbs/";
    /// <summary>
    /// The platform newline, used to build expected multi-line text so that it matches exactly.
    /// </summary>
    static readonly string NL = Environment.NewLine;

    /// <summary>
    /// Builds the expected link text of a word list. Numbering follows argument order from 1, so
    /// Links("dog") gives "&lt;link=1&gt;dog&lt;/link&gt;" plus NL, even though dog is third in the
    /// full list.
    /// </summary>
    static string Links(params string[] words)
    {
        return string.Concat(words.Select((w, i) => "<link=" + (i + 1) + ">" + w + "</link>" + NL));
    }

    // ---- word list ----

    [Fact]
    public void TheWordListShowsThePagesLessonAndHidesAndShowsByRowAndByLanguage()
    {
        Commands commands = StartAt(WordPages.WordListU2L2);
        commands.Run("click Game_canvas/Page/Open", "wait 0.5");
        Assert.Equal("apple", Text(Rows + "Row 1/English"));
        Assert.Equal("(to) run", Text(Rows + "Row 2/English"));
        Assert.Null(Commands.Find(Rows + "Row 3"));
        // Greek starts hidden by a clear text colour, while English is hidden by alpha 0. That is
        // why the checks read color for Greek and alpha for English.
        Assert.Equal(Color.clear, Get<TMP_Text>(Rows + "Row 1/Greek").color);

        // Row toggles act on one cell only: Row 1 Greek turns black, Row 2 Greek stays clear, and
        // only Row 2 English drops to alpha 0.
        commands.Run("click " + Rows + "Row 1/Greek toggle", "click " + Rows + "Row 2/English toggle");
        Assert.Equal(Color.black, Get<TMP_Text>(Rows + "Row 1/Greek").color);
        Assert.Equal(Color.clear, Get<TMP_Text>(Rows + "Row 2/Greek").color);
        Assert.Equal(0f, Get<TMP_Text>(Rows + "Row 2/English").alpha);
        Assert.Equal(1f, Get<TMP_Text>(Rows + "Row 1/English").alpha);

        // Column buttons act on every row. They reveal Row 2 Greek and hide Row 1 English, and the
        // row toggle then takes SimpleToggleButton's HiddenColor.
        commands.Run("click " + List + "Greek/Show", "click " + List + "English/Hide");
        Assert.Equal(Color.black, Get<TMP_Text>(Rows + "Row 2/Greek").color);
        Assert.Equal(0f, Get<TMP_Text>(Rows + "Row 1/English").alpha);
        Assert.Equal("Toggle hide", SpriteOf(List + "English"));
        Assert.Equal(Get<SimpleToggleButton>(Rows + "Row 1/English toggle").HiddenColor, Get<Image>(Rows + "Row 1/English toggle").color);

        commands.Run("click " + Rows + "Row 2/Speaker");
        // The clip path is built from the page's unit and lesson, and row 2's speaker plays clip
        // 2.
        Assert.Equal("WordListSounds/Unit 2/Lesson 2/", Object.FindObjectOfType<WordListManager>().AudioClipPath);
        Assert.Contains("audio: play 2", Printed());
    }

    [Fact]
    public void ReopeningTheWordListShowsEnglishAndHidesGreekAgain()
    {
        Commands commands = StartAt(WordPages.WordListU1L1);
        // The last click on Open is expected to undo the earlier Hide and Show: English becomes
        // visible again, Greek goes clear, and both column sprites return to their first state.
        commands.Run("click Game_canvas/Page/Open", "click " + List + "English/Hide", "click " + List + "Greek/Show", "click Game_canvas/Page/Open");
        Assert.Equal("cat", Text(Rows + "Row 1/English"));
        Assert.Equal(1f, Get<TMP_Text>(Rows + "Row 2/English").alpha);
        Assert.Equal(Color.clear, Get<TMP_Text>(Rows + "Row 2/Greek").color);
        Assert.Equal("Toggle show", SpriteOf(List + "English"));
        Assert.Equal("Toggle hide", SpriteOf(List + "Greek"));
    }

    [Fact]
    public void ThePictureOpensTheBlindsWithItsTextAndTheBlindsCloseFromTheirOpenHeight()
    {
        Commands commands = StartAt(WordPages.WordListU1L1);
        commands.Run("click Game_canvas/Page/Open", "click " + Rows + "Row 1/Picture", "wait 0.5");
        RectTransform blinds = Get<RectTransform>(List + "Blinds");
        Assert.Equal(700f, blinds.sizeDelta.y, 2);
        // The expected picture text includes its trailing space.
        Assert.Equal("a small animal" + NL + "that says miaow ", Text(List + "Blinds/PictureText"));
        Assert.Equal(1f, Get<Image>(Rows + "Row 1/Picture/PhotoGlow").color.a);

        // another row's button closes the picture: the blinds shrink from 700, not from the panel's width
        commands.Run("click " + Rows + "Row 2/Speaker");
        // Read with no wait, the height must still be between 560 and 700, so the close has only
        // just started.
        Assert.InRange(blinds.sizeDelta.y, 560f, 700f);
        commands.Run("wait 0.5");
        Assert.Equal(50.2f, blinds.sizeDelta.y, 2);

        // the same picture twice: open, then closed
        commands.Run("click " + Rows + "Row 2/Picture", "wait 0.5", "click " + Rows + "Row 2/Picture", "wait 0.5");
        Assert.Equal(50.2f, blinds.sizeDelta.y, 2);
        // Glow alpha 0 marks the picture as closed, as alpha 1 marked it open.
        Assert.Equal(0f, Get<Image>(Rows + "Row 2/Picture/PhotoGlow").color.a);
    }

    // ---- word search ----

    [Fact]
    public void WordSearchFiltersAsYouTypeAndShowsTheChosenWord()
    {
        Commands commands = StartAt(WordPages.WordSearch);
        commands.Run("click Game_canvas/Page/Open", "wait 0.5");
        Assert.Equal(Links("apple", "cat", "dog", "(to) run"), Text(Block));
        commands.Run("type " + Search + "SearchTab/Input d");
        // Typing "d" leaves only dog, which is renumbered as link 1.
        Assert.Equal(Links("dog"), Text(Block));
        // Clicking link 1 of the filtered list fills the English, Greek and picture fields from
        // that word.
        commands.Run("click " + Block + " #1");
        Assert.Equal("dog", Text(Search + "English"));
        Assert.Equal("σκύλος", Text(Search + "Greek"));
        Assert.Equal("an animal" + NL + "that barks", Text(Search + "PictureText"));
        commands.Run("click " + Search + "Speaker");
        Assert.Contains("audio: play 2", Printed());
    }

    [Fact]
    public void WordSearchAwakeLoadsATwoLineListIntoItsEntries()
    {
        Reset();
        GameObject go = new GameObject("WordSearch");
        // The object is kept inactive while the component is added, so Awake waits until the
        // fields are set and runs on SetActive(true).
        go.SetActive(false);
        WordSearchManager manager = go.AddComponent<WordSearchManager>();
        // Each line holds '$'-separated fields. Tracing "(to) run$τρέχω$move fast$2$1$1" gives
        // greek τρέχω, imageInString "move fast", internalIndex 2, Unit 1 and Lesson 1. The
        // trailing NL leaves an empty last line, but only two entries are expected.
        manager.CompleteWordList = new TextAsset("cat$γάτα$a small animal$1$0$0" + NL + "(to) run$τρέχω$move fast$2$1$1" + NL);
        manager.WordSearch_Container = (RectTransform)new GameObject("Container", typeof(RectTransform)).transform;
        // Both container fields are set to one RectTransform. It is moved to (0, 300) so that the
        // last assertion can show Awake resets it to zero.
        manager.wordSearcContainer = manager.WordSearch_Container;
        manager.wordSearcContainer.anchoredPosition = new Vector2(0f, 300f);
        go.SetActive(true);
        Assert.Equal(new[] { "cat", "(to) run" }, manager.MasterWordListEntries.Select(e => e.english));
        WordSearchManager.WordSearchEntry run = manager.MasterWordListEntries[1];
        Assert.Equal(("τρέχω", "move fast", 2, 1, 1), (run.greek, run.imageInString, run.internalIndex, run.Unit, run.Lesson));
        // Right after Awake, the current list holds the same entries as the master list.
        Assert.Equal(manager.MasterWordListEntries, manager.CurrentListEntries);
        Assert.Equal(Vector2.zero, manager.wordSearcContainer.anchoredPosition);
    }

    [Fact]
    public void SearchMatchesTheWordAfterParenthesesSaysWhenNothingMatchesAndClearingRestoresTheList()
    {
        Commands commands = StartAt(WordPages.WordSearch);
        commands.Run("click Game_canvas/Page/Open", "type " + Search + "SearchTab/Input r");
        // "r" finds "(to) run", so matching starts after the parenthesised prefix.
        Assert.Equal(Links("(to) run"), Text(Block));
        commands.Run("type " + Search + "SearchTab/Input xyz");
        // The no-match message ends with the typed text itself.
        Assert.Equal("<color=red> No Words Found starting with </color>xyz", Text(Block));
        commands.Run("click " + Search + "SearchTab/Input", "key Backspace", "wait 0.3");
        Assert.Equal(Links("apple", "cat", "dog", "(to) run"), Text(Block));
    }

    [Fact]
    public void LetterAndLessonTabsListTheirWordsAndALessonsSoundsCountFromOne()
    {
        Commands commands = StartAt(WordPages.WordSearch);
        commands.Run("click Game_canvas/Page/Open", "click " + Search + "LetterTab");
        Assert.Equal("Orange tab", SpriteOf(Search + "LetterTab"));
        // Opening the letter tab removes the search input, and no block is shown until a letter is
        // picked.
        Assert.Null(Commands.Find(Search + "SearchTab/Input"));
        Assert.Null(Commands.Find(Block));
        commands.Run("click " + Search + "LetterTab/Alphabet/c");
        Assert.Equal(Links("cat"), Text(Block));
        commands.Run("click " + Search + "LetterTab/Alphabet/r");
        Assert.Equal(Links("(to) run"), Text(Block));
        // Picking "r" turns it orange, (1, 0.5, 0), and sets the earlier letter "c" back to white.
        Assert.Equal(Color.white, Get<TMP_Text>(Search + "LetterTab/Alphabet/c").color);
        Assert.Equal(new Color(1f, 0.5f, 0f, 1f), Get<TMP_Text>(Search + "LetterTab/Alphabet/r").color);

        commands.Run("click " + Search + "LessonTab");
        // The lesson tab hides the scroll area until a lesson is chosen.
        Assert.Null(Commands.Find(Search + "ScrollArea"));
        commands.Run("click " + Search + "LessonTab/Units/Unit 2/Lesson 2", "wait 0.3");
        Assert.Equal("Unit 2 - Lesson 2", Text(Search + "LessonLabel"));
        Assert.Equal(Links("apple", "(to) run"), Text(Block));
        commands.Run("click " + Block + " #1", "click " + Search + "Speaker");
        // Sounds are numbered by position in the lesson list from 1. Apple is link 1, so the path
        // ends in "/1" and the output reads "play 1".
        Assert.Equal("WordListSounds/Unit 2/Lesson 2/1", Object.FindObjectOfType<WordSearchManager>().ReturnAudioPath());
        Assert.Contains("audio: play 1", Printed());
    }

    [Fact]
    public void HoveringFromWordToWordLeavesNoStrayTags()
    {
        Commands commands = StartAt(WordPages.WordSearch);
        commands.Run("click Game_canvas/Page/Open", "wait 0.5", "click " + Block + " #1", "click " + Block + " #2", "leave " + Block);
        // The expected text is the plain list with only link 2 (cat, the last clicked word)
        // wrapped in a green colour tag, so nothing may remain from link 1 or from hovering once
        // the pointer leaves.
        Assert.Equal(Links("apple", "cat", "dog", "(to) run").Replace("<link=2>cat</link>", "<color=#009900><link=2>cat</color=#009900></link>"), Text(Block));
    }

    // ---- irregular verbs table ----

    [Fact]
    public void IrregularVerbsScrollInRecycledRowsThatKeepEachVerbsHiddenCells()
    {
        Commands commands = StartAt(WordPages.IrregularVerbs);
        Transform verbs = Commands.Find(Verbs.TrimEnd('/')).transform;
        // Four row objects, named by their verb's index, make up the recycled table.
        Assert.Equal(new[] { "0", "1", "2", "3" }, verbs.Cast<Transform>().Select(t => t.name));
        Assert.Equal("be", Text(Verbs + "0/Infinitive"));
        // A reference to the same Transform is kept across scrolls, so its new name and text show
        // that the object was reused.
        Transform first = verbs.GetChild(0);

        commands.Run("click " + Verbs + "0/Infinitive eye", "click " + Task + "Simple past eye");
        // Child 2 holds the verb text and child 1 the eye image, as the later checks read them.
        Assert.False(first.GetChild(2).gameObject.activeSelf);
        Assert.Equal("Eye closed", first.GetChild(1).GetComponent<RawImage>().texture.name);
        // The column eye also reaches row 3, whose Simple past cell is then not found.
        Assert.Null(Commands.Find(Verbs + "3/Simple past"));

        commands.Run("scroll " + Task + "Viewport -150", "wait 0.1");
        // After scrolling down, the first object now shows verb 4 ("write"). Its text is active
        // because the Infinitive was hidden for "be" only, while child 5 stays inactive.
        Assert.Equal("4", first.name);
        Assert.Equal("write", first.GetChild(2).GetComponent<TMP_Text>().text);
        Assert.True(first.GetChild(2).gameObject.activeSelf);
        Assert.False(first.GetChild(5).gameObject.activeSelf);

        commands.Run("scroll " + Task + "Viewport 150", "wait 0.1");
        // Scrolling back gives the object verb 0 again, and its Infinitive is hidden once more, so
        // hidden state follows the verb and not the row object.
        Assert.Equal("0", first.name);
        Assert.Equal("be", first.GetChild(2).GetComponent<TMP_Text>().text);
        Assert.False(first.GetChild(2).gameObject.activeSelf);

        commands.Run("click " + Verbs + "1/Past participle sound");
        PlaySound sound = Get<PlaySound>(Verbs + "1/Past participle sound");
        // The sound button of row 1's past participle loads its clip from Resources and starts
        // playing it.
        Assert.Same(Resources.Load<AudioClip>("Irregular Verbs/1/Audio 03"), sound.audioSource.clip);
        Assert.True(sound.audioSource.isPlaying);
    }

    [Fact]
    public void TheRestOfTheVerbsAppearOneByOne()
    {
        Commands commands = StartAt(WordPages.IrregularVerbs);
        Assert.NotNull(Commands.Find(Task + "Table/go"));
        Assert.Null(Commands.Find(Task + "Table/have"));
        // After 0.15 s only "have" has appeared, and "see" needs a further wait, so the verbs are
        // added one at a time.
        commands.Run("click " + Task + "ShowRest", "wait 0.15");
        Assert.NotNull(Commands.Find(Task + "Table/have"));
        Assert.Null(Commands.Find(Task + "Table/see"));
        commands.Run("wait 0.3");
        Assert.NotNull(Commands.Find(Task + "Table/see"));
        // Once every verb is shown, the ShowRemainingIrregularVerbs component is gone from Table.
        Assert.Null(Get<ShowRemainingIrregularVerbs>(Task + "Table"));
    }

    [Fact]
    public void ThePlainScrollerRefillsTheRowThatWrapsAround()
    {
        Commands commands = StartAt(WordPages.IrregularVerbs);
        Transform verbs = Commands.Find(Task + "SimpleViewport/SimpleVerbs").transform;
        // The first of the four rows starts with empty text, above "be", "go" and "eat".
        Assert.Equal(new[] { "", "be", "go", "eat" }, verbs.Cast<Transform>().Select(t => t.GetChild(2).GetComponent<TMP_Text>().text));
        Transform first = verbs.GetChild(0);
        commands.Run("scroll " + Task + "SimpleViewport -150");
        // One step down moves the top row to the bottom and fills it with "see" as row 3.
        Assert.Equal("3", first.name);
        Assert.Equal("see", first.GetChild(2).GetComponent<TMP_Text>().text);

        // past the top nothing wraps; a jump of rows fills each row with the verb of its place
        commands.Run("scroll " + Task + "SimpleViewport 150");
        // A further 50 past the top must print no exception.
        Assert.DoesNotContain("Exception", Printed(commands, "scroll " + Task + "SimpleViewport 50", "wait 0.1"));
        commands.Run("scroll " + Task + "SimpleViewport -300");
        // After a 300 jump, sorting the rows from top to bottom gives four consecutive verbs, "go"
        // to "write".
        Assert.Equal(new[] { "go", "eat", "see", "write" }, verbs.Cast<Transform>().OrderByDescending(t => t.localPosition.y).Select(t => t.GetChild(2).GetComponent<TMP_Text>().text));
    }

    // ---- task celebration ----

    [Fact]
    public void FinishingTheTaskStartsACelebrationThatEndsByItself()
    {
        Commands commands = StartAt(WordPages.Celebration);
        commands.Run("click " + Task + "Tile 2");
        // A wrong first tile plays "Wrong", does not reveal Item 2 and tints the button with green
        // below 0.2.
        Assert.Contains("audio: play Wrong", Printed());
        Assert.Null(Commands.Find(Task + "Item 2"));
        Assert.True(Get<Image>(Task + "Tile 2/Button").color.g < 0.2f);

        commands.Run("click " + Task + "Tile 1");
        // The seed is set after the first correct tile and just before the finishing click. With
        // seed 13 the test expects the TextAndBalloons celebration.
        Random.InitState(13);
        commands.Run("click " + Task + "Tile 2", "wait 1.5");
        Assert.NotNull(Commands.Find(Task + "Item 2"));
        // Once the task is finished, tiles stop taking raycasts.
        Assert.False(Get<Image>(Task + "Tile 1").raycastTarget);
        Tc_TextAndBallons celebration = Get<Tc_TextAndBallons>("TextAndBalloons(Clone)");
        // The shown message must be one of the congratsMsg entries.
        Assert.Contains(Text("TextAndBalloons(Clone)/Text"), celebration.congratsMsg);
        Assert.Contains("audio: play Victory", Printed());
        // With no input, the celebration is gone after 7 more seconds.
        commands.Run("wait 7");
        Assert.Null(Commands.Find("TextAndBalloons(Clone)"));
    }

    [Fact]
    public void ATapEndsTheCelebration()
    {
        Commands commands = StartAt(WordPages.Celebration);
        commands.Run("click " + Task + "Tile 1");
        Random.InitState(13);
        // A click on the celebration itself after 1 s removes it at once.
        commands.Run("click " + Task + "Tile 2", "wait 1", "click TextAndBalloons(Clone)");
        Assert.Null(Commands.Find("TextAndBalloons(Clone)"));
    }

    [Fact]
    public void TheBlackPanelFadesInPulsesItsTextAndItsReturnButtonClosesIt()
    {
        Commands commands = StartAt(WordPages.Celebration);
        commands.Run("click " + Task + "Tile 1");
        Random.InitState(15851);
        commands.Run("click " + Task + "Tile 2", "wait 1.3");
        // An alpha between 0.3 and 0.7 after 1.3 s means the black panel is fading in. After 4
        // more seconds it is fully opaque, and the text scale has passed 1.5.
        Assert.InRange(Get<CanvasRenderer>("BlackWithText(Clone)/Black").GetAlpha(), 0.3f, 0.7f);
        commands.Run("wait 4");
        Assert.Equal(1f, Get<CanvasRenderer>("BlackWithText(Clone)/Black").GetAlpha());
        Assert.True(Commands.Find("BlackWithText(Clone)/Text").transform.localScale.x > 1.5f);
        // The Return button is expected at y 130, within 1.
        Assert.Equal(130f, Get<RectTransform>("BlackWithText(Clone)/Return").anchoredPosition.y, 1);
        commands.Run("click BlackWithText(Clone)/Return");
        Assert.Null(Commands.Find("BlackWithText(Clone)"));
    }

    [Fact]
    public void DroppedBasketballsFallWithTheBasketballCurve()
    {
        Commands commands = StartAt(WordPages.Celebration);
        commands.Run("click " + Task + "Tile 1");
        Random.InitState(31689);
        commands.Run("click " + Task + "Tile 2", "wait 1.4");
        // Only images named "Ball(Clone)" count as dropped balls.
        Image[] balls = Commands.Find("TextAndBalloons(Clone)").GetComponentsInChildren<Image>().Where(i => i.name == "Ball(Clone)").ToArray();
        Image[] basketballs = balls.Where(b => b.sprite.name == "Basketball").ToArray();
        Assert.NotEmpty(basketballs);
        // The counts must differ, so at least one non-basketball is present and both checks in the
        // loop are used.
        Assert.NotEqual(balls.Length, basketballs.Length);
        foreach (Image ball in balls)
        {
            // the basketball curve lands at 40% of the fall; the bowling ball's lands at its end
            float y = ball.transform.localPosition.y;
            // After 1.4 s a basketball must sit within 0.5 of y -500, while any other ball must
            // still be above -490.
            Assert.True(ball.sprite.name == "Basketball" ? Math.Abs(y + 500f) < 0.5f : y > -490f, ball.sprite.name + " at " + y);
        }
    }
}
