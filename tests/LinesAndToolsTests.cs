/*
 * Drives the crossword, line tracing, join-the-dots and robot drawing pages through the shared
 * Harness: each test boots the Player, opens one page with a reseeded Random, feeds mouse, click
 * and wait command lines, then reads positions, sizes, sprites and child counts back from the
 * scene. The authoring-tool tests instead call tool methods by path inside a throwaway current
 * directory, because the tools write relative paths. Host output such as played audio lands in the
 * shared Harness writer and is checked through Printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Crossword, line tracing, join the dots, robot drawing, each a page opened through the GameMaster;
// The authoring tools run by `call` in a folder of their own (the code writes from the current folder).
public class LinesAndToolsTests
{
    /// <summary>
    /// Path prefix of the page root; tests append child names to it, and TrimEnd('/') turns it back
    /// into the page object itself.
    /// </summary>
    const string Area = "Game_canvas/Page/";

    // The page through the GameMaster, its transition (picked at random) seeded and over.
    static Commands Open(string scene)
    {
        Commands commands = StartUp();
        // Reseeded after StartUp rather than before it, so the random draws made during the intro
        // cannot change which transition the page gets; the wait of 4 then runs past that
        // transition.
        UnityEngine.Random.InitState(54);
        commands.Run("load \"" + scene + "\"", "wait 4");
        return commands;
    }

    static Vector2 Size(string path)
    {
        return ((RectTransform)Commands.Find(path).transform).sizeDelta;
    }

    // The drawn pieces of a letter's strokes (a piece is the child of the point it starts from).
    static int Pieces(string letter)
    {
        // Sums over every LineRendererUI under the letter, counting only points that already have
        // a child, so a stroke not yet reached adds zero; the whole capital A gives 3.
        return Commands.Find(Area + letter).GetComponentsInChildren<LineRendererUI>().Sum(l => l.Points.Count(p => p.childCount > 0));
    }

    // ---- crossword ----

    [Fact]
    public void CrosswordGridComesFromItsTextAndADragHighlightsTheCellsDraggedOver()
    {
        Commands commands = Open(LinesAndTools.Crossword);
        Transform grid = Commands.Find(Area + "Grid").transform;
        // Checked again after GenerateCrosswordCells at the end: regenerating leaves the count at
        // 40 rather than adding cells.
        Assert.Equal(40, grid.childCount);
        Assert.Equal("S", Text(Area + "Grid/a4/Letter"));
        Assert.Equal("Y", Text(Area + "Grid/d9/Letter"));
        // from the cell of row 2, column 5 ("R") along the row over four letters: the grid's top-left corner is at (785, 610)
        commands.Run("mouse 967 532", "press", "mouse 1000 532", "mouse 1075 535", "release");
        RectTransform highlight = (RectTransform)Commands.Find(Area + "Highlights").transform.GetChild(0);
        // Cells are 35 pixels square, as the highlight's height shows: x 967 gives (967 - 785) /
        // 35 = 5.2, column 5, and y 532 gives (610 - 532) / 35 = 2.2, row 2, so the highlight
        // starts at 5 × 35 = 175 across and 70 down; the release at x 1075 gives 8.3, column 8,
        // and columns 5 to 8 make 4 × 35 = 140.
        Assert.Equal(new Vector2(175f, -70f), highlight.anchoredPosition);
        Assert.Equal(new Vector2(140f, 35f), highlight.sizeDelta);
        Assert.Equal(new Vector2(0f, 1f), highlight.pivot);
        // a second drag, up the first column from row 4 to row 1, adds a second highlight
        commands.Run("mouse 800 500", "press", "mouse 800 550", "mouse 802 600", "release");
        highlight = (RectTransform)Commands.Find(Area + "Highlights").transform.GetChild(1);
        // Dragging upward still anchors at the topmost cell: y 600 is 10 pixels below the top, row
        // 0, so the position is (0, 0), and y 500 is row 3, so rows 0 to 3 make the 140 height.
        Assert.Equal(new Vector2(0f, 0f), highlight.anchoredPosition);
        Assert.Equal(new Vector2(35f, 140f), highlight.sizeDelta);
        Assert.False(Get<CrosswordLogic>(Area + "Grid").isMouseDown);
        commands.Run("call \"" + Area + "Grid\" CrosswordsCreator GenerateCrosswordCells");
        Assert.Equal(40, grid.childCount);
    }

    // ---- line tracing ----

    [Fact]
    public void PlayDrawsTheStrokesOneAfterAnotherWithThePenThenStopClearsThem()
    {
        Commands commands = Open(LinesAndTools.LineTracing);
        string a = "Ver1/A";
        // A wait of 0.1 catches the first stroke part way through: one piece drawn, the button on
        // its Stop sprite, the pen inside Stroke 1.
        commands.Run("click " + Area + a + "/Player", "wait 0.1");
        Assert.Equal("Stop", SpriteOf(Area + a + "/Player/Button"));
        Assert.Equal(1, Pieces(a));
        Transform pen = Commands.Find(Area + a + "/Stroke 1/Pen").transform;
        Assert.True(pen.position.y < 840f && pen.position.y > 640f);
        // By 1.3 seconds all three strokes are drawn and the pen is hidden back under PenHolder;
        // Play returns by 2.9 seconds and the pieces stay drawn after the sequence ends.
        commands.Run("wait 1.2");
        Assert.Equal(3, Pieces(a));
        Assert.Equal(60f, Size(Area + a + "/Stroke 3/Point 1/Line").x, 1);
        Assert.False(pen.gameObject.activeSelf);
        Assert.Equal("PenHolder", pen.parent.name);
        commands.Run("wait 1.6");
        Assert.Equal("Play", SpriteOf(Area + a + "/Player/Button"));
        Assert.Equal(3, Pieces(a));

        // Pressing Player again while it plays stops it: the pieces are removed, the coroutine
        // reference becomes null and the sprite goes back to Play.
        commands.Run("click " + Area + a + "/Player", "wait 0.2", "click " + Area + a + "/Player");
        Assert.Equal(0, Pieces(a));
        Assert.Null(Get<LineAnimationPlayer>(Area + a + "/Player").LineSequenceCoroutine);
        Assert.Equal("Play", SpriteOf(Area + a + "/Player/Button"));
    }

    [Fact]
    public void LoopRepeatsAndTheHandSwitchStopsTheSetItHides()
    {
        Commands commands = Open(LinesAndTools.LineTracing);
        // With Loop ticked, the lower-case a's sequence still has a running coroutine after 6
        // seconds.
        commands.Run("click " + Area + "Loop");
        Assert.Equal("Tick ticked", SpriteOf(Area + "Loop"));
        commands.Run("click " + Area + "Ver1/a/Player", "wait 6");
        LineAnimationPlayer small = Get<LineAnimationPlayer>(Area + "Ver1/a/Player");
        Assert.NotNull(small.LineSequenceCoroutine);
        // Switch hides the set in use and stops its running player, clearing its drawn pieces, and
        // the label flips to offer the other hand; going back from Ver2 does the same.
        commands.Run("click " + Area + "Switch");
        Assert.Equal("Switch to " + Environment.NewLine + "right handed", Text(Area + "Switch/Text"));
        Assert.Null(small.LineSequenceCoroutine);
        Assert.Equal(0, small.ListOfLines.Sum(l => l.Points.Count(p => p.childCount > 0)));
        Assert.Null(Commands.Find(Area + "Ver1"));
        LineAnimationPlayer leftSmall = Get<LineAnimationPlayer>(Area + "Ver2/a/Player");
        commands.Run("click " + Area + "Ver2/a/Player", "wait 0.2", "click " + Area + "Switch");
        Assert.Null(leftSmall.LineSequenceCoroutine);
        Assert.Null(Commands.Find(Area + "Ver2"));
        Assert.Equal("Switch to " + Environment.NewLine + "left handed", Text(Area + "Switch/Text"));
    }

    [Fact]
    public void StepsDrawOneStrokeAPressAndTheButtonGoesAfterTheLast()
    {
        Commands commands = Open(LinesAndTools.LineTracing);
        string player = Area + "Steps/Player";
        commands.Run("click " + player, "click " + player, "wait 1");
        Assert.Equal(1, Pieces("Steps"));
        // Each further press draws one more stroke; after the third piece the Player object is
        // gone, so nothing is left to press.
        commands.Run("click " + player, "wait 1", "click " + player, "wait 1");
        Assert.Equal(3, Pieces("Steps"));
        Assert.Null(Commands.Find(player));
    }

    [Fact]
    public void AfterTheSequenceTheDotsGiveWayToThePictureAndTheTracePageBringsThePalette()
    {
        Commands commands = Open(LinesAndTools.LineTracing);
        // Starting the sequence removes the arrow and turns off the button's raycastTarget so
        // clicks no longer reach it; the dots stay until the sequence ends, then give way to the
        // Square picture.
        commands.Run("click " + Area + "Dots/Player", "wait 0.3");
        Assert.Null(Commands.Find(Area + "Dots/Arrow"));
        Assert.False(Get<Image>(Area + "Dots/Player/Button").raycastTarget);
        Assert.NotNull(Commands.Find(Area + "Dots/Dot 1"));
        commands.Run("wait 4");
        Assert.Null(Commands.Find(Area + "Dots/Dot 1"));
        Assert.Null(Commands.Find(Area + "Dots/Stroke 1"));
        Assert.NotNull(Commands.Find(Area + "Dots/Square"));

        // Cleared here so the final assertion shows that the Trace page's sequence sets the brush
        // cursor.
        CursorControllerStatic.isCursorBrush = false;
        commands.Run("click " + Area + "Trace/Player", "wait 1");
        // Roof stays disabled while the trace plays and is enabled after it, when the outline is
        // faded to alpha 0, the hint removed and the palette moved to (800, -400).
        Assert.False(Get<Image>(Area + "Trace/Roof").enabled);
        commands.Run("wait 3");
        Assert.True(Get<Image>(Area + "Trace/Roof").enabled);
        Assert.Equal(0f, Get<CanvasRenderer>(Area + "Trace/Outline").GetAlpha());
        Assert.Null(Commands.Find(Area + "Trace/Hint"));
        Assert.Equal(new Vector2(800f, -400f), Get<RectTransform>(Area + "Pallet").anchoredPosition);
        Assert.True(CursorControllerStatic.isCursorBrush);
    }

    // ---- join the dots ----

    [Fact]
    public void APointOfGroupAThenOneOfGroupBDrawsTheirLine()
    {
        Commands commands = Open(LinesAndTools.JoinTheDots);
        commands.Run("click " + Area + "Dots/A1", "click " + Area + "Dots/B2", "wait 0.5");
        Transform line = Commands.Find(Area + "Lines/Line0").transform;
        Assert.Equal(Commands.Find(Area + "Dots/A1").transform.position, line.position);
        // The line sits at A1 and reaches B2: length √(600² + 200²) ≈ 632.5, angle atan(200 / 600)
        // ≈ 18.43° downward, read back as 360 - 18.43 = 341.57 because localEulerAngles stays in 0
        // to 360.
        Assert.Equal(Mathf.Sqrt(600f * 600f + 200f * 200f), Size(Area + "Lines/Line0").x, 1);
        Assert.Equal(360f - 18.43f, line.localEulerAngles.z, 1);
        Assert.Same(line.gameObject, Get<SimpleDotLink>(Area + "Dots/B2").lineConnected);
    }

    [Fact]
    public void SameGroupMovesTheSelectionAndARejoinedOrTwiceClickedPointLosesItsLine()
    {
        Commands commands = Open(LinesAndTools.JoinTheDots);
        commands.Run("click " + Area + "Dots/A1", "click " + Area + "Dots/A2");
        // A second point of group A moves the selection: A1's dot returns to scale 1 and A2's
        // grows to 2.
        Assert.Equal(1f, Commands.Find(Area + "Dots/A1/Dot").transform.localScale.x);
        Assert.Equal(2f, Commands.Find(Area + "Dots/A2/Dot").transform.localScale.x);
        // A2 to B3 makes Line0; joining A3 to the same B3 removes Line0 and makes Line1, so B3
        // ends with only the new line.
        commands.Run("click " + Area + "Dots/B3", "wait 0.5", "click " + Area + "Dots/A3", "click " + Area + "Dots/B3", "wait 0.5");
        Assert.Null(Commands.Find(Area + "Lines/Line0"));
        Assert.NotNull(Commands.Find(Area + "Lines/Line1"));
        commands.Run("click " + Area + "Dots/A3", "click " + Area + "Dots/A3", "wait 0.1");
        Assert.Null(Commands.Find(Area + "Lines/Line1"));
        Assert.Null(Get<SimpleLineJoiner>(Area.TrimEnd('/')).lastClickedDot);
    }

    // ---- robot drawing ----

    [Fact]
    public void TheRobotArmDrawsAndThePatchShrinksToRevealThePicture()
    {
        Commands commands = Open(LinesAndTools.RobotDrawing);
        Vector3 armStart = Commands.Find(Area + "Drawing/Arm").transform.position;
        commands.Run("click " + Area + "StartButton/Button", "wait 2");
        Assert.Contains("audio: play Pen scribble", Printed());
        // Two seconds in, the scribble sound has played, the arm is between local y -390 and -10
        // and the patch has shrunk below 370 high; the start button is cleared to a transparent
        // colour and a second click on it is refused.
        Assert.InRange(Commands.Find(Area + "Drawing/Arm").transform.localPosition.y, -390f, -10f);
        Assert.True(Size(Area + "Drawing/Patch").y < 370f);
        Assert.Null(Commands.Find(Area + "StartButton/Arrow"));
        Assert.Equal(Color.clear, Get<Image>(Area + "StartButton/Button").color);
        Assert.Contains("refused", commands.Run("click " + Area + "StartButton/Button"));
        commands.Run("wait 9");
        Assert.Equal(new Vector2(430f, 0f), Size(Area + "Drawing/Patch"));
        Assert.Equal(armStart, Commands.Find(Area + "Drawing/Arm").transform.position);
    }

    // ---- authoring tools ----

    static void InFolder(bool withOutputFolders, Action action)
    {
        // The tools write through paths relative to the current directory, so each run gets a new
        // temporary one; the finally block restores the previous directory and deletes the folder
        // even when the action throws.
        string previous = Directory.GetCurrentDirectory();
        string folder = Directory.CreateTempSubdirectory("prejunior-tools").FullName;
        if (withOutputFolders)
        {
            // The two relative folders the formatter and the captions converter write into; the
            // second tools test leaves them out.
            Directory.CreateDirectory(Path.Combine(folder, "Assets/TextFiles/Raw Wordlist"));
            Directory.CreateDirectory(Path.Combine(folder, "Assets/Videos/Captions"));
        }
        Directory.SetCurrentDirectory(folder);
        try
        {
            action();
        }
        finally
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TheToolsWriteTheirOutputsFromTheirFiles()
    {
        Commands commands = Start();
        commands.Run("load \"" + LinesAndTools.Tools + "\"", "wait 1");
        InFolder(true, () =>
        {
            // All four tools run in one folder, and their files are read back by the same relative
            // paths before InFolder deletes it.
            commands.Run("call Tools/WordListFormater EditorWordListFormater FormatRawText",
                "call Tools/CaptionsConverter ConvertYoutubeCaptions ConvertUtubeCaptions",
                "call Tools/TxtToBinary ConvertTxtToBinary Convert",
                "call Tools/ExcelImport ImportExcelData InportExcelString");
            Assert.Equal(new[]
            {
                "#Unit 1",
                "<i>cat</i>$γάτα$<b>cat </b>is a small animal",
                "dog$ο σκύλος$<b>dog </b>is an animal that barks",
                "(to) run$(να) τρέχω$<b>(to) run </b>means to move fast"
            }, File.ReadAllLines("Assets/TextFiles/Raw Wordlist/sortedWordlist.txt"));
            Assert.Equal(new[] { "0:00:00.500,0:00:02.000#Hello, children!", "0:00:02.500,0:00:04.000#Let's sing a song." },
                File.ReadAllLines("Assets/Videos/Captions/Video 1 captions.txt"));
            Assert.Equal("Once upon a time\nthere was a cat.\n", System.Text.Encoding.Unicode.GetString(File.ReadAllBytes("Abba.bin")));
        });
        // Read after the folder is gone: the imported entries live on the component, not in a
        // file.
        System.Collections.Generic.List<WordListData> entries = EventDelivery.FindPath("Tools/ExcelImport", true).GetComponent<ImportExcelData>().DataEntries;
        Assert.Equal(new[] { "cat", "dog" }, entries.Select(d => d.EnglishText));
        Assert.Equal(new[] { "γάτα,η", "σκύλος, ο" }, entries.Select(d => d.GreekText));
    }

    [Fact]
    public void WithoutTheProjectsFoldersTheFormaterWritesNothingAndTheConverterFails()
    {
        Commands commands = Start();
        commands.Run("load \"" + LinesAndTools.Tools + "\"", "wait 1");
        InFolder(false, () =>
        {
            commands.Run("call Tools/WordListFormater EditorWordListFormater FormatRawText");
            // Without the Raw Wordlist folder the formatter still reads its four lines into
            // AllLines but leaves the folder empty, and the converter's DirectoryNotFoundException
            // shows up in the printed output instead of failing the test.
            Assert.Equal(4, EventDelivery.FindPath("Tools/WordListFormater", true).GetComponent<EditorWordListFormater>().AllLines.Count);
            commands.Run("call Tools/CaptionsConverter ConvertYoutubeCaptions ConvertUtubeCaptions");
            Assert.Empty(Directory.GetFileSystemEntries("."));
            Assert.Contains("DirectoryNotFoundException", Printed());
        });
    }
}
