/*
 * Drives circle, colour-in, colour-rows and brush-character task pages with clicks, mouse moves
 * and waits through Commands. It asserts on image colours, fill amounts, sprite names, child
 * counts and the printed log, where sounds appear as "audio: play" lines. Colours are compared
 * exactly with Assert.Equal, so Blue and Green pass only when a page sets precisely these
 * components. As on the other pages, a second Check or Show All undoes the first, and the tests
 * check what it restores.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Circle the answer, colour in, colour the rows, colour a picture with the brush character: task pages
// opened through GameMaster.LoadSceneByPath and driven by clicks, the toolbar's Check and Show All.
public class CircleAndColourPagesTests
{
    const string C = "Game_canvas/Page/ZoomArea/Content/";
    const string R1 = C + "Row 1/";
    const string R2 = C + "Row 2/";
    const string W = C + "Words/";
    /// <summary>
    /// In these tests Blue is what a circled, unchecked word shows, and Green what a right answer
    /// shows after a check.
    /// </summary>
    static readonly Color Blue = new Color(0f, 0.4f, 0.8f, 1f);
    static readonly Color Green = new Color(0f, 0.8f, 0f, 1f);

    /// <summary>
    /// Builds one click command per name under a shared parent for Run to take as a batch. For
    /// example, Clicks(C + "Items/", "Flower 1", "Flower 2") gives two lines ending in Flower 1 and
    /// Flower 2. No names gives an empty array.
    /// </summary>
    static string[] Clicks(string parent, params string[] names)
    {
        string[] lines = new string[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            lines[i] = "click " + parent + names[i];
        }
        return lines;
    }

    // ---- circle the answer ----

    [Fact]
    public void CirclingTheAnswersAndCheckingDrawsTheTracesAndCelebrates()
    {
        Commands commands = StartAt(CircleAndColourPages.Circle);
        // The first Check is refused because nothing is circled, and the log names the button and
        // its raycastTarget being off. Circling cold and then hot leaves only hot circled, since
        // cold's fillAmount is 0, so a row holds one circle.
        string printed = commands.Run(Check, "click " + R1 + "cold", "click " + R1 + "hot", "click " + R2 + "four", Check, "wait 2");
        Assert.Contains("refused: " + Toolbar + "CheckSocket/Check (raycastTarget off)", printed);
        Assert.Equal(Green, ColourOf(R1 + "hot"));
        Assert.Equal(0f, Get<Image>(R1 + "cold").fillAmount);
        Assert.Equal(Green, ColourOf(R2 + "four"));
        Assert.Equal("Check correct", SpriteOf(R2 + "SoloCheck"));
        // After the wait, each correct row's From holds exactly one child.
        Assert.Equal(1, Commands.Find(R1 + "From").transform.childCount);
        Assert.Equal(1, Commands.Find(R2 + "From").transform.childCount);
        Assert.Contains("audio: play Correct", Printed());
        Assert.NotNull(Commands.Find("Celebration(Clone)"));
    }

    [Fact]
    public void CircledWordsAreCountedCheckedAndLeftToFind()
    {
        Commands commands = StartAt(CircleAndColourPages.CircleWords);
        // SoloCheck refuses until a word is circled, and Counter shows the circled count, here 2.
        string printed = commands.Run("click " + W + "SoloCheck", "click " + W + "cat", "click " + W + "pen");
        Assert.Contains("refused: " + W + "SoloCheck (raycastTarget off)", printed);
        Assert.Equal("2", Text(W + "Counter"));
        Assert.Equal("Check available", SpriteOf(W + "SoloCheck"));
        commands.Run("click " + W + "SoloCheck");
        Assert.Equal(Green, ColourOf(W + "cat"));
        // After the check, cat is right and pen red. Further circling is refused while the words
        // are checked.
        Assert.Equal(Color.red, ColourOf(W + "pen"));
        Assert.Contains("audio: play Wrong", Printed());
        Assert.Contains("refused: " + W + "dog", commands.Run("click " + W + "dog"));
    }

    [Fact]
    public void AWrongRowShowsItsAnswerAndShowAllHandsTheCirclesBack()
    {
        Commands commands = StartAt(CircleAndColourPages.Circle);
        // A row's SoloCheck checks only that row. Clicking it again removes the child from From
        // and returns hot to Blue.
        commands.Run("click " + R1 + "hot", "click " + R1 + "SoloCheck", "wait 2");
        Assert.Equal(1, Commands.Find(R1 + "From").transform.childCount);
        commands.Run("click " + R1 + "SoloCheck", "wait 0.1");
        Assert.Equal(0, Commands.Find(R1 + "From").transform.childCount);
        Assert.Equal(Blue, ColourOf(R1 + "hot"));

        // A wrong row adds nothing to From. Its ShowCorrect empties the wrong circle and marks the
        // right word green.
        commands.Run("click " + R2 + "five", "click " + R2 + "SoloCheck", "wait 2");
        Assert.Equal(Color.red, ColourOf(R2 + "five"));
        Assert.Equal(0, Commands.Find(R2 + "From").transform.childCount);
        commands.Run("click " + R2 + "ShowCorrect");
        Assert.Equal(0f, Get<Image>(R2 + "five").fillAmount);
        Assert.Equal(Green, ColourOf(R2 + "four"));

        // Show All marks row 1's answer green and disables row 2's check. Undoing it restores
        // five's full red circle and row 2's wrong result, not the ShowCorrect view.
        commands.Run(ShowAll, "wait 1");
        Assert.Equal(Green, ColourOf(R1 + "hot"));
        Assert.Equal("Check disabled", SpriteOf(R2 + "SoloCheck"));
        commands.Run(ShowAll, "wait 1");
        Assert.Equal(Color.red, ColourOf(R2 + "five"));
        Assert.Equal(1f, Get<Image>(R2 + "five").fillAmount);
        Assert.Equal("Check wrong", SpriteOf(R2 + "SoloCheck"));
    }

    // ---- colour in ----

    [Fact]
    public void PaintingWithThePaletteAndCheckingTheColours()
    {
        Commands commands = StartAt(CircleAndColourPages.ColourIn);
        // Without a palette colour, a click leaves Sun white.
        commands.Run("click " + C + "Sun");
        Assert.Equal(Color.white, ColourOf(C + "Sun"));
        // With Colour 1 the click paints Sun red. The two mouse moves leave the cursor's brush tip
        // red and at least one blob in BlobContainer.
        commands.Run("click " + C + "Palette/Colour 1", "click " + C + "Sun", "mouse 500 500", "mouse 700 650");
        Assert.Equal(Color.red, ColourOf(C + "Sun"));
        Assert.Equal(Color.red, ColourOf("Cursor_canvas/Target/Brush/BrushTip"));
        Assert.True(Commands.Find("Cursor_canvas/BlobContainer").transform.childCount > 0);
        // With only a red Sun, Check plays Wrong and never Correct.
        commands.Run(Check, "wait 1");
        Assert.Contains("audio: play Wrong", Printed());
        Assert.DoesNotContain("audio: play Correct", Printed());
        // The leading Check undoes the wrong result before Sun, Tree and Sea are repainted with
        // colours 2, 3 and 4 and checked again.
        commands.Run(Check, "click " + C + "Palette/Colour 2", "click " + C + "Sun", "click " + C + "Palette/Colour 3",
            "click " + C + "Tree", "click " + C + "Palette/Colour 4", "click " + C + "Sea", Check, "wait 1");
        Assert.Contains("audio: play Correct", Printed());
        Assert.NotNull(Commands.Find("Celebration(Clone)"));
    }

    [Fact]
    public void TheCursorStopsPaintingAndShowAllPaintsTheAnswersUntilUntoggled()
    {
        Commands commands = StartAt(CircleAndColourPages.ColourIn);
        commands.Run("click " + C + "Palette/Colour 3", "click " + C + "Tree");
        // While the brush is in use, Hint does not receive clicks. Choosing the Cursor tool stops
        // painting and lets Hint receive them again.
        Assert.False(Get<Image>(C + "Hint").raycastTarget);
        commands.Run("click " + C + "Tools/Cursor", "click " + C + "Sun");
        Assert.Equal(Color.white, ColourOf(C + "Sun"));
        Assert.True(Get<Image>(C + "Hint").raycastTarget);
        // Returning to Brush keeps the last palette colour, so Sun takes colour 3's green.
        commands.Run("click " + C + "Tools/Brush", "click " + C + "Sun");
        Assert.Equal(Color.green, ColourOf(C + "Sun"));

        // Show All paints the answers, enables Sun key and stops Sun taking clicks. The second
        // Show All restores green and hides the key.
        commands.Run(ShowAll, "wait 1");
        Assert.Equal(Color.yellow, ColourOf(C + "Sun"));
        Assert.True(Get<Image>(C + "Sun key").enabled);
        Assert.False(Get<Image>(C + "Sun").raycastTarget);
        commands.Run(ShowAll, "wait 1");
        Assert.Equal(Color.green, ColourOf(C + "Sun"));
        Assert.False(Get<Image>(C + "Sun key").enabled);
    }

    // ---- colour the rows ----

    [Fact]
    public void EachRowIsCheckedByItsButtonAndTheMainCheckCelebrates()
    {
        Commands commands = StartAt(CircleAndColourPages.ColourRows);
        // A row's check refuses clicks before that row has any colour.
        Assert.Contains("refused: " + C + "Check 1", commands.Run("click " + C + "Check 1"));
        commands.Run("click " + C + "Palette/Colour 1", "click " + C + "Items/Balloon 1", "click " + C + "Items/Star 1", "click " + C + "Items/Star 2",
            "click " + C + "Check 1", "click " + C + "Check 2");
        Assert.Equal("Check wrong", SpriteOf(C + "Check 1"));
        Assert.Equal("Check wrong", SpriteOf(C + "Check 2"));
        // Row checks are cleared first. Balloon 2 is then made red, Star 2 is painted with Colour
        // 4 and reads white, and the three flowers take Colour 3. The toolbar Check then passes
        // rows 1 and 3 and celebrates.
        commands.Run("click " + C + "Check 1", "click " + C + "Check 2", "click " + C + "Items/Balloon 2", "click " + C + "Palette/Colour 4",
            "click " + C + "Items/Star 2", "click " + C + "Palette/Colour 3");
        commands.Run(Clicks(C + "Items/", "Flower 1", "Flower 2", "Flower 3"));
        Assert.Equal(Color.white, ColourOf(C + "Items/Star 2"));
        commands.Run(Check, "wait 1");
        Assert.Equal("Check correct", SpriteOf(C + "Check 1"));
        Assert.Equal("Check correct", SpriteOf(C + "Check 3"));
        Assert.NotNull(Commands.Find("Celebration(Clone)"));
    }

    [Fact]
    public void ARowCountedAgainstWhiteKeepsItsResultAndUntogglesToAvailable()
    {
        Commands commands = StartAt(CircleAndColourPages.ColourRows);
        commands.Run("click " + C + "Palette/Colour 2");
        commands.Run(Clicks(C + "Items/", "Balloon 1", "Balloon 2", "Star 1", "Flower 1"));
        // Row 1 is checked with every item in Colour 2, and Show All then paints Balloon 1 red.
        commands.Run("click " + C + "Check 1", ShowAll, "wait 1");
        Assert.Equal(Color.red, ColourOf(C + "Items/Balloon 1"));
        // Undoing Show All restores blue, row 1's correct result, and available on the
        // never-checked row 2. Check 1 then unchecks back to available.
        commands.Run(ShowAll, "wait 1");
        Assert.Equal(Color.blue, ColourOf(C + "Items/Balloon 1"));
        Assert.Equal("Check correct", SpriteOf(C + "Check 1"));
        Assert.Equal("Check available", SpriteOf(C + "Check 2"));
        commands.Run("click " + C + "Check 1");
        Assert.Equal("Check available", SpriteOf(C + "Check 1"));
    }

    // ---- colour a picture with the brush character ----

    [Fact]
    public void TheBrushCharacterPicksUpAColourPaintsAndThrowsBlobs()
    {
        Commands commands = StartAt(CircleAndColourPages.ColourPicture);
        // With the mouse at 960 540 the brush character sits at the world origin, and picking Blue
        // colours its tip.
        commands.Run("click " + C + "Blue", "mouse 960 540");
        Assert.Equal(Vector3.zero, Commands.Find("BrushCharacter").transform.position);
        Assert.Equal(Color.blue, Get<SpriteRenderer>("BrushCharacter/BrushTip").color);
        // Only the clicked shape takes the colour; Balloon stays white.
        commands.Run("click " + C + "Kite");
        Assert.Equal(Color.blue, ColourOf(C + "Kite"));
        Assert.Equal(Color.white, ColourOf(C + "Balloon"));
        // After the moves and waits, Paper holds one blob whose first grandchild is blue, and one
        // second later Paper is empty.
        commands.Run("wait 1", "mouse 1200 700", "wait 1.3");
        Transform paper = Commands.Find("Paper").transform;
        Assert.Equal(1, paper.childCount);
        Assert.Equal(Color.blue, paper.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color);
        commands.Run("wait 1");
        Assert.Equal(0, paper.childCount);
    }
}
