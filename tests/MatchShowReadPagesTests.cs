/*
 * Tests that drive task pages through scripted command strings and check the results. Each test
 * opens a page, sends click, wait and load commands, then reads the scene back through line
 * containers, image colours, sprite names and printed log text. The pages covered match letters to
 * dots with lines, show tiles in order, reveal answers with pens, eyes and Show All, and play
 * sections of a reading. Waits between commands come before each assertion, so timed effects such
 * as checks, audio and Show All can finish before the scene is read.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Match with lines, show in order, the reading and speaking pages: task pages opened through
// GameMaster.LoadSceneByPath and driven by the toolbar's Check, Show All and its untoggling.
public class MatchShowReadPagesTests
{
    /// <summary>
    /// C is the content root that every path starts from. E adds the Entries folder, where the
    /// dots, the letter images and each pair's SoloCheck button are found.
    /// </summary>
    const string C = "Game_canvas/Page/ZoomArea/Content/";
    const string E = C + "Entries/";

    /// <summary>
    /// A link is made by clicking the sender dot and then the receiver dot. The half-second wait
    /// comes before any later command or assertion reads the Lines container.
    /// </summary>
    static void Link(Commands commands, string sender, string receiver)
    {
        commands.Run("click " + E + sender, "click " + E + receiver, "wait 0.5");
    }

    // ---- match with lines ----

    [Fact]
    public void MatchDrawsLinesAndChecksEachPairAndAll()
    {
        // Two links give two lines. Per the existing comment, the first is bent round the picture,
        // so it carries one child segment. Letter a takes its receiver's colour, red, and the
        // toolbar Check starts in its up sprite.
        Commands commands = StartAt(MatchShowReadPages.Match);
        Link(commands, "a", "Red 1");
        Link(commands, "b", "Red 2");
        Transform lines = Commands.Find(C + "Lines").transform;
        Assert.Equal(2, lines.childCount);
        Assert.Equal(1, lines.GetChild(0).childCount);   // bent round the picture
        Assert.Equal(0, lines.GetChild(1).childCount);
        Assert.Equal(Color.red, Get<Image>(E + "Letter a").color);
        Assert.Equal("Check up", SpriteOf(Toolbar + "CheckSocket/Check"));

        // b is linked to Red 2, and that pair is wrong. Checking it alone plays Wrong and turns
        // both its SoloCheck and its line red. The global Check then marks a's pair right, turning
        // the bent segment green (0, 0.8, 0). There is no celebration, because b is still wrong.
        string printed = Printed(commands, "click " + E + "b/SoloCheck", "wait 0.2");
        Assert.Contains("audio: play Wrong", printed);
        Assert.Equal("Check red", SpriteOf(E + "b/SoloCheck"));
        Assert.Equal(Color.red, lines.GetChild(1).GetComponent<Image>().color);

        printed = Printed(commands, Check, "wait 0.2");
        Assert.Contains("audio: play Wrong", printed);
        Assert.Equal("Check green", SpriteOf(E + "a/SoloCheck"));
        Assert.Equal(new Color(0f, 0.8f, 0f, 1f), lines.GetChild(0).GetChild(0).GetComponent<Image>().color);
        Assert.Null(GameObject.Find("Celebration(Clone)"));
    }

    [Fact]
    public void AllPairsRightCelebrateAndTheToolbarFollowsTheSoloChecksAfterAGlobalCheck()
    {
        // All four links are right, and one pair is solo-checked first. The global Check plays
        // Correct and celebrates. A second Check sets a's SoloCheck to blue. The toolbar switches
        // to down only after all four SoloChecks have been clicked; three are not enough.
        Commands commands = StartAt(MatchShowReadPages.Match);
        Link(commands, "a", "Red 1");
        Link(commands, "b", "Green 1");
        Link(commands, "A", "Red 2");
        Link(commands, "B", "Green 2");
        commands.Run("click " + E + "a/SoloCheck", "wait 0.2");
        Assert.Contains("audio: play Correct", Printed(commands, Check, "wait 0.5"));
        Assert.NotNull(GameObject.Find("Celebration(Clone)"));
        commands.Run(Check, "wait 0.5");
        Assert.Equal("Check blue", SpriteOf(E + "a/SoloCheck"));
        commands.Run("click " + E + "a/SoloCheck", "click " + E + "b/SoloCheck", "click " + E + "A/SoloCheck");
        Assert.Equal("Check up", SpriteOf(Toolbar + "CheckSocket/Check"));
        commands.Run("click " + E + "B/SoloCheck", "wait 0.2");
        Assert.Equal("Check down", SpriteOf(Toolbar + "CheckSocket/Check"));
    }

    [Fact]
    public void ShowAllDrawsTheAnswersAndUntogglingBringsBackThePlayersLines()
    {
        // One player link is made, b to Red 2. Show All removes the Lines container and draws five
        // answer lines. Letter b turns to its answer colour, green, and the dots stop taking
        // clicks.
        Commands commands = StartAt(MatchShowReadPages.Match);
        Link(commands, "b", "Red 2");
        commands.Run(ShowAll, "wait 0.5");
        Assert.Null(Commands.Find(C + "Lines"));
        Assert.Equal(5, Commands.Find(C + "ShowAllLines").transform.childCount);
        Assert.Equal(Color.green, Get<Image>(E + "Letter b").color);
        Assert.Contains("raycastTarget off", Printed(commands, "click " + E + "a"));

        // Untoggling clears the answer lines and restores the single player line. Letter b goes
        // back to red and a, which was never linked, to white. The toolbar Check returns to up.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal(0, Commands.Find(C + "ShowAllLines").transform.childCount);
        Assert.Equal(1, Commands.Find(C + "Lines").transform.childCount);
        Assert.Equal(Color.red, Get<Image>(E + "Letter b").color);
        Assert.Equal(Color.white, Get<Image>(E + "Letter a").color);
        Assert.Equal("Check up", SpriteOf(Toolbar + "CheckSocket/Check"));
    }

    [Fact]
    public void ACheckedPairLocksItsReceiverAndExtrasAndADotClickedAgainDropsItsLine()
    {
        // Solo-checking a to Red 1 locks the receiver and the Red label. Clicking the SoloCheck
        // again unlocks the label.
        Commands commands = StartAt(MatchShowReadPages.Match);
        Link(commands, "a", "Red 1");
        commands.Run("click " + E + "a/SoloCheck", "wait 0.5");
        Assert.False(Get<Image>(E + "Red 1").raycastTarget);
        Assert.False(Get<Image>(E + "Red label").raycastTarget);
        commands.Run("click " + E + "a/SoloCheck", "wait 0.5");
        Assert.True(Get<Image>(E + "Red label").raycastTarget);

        // Relinking a to Green 1 replaces its line, so there is still one line. Red 1's linkedID
        // goes back to -1 and Green 1's becomes 0.
        Link(commands, "a", "Green 1");
        Assert.Equal(1, Commands.Find(C + "Lines").transform.childCount);
        Assert.Equal(Color.green, Get<Image>(E + "Letter a").color);
        Assert.Equal(-1, Get<MatchDot>(E + "Red 1").linkedID);
        Assert.Equal(0, Get<MatchDot>(E + "Green 1").linkedID);
        // Linking b to the same receiver takes Green 1 away from a. a's linkedID becomes -1 and
        // its letter goes white.
        Link(commands, "b", "Green 1");
        Assert.Equal(-1, Get<MatchDot>(E + "a").linkedID);
        Assert.Equal(Color.white, Get<Image>(E + "Letter a").color);
    }

    [Fact]
    public void ColourPairsNeedTheSameColourNoneWhiteAndNoneReused()
    {
        // CheckColours plays Wrong when a linked pair differs in colour, here red against green.
        Commands commands = StartAt(MatchShowReadPages.Match);
        Link(commands, "a", "Red 1");
        Link(commands, "A", "Green 1");
        Assert.Contains("audio: play Wrong", Printed(commands, "click " + C + "CheckColours"));
        // a and A are now both red, but b and B are still white, so the check stays Wrong.
        Link(commands, "A", "Red 2");
        Assert.Contains("audio: play Wrong", Printed(commands, "click " + C + "CheckColours"));   // b and B still white
        Link(commands, "b", "Green 1");
        Link(commands, "B", "Green 2");
        // All pairs match and no colour repeats, so Correct plays.
        Assert.Contains("audio: play Correct", Printed(commands, "click " + C + "CheckColours"));
        // Forcing b and B to red reuses a's colour, which turns the result back to Wrong.
        Get<Image>(E + "Letter b").color = Color.red;
        Get<Image>(E + "Letter B").color = Color.red;
        Assert.Contains("audio: play Wrong", Printed(commands, "click " + C + "CheckColours"));
    }

    // ---- show in order ----

    [Fact]
    public void TilesClickedInOrderShowTheStepsThenCelebrate()
    {
        // Clicking Wash first is out of order. It plays Wrong, tints its button low in green, and
        // shows no step.
        Commands commands = StartAt(MatchShowReadPages.ShowInOrder);
        Assert.Contains("audio: play Wrong", Printed(commands, "click " + C + "Tile Wash"));
        Assert.True(Get<Image>(C + "Tile Wash/Button").color.g < 0.5f);
        Assert.Null(Commands.Find(C + "Step 1"));
        // Wake up is the right first tile. It plays Correct, tints its button low in red, and
        // shows Step 1.
        Assert.Contains("audio: play Correct", Printed(commands, "click " + C + "Tile Wake up"));
        Assert.True(Get<Image>(C + "Tile Wake up/Button").color.r < 0.5f);
        Assert.NotNull(Commands.Find(C + "Step 1"));
        // After one second, both tints reset to white.
        commands.Run("wait 1");
        Assert.Equal(Color.white, Get<Image>(C + "Tile Wake up/Button").color);
        Assert.Equal(Color.white, Get<Image>(C + "Tile Wash/Button").color);
        // Wash and then Go to school finish the order. Step 3 appears, the page celebrates, and
        // the tiles stop taking clicks.
        commands.Run("click " + C + "Tile Wash", "click " + C + "Tile Go to school");
        Assert.NotNull(Commands.Find(C + "Step 3"));
        Assert.NotNull(GameObject.Find("Celebration(Clone)"));
        Assert.Contains("raycastTarget off", Printed(commands, "click " + C + "Tile Wash"));
    }

    [Fact]
    public void ShowAllShowsEveryStepAndUntogglingKeepsOnlyTheStepsMade()
    {
        // Only one tile has been placed when Show All runs, yet all three steps appear. Untoggling
        // keeps just Step 1, the one the player made.
        Commands commands = StartAt(MatchShowReadPages.ShowInOrder);
        commands.Run("click " + C + "Tile Wake up", ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Step 3"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Step 1"));
        Assert.Null(Commands.Find(C + "Step 2"));
        Assert.Null(Commands.Find(C + "Step 3"));
    }

    [Fact]
    public void PensShowTheirOwnAnswerAndShowAllTurnsThemAllOrange()
    {
        // On the coursebook page, each pen reveals only its own answer and hides it when clicked
        // again.
        Commands commands = StartAt(BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Task 1"));
        commands.Run("click " + C + "Pen 1");
        Assert.Equal("Orange pen", SpriteOf(C + "Pen 1"));
        Assert.NotNull(Commands.Find(C + "Answer 1"));
        Assert.Null(Commands.Find(C + "Answer 2"));
        commands.Run("click " + C + "Pen 1");
        Assert.Null(Commands.Find(C + "Answer 1"));
        // Show All turns every pen orange with its answer. Untoggling returns Pen 2 to blue and
        // hides Answer 2.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Orange pen", SpriteOf(C + "Pen 2"));
        Assert.NotNull(Commands.Find(C + "Answer 2"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Blue pen", SpriteOf(C + "Pen 2"));
        Assert.Null(Commands.Find(C + "Answer 2"));
    }

    // ---- reading and speaking pages ----

    [Fact]
    public void OralSummarySectionPlaysItsPartOrangeWhileItPlaysAndShowAllShowsTheEntries()
    {
        Commands commands = StartAt(MatchShowReadPages.OralSummary);
        AudioSource audio = GameObject.Find("PageManager/Module").GetComponent<AudioSource>();
        // This orange marks the section that is playing.
        Color orange = new Color(0.878f, 0.435f, 0.0313f, 1f);
        // Clicking Section 2 plays the shared clip with its playhead between 2.5 and 3 seconds.
        // The section turns orange. After 4 seconds the clip has stopped and the section is blue.
        Assert.Contains("audio: play Oral summary", Printed(commands, "click " + C + "Section 2"));
        Assert.InRange(audio.time, 2.5f, 3f);
        Assert.Equal(orange, Get<Image>(C + "Section 2").color);
        commands.Run("wait 4");
        Assert.False(audio.isPlaying);
        Assert.Equal(Color.blue, Get<Image>(C + "Section 2").color);

        // Switching from Section 1 to Section 2 turns Section 1 blue and seeks the playhead back
        // to Section 2's start.
        commands.Run("click " + C + "Section 1", "wait 1", "click " + C + "Section 2", "wait 0.2");
        Assert.Equal(Color.blue, Get<Image>(C + "Section 1").color);
        Assert.Equal(orange, Get<Image>(C + "Section 2").color);
        Assert.InRange(audio.time, 2.5f, 3f);

        // Show All shows the entries, and untoggling hides them again.
        commands.Run(ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Entry 2"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.Null(Commands.Find(C + "Entry 2"));
    }

    [Fact]
    public void EachPageOffersShowAllAsItsModuleAllows()
    {
        (string page, Modules type, bool showAll)[] pages =
        {
            (MatchShowReadPages.Write, Modules.Write, true),
            (MatchShowReadPages.CrossOff, Modules.CrossOff, true),
            (MatchShowReadPages.ShowMore, Modules.Circle, true),
            (MatchShowReadPages.SampleAnswers, Modules.SampleAnswers, false),
            (MatchShowReadPages.ShortWriting, Modules.ShortWriting, false),
            (MatchShowReadPages.WarmUp, Modules.WarmUp, false),
            (MatchShowReadPages.Blank, Modules.NoneSelected, false)
        };
        // Each page is loaded in turn, the first one included, with a three-second wait. Then the
        // module type and the Show All sprite are read; the sprite is grey where the module has no
        // Show All.
        Commands commands = StartAt(pages[0].page);
        foreach (var p in pages)
        {
            commands.Run("load " + p.page, "wait 3");
            Assert.Equal(p.type, Master().moduleLogic.ReturnModuleType());
            Assert.Equal(p.showAll ? "ShowAll up" : "ShowAll grey", SpriteOf(Toolbar + "ShowAllSocket/ShowAll"));
        }
    }

    [Fact]
    public void ShowAllRevealsEveryAnswerAndUntogglingHidesThoseThePlayerHadNotShown()
    {
        Commands commands = StartAt(MatchShowReadPages.Write);
        // Write 1 is shown by the player before Show All. Untoggling keeps Write 1's answer, while
        // Write 2 loses its answer, goes back to a blue pen and has no descendant named Pen.
        commands.Run("click " + C + "Write 1/Write_button1", ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Write 2/Answer"));
        Assert.Equal("Orange pen", SpriteOf(C + "Write 2/Write_button1"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Write 1/Answer"));
        Assert.Null(Commands.Find(C + "Write 2/Answer"));
        Assert.Equal("Blue pen", SpriteOf(C + "Write 2/Write_button1"));
        Assert.Null(MyGameUtilities.ReturnDecendantOfParent(Commands.Find(C + "Write 2"), "Pen"));

        commands.Run("load " + MatchShowReadPages.CrossOff, "wait 3");
        // Clicking Row 1's pen greys its Correct text (0.3). Show All greys Row 2's line.
        // Untoggling clears Row 2 and keeps Row 1, which the player crossed off.
        commands.Run("click " + C + "Row 1/Pen");
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), Get<TMP_Text>(C + "Row 1/Correct").color);
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), Get<Image>(C + "Row 2/CrossOffLine").color);
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal(Color.clear, Get<Image>(C + "Row 2/CrossOffLine").color);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), Get<Image>(C + "Row 1/CrossOffLine").color);

        // On the ShowMore page, Show All enables the Extra 2 image and untoggling disables it
        // again.
        commands.Run("load " + MatchShowReadPages.ShowMore, "wait 3", ShowAll, "wait 0.5");
        Assert.True(Get<Image>(C + "Extra 2").enabled);
        commands.Run(ShowAll, "wait 0.5");
        Assert.False(Get<Image>(C + "Extra 2").enabled);
    }

    [Fact]
    public void StaticDisplayShowAllLocksItsPensOrangeAndUntogglingStartsThemAfresh()
    {
        // On the workbook page, Show All shows every answer and locks the pens orange, so clicks
        // on them are ignored.
        Commands commands = StartAt(BuildList.BookPage("Workbook", "Unit 1/Lesson 1/Task 1"));
        commands.Run("click " + C + "Pen 1", ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(C + "Answer 2"));
        Assert.Equal("Orange pen", SpriteOf(C + "Pen 2"));
        Assert.Contains("raycastTarget off", Printed(commands, "click " + C + "Pen 2"));
        // Untoggling hides even Answer 1, which the player had shown. The pens start afresh, so
        // clicking Pen 1 reveals its answer again.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Null(Commands.Find(C + "Answer 1"));
        commands.Run("click " + C + "Pen 1");
        Assert.NotNull(Commands.Find(C + "Answer 1"));
        Assert.Equal("Orange pen", SpriteOf(C + "Pen 1"));
    }

    [Fact]
    public void EyesMassShowAndRevealTextShowTheirAnswers()
    {
        Commands commands = StartAt(MatchShowReadPages.WarmUp);
        // MassShow changes its label to Hide, shows every eye's answer and locks the eyes. A
        // second click restores the Show All label and keeps only Eye 1's answer, which the player
        // had opened.
        commands.Run("click " + C + "Eye 1", "click " + C + "MassShow");
        Assert.Equal("Hide", Text(C + "MassShow/Text"));
        Assert.NotNull(Commands.Find(C + "Eye 2/Answer"));
        Assert.Contains("raycastTarget off", Printed(commands, "click " + C + "Eye 2"));
        commands.Run("click " + C + "MassShow");
        Assert.Equal("Show All", Text(C + "MassShow/Text"));
        Assert.NotNull(Commands.Find(C + "Eye 1/Answer"));
        Assert.Null(Commands.Find(C + "Eye 2/Answer"));

        // Clicking Box 2 twice still leaves its word shown, while Box 1, which was never clicked,
        // has none.
        commands.Run("load " + MatchShowReadPages.ShortWriting, "wait 3", "click " + C + "Box 2", "click " + C + "Box 2");
        Assert.NotNull(Commands.Find(C + "Box 2/Word"));
        Assert.Null(Commands.Find(C + "Box 1/Word"));
    }
}
