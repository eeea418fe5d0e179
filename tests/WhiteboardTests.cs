/*
 * Tests the whiteboard tools over a coursebook task page, the notepad, the line board and the save
 * and load dialogs. It drives mouse, press, release, click, type and drag commands, then reads
 * texture pixels, transforms, colours, files and PlayerPrefs. OnTask loads the task page and,
 * unless told otherwise, turns the whiteboard on; it also accepts an existing Commands so a test
 * can go on after Restart(). Stroke builds the four commands of one straight drag. Pixel and
 * Corner turn screen points and rect corners into values the assertions can compare.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The whiteboard over the Coursebook's Unit 1 Lesson 1 Task 1: drawing, text boxes, the notepad, peek, hide and
// zoom, the web sticker, saving and loading; and DrawSurface on the line board.
public class WhiteboardTests
{
    /// <summary>
    /// Bar is the prefix for the whiteboard toolbar, Area for the page's drawing area, Pad for the
    /// notepad and Files for the save and load dialogs.
    /// </summary>
    const string Bar = "UI_canvas/Whiteboard/WhiteboardPanel/";
    const string Area = "Game_canvas/Page/ZoomArea/DrawAreaStatic";
    const string Pad = "NotePad_canvas/NotePad/";
    const string Files = "SaveLoad_canvas/Dialogs/";
    static readonly Color32 Black = new Color32(0, 0, 0, 255);

    static Commands OnTask(Commands commands = null, bool open = true)
    {
        // With no commands given it starts up first; passing the result of Restart() lets a test
        // check what a new start keeps.
        commands = commands ?? StartUp();
        commands.Run("load " + BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Task 1"), "wait 3");
        if (open)
        {
            // Only when open is true is the whiteboard toggled on, so a test can first check that
            // tools are refused while it is off.
            commands.Run("click " + Toolbar + "WhiteboardSocket/ToggleWhiteboard");
        }
        return commands;
    }

    static string[] Stroke(int x0, int y0, int x1, int y1)
    {
        // Press at the first point, move once to the second and release, with no waits in between.
        return new[] { "mouse " + x0 + " " + y0, "press", "mouse " + x1 + " " + y1, "release" };
    }

    // A pixel of a drawing area's texture at a screen point (the page's areas fill the screen; the notepad's paper is
    // 1600 x 840 with its lower left corner at 160, 190).
    static Color32 Pixel(string path, int x, int y)
    {
        RawImage image = Get<RawImage>(path);
        Texture2D texture = (Texture2D)image.texture;
        // Any path ending in "Paper" is taken to be the notepad paper and shifted by its corner.
        // For example, screen point 600, 600 becomes 440, 410 in the paper's texture.
        if (path.EndsWith("Paper"))
        {
            x -= 160;
            y -= 190;
        }
        // GetPixels32 lists rows from the bottom up, so the index is y times the width plus x,
        // with y counted from the lower edge.
        return texture.GetPixels32()[y * texture.width + x];
    }

    [Fact]
    public void ThePenDrawsOnThePageAndUndoRedoAndClearFollowIt()
    {
        Commands commands = OnTask(null, false);
        // Before the whiteboard is toggled on, the Pen button is refused.
        Assert.Contains("refused", commands.Run("click " + Bar + "Pen"));
        commands.Run("click " + Toolbar + "WhiteboardSocket/ToggleWhiteboard", "click " + Bar + "Pen");
        Assert.Equal("Cursor pen", Object.FindObjectOfType<CursorControllerUI>().cursorImage.sprite.name);
        Assert.Equal("Pen highlighted", SpriteOf(Bar + "Pen"));
        // With nothing drawn yet, Undo has no history and is refused.
        Assert.Contains("refused", commands.Run("click " + Bar + "Undo"));

        commands.Run(Stroke(400, 600, 800, 600));
        Assert.Equal(Black, Pixel(Area, 600, 600));
        // The default stroke is less than 20 px thick, since the point 20 px above the line stays
        // clear.
        Assert.Equal(0, Pixel(Area, 600, 620).a);
        commands.Run("click " + Bar + "Undo");
        Assert.Equal(0, Pixel(Area, 600, 600).a);
        commands.Run("click " + Bar + "Redo");
        Assert.Equal(Black, Pixel(Area, 600, 600));
        commands.Run("click " + Bar + "Clear");
        Assert.Equal(0, Pixel(Area, 600, 600).a);
        // Clear is itself an undoable step, so Undo brings the stroke back.
        commands.Run("click " + Bar + "Undo");
        Assert.Equal(Black, Pixel(Area, 600, 600));
    }

    [Fact]
    public void TheToolSizeAndColourPickedDecideWhatAStrokeLeaves()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Pen", "click " + Bar + "PenPanel/ColourButton", "click " + Bar + "PenPanel/Colours/Colour 2");
        // Picking a colour also closes the colour list.
        Assert.False(Active(Bar + "PenPanel/Colours"));
        commands.Run("click " + Bar + "PenPanel/SizeButton", "click " + Bar + "PenPanel/Sizes/Size 5");
        commands.Run(Stroke(400, 600, 800, 600));
        Assert.Equal(new Color32(255, 0, 0, 255), Pixel(Area, 600, 606));
        // At size 5 the red line reaches 6 px from its centre but not 9.
        Assert.Equal(0, Pixel(Area, 600, 609).a);

        // the marker lies over what is there; the eraser takes everything away
        commands.Run("click " + Bar + "Marker");
        commands.Run(Stroke(600, 500, 600, 700));
        Assert.Equal(new Color32(255, 255, 0, 128), Pixel(Area, 600, 500));
        // The marker's half-transparent yellow (alpha 128) blends over the red into opaque orange,
        // while over empty paper it stays yellow with alpha 128.
        Assert.Equal(new Color32(255, 128, 0, 255), Pixel(Area, 600, 600));
        commands.Run("click " + Bar + "Eraser");
        commands.Run(Stroke(300, 600, 900, 600));
        Assert.Equal(0, Pixel(Area, 600, 600).a);
        // The eraser clears the centre row but leaves the red 6 px off it and the marker 100 px
        // away.
        Assert.Equal(new Color32(255, 0, 0, 255), Pixel(Area, 700, 606));
        Assert.Equal(new Color32(255, 255, 0, 128), Pixel(Area, 600, 500));
    }

    [Fact]
    public void AStrokeEndsWhereThePenLeavesTheDrawingArea()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Pen", "mouse 600 400", "press", "mouse 600 50", "wait 0.1", "release");
        Assert.Equal(Black, Pixel(Area, 600, 400));
        // Point 120 lies on the straight path from 400 to 50 yet stays clear, so nothing is laid
        // down once the pointer is outside the area.
        Assert.Equal(0, Pixel(Area, 600, 120).a);
    }

    [Fact]
    public void TheLineBoardDrawsLinesAndItsEraserReachesEveryLine()
    {
        Commands commands = StartAt(WhiteboardTools.LineBoard, 4f);
        commands.Run("mouse 300 600", "press", "mouse 500 650", "mouse 700 600", "release");
        commands.Run("mouse 300 400", "press", "mouse 500 350", "mouse 700 400", "release");
        DrawSurface surface = Object.FindObjectOfType<DrawSurface>();
        // Each press-to-release makes one line object, so two drags give two entries.
        Assert.Equal(2, surface.drawingLinesList.Count);
        commands.Run("click LineBoard_canvas/Eraser", "mouse 200 500", "press", "mouse 500 500", "mouse 800 500", "wait 0.1", "release");
        LineRenderer first = surface.drawingLinesList[0].GetComponent<LineRenderer>();
        LineRenderer second = surface.drawingLinesList[1].GetComponent<LineRenderer>();
        // After the eraser pass between the lines, both lines keep their points' x and y, and each
        // point's z is pinned as recorded.
        Assert.Equal(new Vector3(300f, 600f, -69f), first.GetPosition(0));
        Assert.Equal(new Vector3(500f, 650f, -39f), first.GetPosition(1));
        Assert.Equal(new Vector3(700f, 600f, -159f), first.GetPosition(2));
        Assert.Equal(new Vector3(500f, 350f, -39f), second.GetPosition(1));
        Assert.Equal(new Vector3(700f, 400f, -159f), second.GetPosition(2));
    }

    [Fact]
    public void ATextBoxIsPlacedTypedMovedColouredAndFramed()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Text");
        string box = Area + "/TextBox(Clone)";
        // Typing fills the label and then hides the input field.
        commands.Run("type " + box + "/Input Hello class");
        Assert.Equal("Hello class", Text(box + "/Label"));
        Assert.False(Active(box + "/Input"));
        commands.Run("drag " + box + " 700 800");
        Assert.Equal(new Vector3(700f, 800f, 0f), Commands.Find(box).transform.position);
        // Colour option 2 is red for the text and yellow for the frame. One Bigger gives 32, and
        // that size is also written to PlayerPrefs under "fontSize".
        commands.Run("click " + Bar + "TextPanel/TextColour 2", "click " + Bar + "TextPanel/FrameColour 2", "click " + Bar + "TextPanel/Bigger");
        Assert.Equal(Color.red, Get<TMP_Text>(box + "/Label").color);
        Assert.Equal(Color.yellow, Get<Image>(box).color);
        Assert.Equal(32f, Get<TMP_Text>(box + "/Label").fontSize);
        Assert.Equal(32, PlayerPrefs.GetInt("fontSize"));
    }

    [Fact]
    public void TheFontSizeIsKeptForTheNextStartAndANewBoxClosesTheLastOne()
    {
        Commands commands = OnTask();
        // Two Bigger presses give 34, which with one press giving 32 fits steps of 2. The size is
        // saved for the next start.
        commands.Run("click " + Bar + "Text", "click " + Bar + "TextPanel/Bigger", "click " + Bar + "TextPanel/Bigger");
        commands = OnTask(Restart());
        Assert.Equal("34", Get<TMP_InputField>(Bar + "TextPanel/FontSize").text);

        commands.Run("click " + Bar + "Text");
        Transform first = Commands.Find(Area + "/TextBox(Clone)").transform;
        Assert.Equal(34f, first.GetChild(0).GetComponent<TMP_Text>().fontSize);
        // While a box is open, a second Text press is refused.
        Assert.Contains("refused", commands.Run("click " + Bar + "Text"));
        // Clicking the box first and then pressing Text makes a new box. The first box then turns
        // children 1 and 4 off, while the new box, the area's child 1, has its child 4 on.
        commands.Run("click " + Area + "/TextBox(Clone)", "click " + Bar + "Text");
        Assert.False(first.GetChild(1).gameObject.activeSelf);
        Assert.False(first.GetChild(4).gameObject.activeSelf);
        Assert.True(Commands.Find(Area).transform.GetChild(1).GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void TheNotepadAddsMovesDeletesAndResetsItsPages()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Notepad");
        Assert.Equal("1/1", Text(Pad + "PageCounter"));
        // With a single page there is neither a previous page nor a page to remove, so both
        // buttons are refused.
        Assert.Contains("refused", commands.Run("click " + Pad + "Previous"));
        Assert.Contains("refused", commands.Run("click " + Pad + "RemovePage"));
        commands.Run("click " + Bar + "Pen");
        commands.Run(Stroke(400, 600, 800, 600));
        Assert.Equal(Black, Pixel(Pad + "Paper", 600, 600));

        commands.Run("click " + Pad + "AddPage", "click " + Bar + "Text", "type " + Pad + "Paper/TextBox(Clone)/Input page two");
        Assert.Equal("2/2", Text(Pad + "PageCounter"));
        // The added page starts blank and becomes the current one.
        Assert.Equal(0, Pixel(Pad + "Paper", 600, 600).a);
        commands.Run("click " + Pad + "Previous");
        Assert.Equal("1/2", Text(Pad + "PageCounter"));
        Assert.Equal(Black, Pixel(Pad + "Paper", 600, 600));
        // Text boxes belong to their page, so page one shows none and page two shows its own
        // again.
        Assert.Null(Object.FindObjectOfType<DraggableDrawingText>());
        commands.Run("click " + Pad + "Next");
        Assert.Equal("page two", Object.FindObjectOfType<DraggableDrawingText>().transform.GetChild(0).GetComponent<TMP_Text>().text);

        // No keeps the page; Yes removes the current page two and shows page one with its drawing.
        commands.Run("click " + Pad + "RemovePage", "click NotePadConfirmation_canvas/Confirmation/Ask/No");
        Assert.Equal("2/2", Text(Pad + "PageCounter"));
        commands.Run("click " + Pad + "RemovePage", "click NotePadConfirmation_canvas/Confirmation/Ask/Yes");
        Assert.Equal("1/1", Text(Pad + "PageCounter"));
        Assert.Equal(Black, Pixel(Pad + "Paper", 600, 600));
        Assert.Null(Object.FindObjectOfType<DraggableDrawingText>());

        commands.Run("click " + Pad + "Close");
        // A page with content gives the indicator its tick sprite; after a reset the sprite is
        // blank.
        Assert.Equal("Notes tick", SpriteOf(Bar + "Notepad/NotesIndicator"));
        commands.Run("click " + Bar + "Notepad", "click " + Pad + "ResetPage", "click " + Pad + "Close");
        Assert.Equal(0, Pixel(Pad + "Paper", 600, 600).a);
        Assert.Equal("Notes blank", SpriteOf(Bar + "Notepad/NotesIndicator"));
    }

    [Fact]
    public void DeletingANotepadPageTakesItsUndoHistoryWithIt()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Notepad", "click " + Bar + "Pen", "click " + Pad + "AddPage");
        commands.Run(Stroke(400, 600, 800, 600));
        // The stroke is on page 2. Adding page 3 and going back to page 2 makes Undo clickable
        // again because that page has history.
        commands.Run("click " + Pad + "AddPage", "click " + Pad + "Previous");
        Assert.True(Get<Image>(Bar + "Undo").raycastTarget);
        commands.Run("click " + Pad + "RemovePage", "click NotePadConfirmation_canvas/Confirmation/Ask/Yes");
        Assert.Equal("2/2", Text(Pad + "PageCounter"));
        Assert.Equal(0, Pixel(Pad + "Paper", 600, 600).a);
        // Removing page 2 takes its history with it, so the page now shown is blank and Undo is
        // not clickable.
        Assert.False(Get<Image>(Bar + "Undo").raycastTarget);
    }

    // A corner of a UI object on the screen: 0 bottom left, 1 top left, 3 bottom right.
    static Vector3 Corner(string path, int index)
    {
        Vector3[] corners = new Vector3[4];
        Get<RectTransform>(path).GetWorldCorners(corners);
        // GetWorldCorners fills the corners clockwise from the bottom left, so index 2 would be
        // the top right.
        return corners[index];
    }

    [Fact]
    public void APeekWindowIsResizedFromItsCornerWithTheRestCovered()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Peek");
        string peek = Area + "/Peek(Clone)";
        // Before any resize, covers hide the rest of the page: the point 1200, 1000 hits the TOP
        // cover and 1100, 400 hits the window.
        Assert.Equal("TOP", EventDelivery.RaycastUI(new Vector2(1200f, 1000f), null).name);
        Assert.Equal("Peek(Clone)", EventDelivery.RaycastUI(new Vector2(1100f, 400f), null).name);
        // Dragged to 1060, 540, the window's 1360, 340 corner makes it 600 × 400 with its top left
        // at 760, 740. Moving that corner to 1200, 500 leaves an opening from 760 to 1200 by 500
        // to 740, which is 440 × 240.
        commands.Run("drag " + peek + " 1060 540", "mouse 1360 340", "press", "mouse 1200 500", "wait 0.5", "release");
        Assert.Equal(new Vector2(440f, 240f), Get<RectTransform>(peek).sizeDelta);
        Assert.Equal(740f, Corner(peek + "/Covers/TOP", 0).y);
        Assert.Equal(500f, Corner(peek + "/Covers/BOTTOM", 1).y);
        Assert.Equal(760f, Corner(peek + "/Covers/LEFT", 3).x);
        Assert.Equal(1200f, Corner(peek + "/Covers/RIGHT", 0).x);
        Assert.Equal(new Vector3(1200f, 740f, 0f), Commands.Find(peek + "/Close").transform.position);
        // The opening itself is transparent; only the covers around it hide the page.
        Assert.Equal(Color.clear, Get<Image>(peek).color);
        commands.Run("click " + peek + "/Close");
        Assert.False(Active(peek));
    }

    [Fact]
    public void AHidePanelFadesUnderThePenAndTheZoomedPagePansAndZoomsBackOnClose()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Hide");
        string hide = Area + "/HidePanel(Clone)";
        commands.Run("drag " + hide + " 1300 700");
        Assert.Equal(new Vector3(1300f, 700f, 0f), Commands.Find(hide).transform.position);
        commands.Run("click " + Bar + "Pen", "mouse 1300 300", "press", "mouse 1300 700", "wait 0.5");
        // With the pen pressed over the panel, it fades to alpha 0.15.
        Assert.Equal(0.15f, Get<Image>(hide).color.a, 3);
        commands.Run("release", "mouse 1000 300");
        // After release and with the pointer moved off, the panel is fully opaque again.
        Assert.Equal(1f, Get<Image>(hide).color.a);

        Transform zoom = Commands.Find("Game_canvas/Page/ZoomArea").transform;
        commands.Run("click " + Bar + "Mouse_button", "click " + Bar + "Zoom", "wait 1");
        commands.Run("click " + Bar + "ZoomPanel/ZoomIn", "click " + Bar + "ZoomPanel/ZoomIn", "click " + Bar + "ZoomPanel/ZoomIn", "click " + Bar + "ZoomPanel/ZoomOut");
        // Three ZoomIn and one ZoomOut leave scale 2, which fits steps of 0.5 from 1.
        Assert.Equal(2f, zoom.localScale.x);
        commands.Run("drag Game_canvas/Page/ZoomArea 760 540");
        Assert.Equal(new Vector3(760f, 540f, 0f), zoom.position);
        // Closing zoom restores scale 1 and the 960, 540 position.
        commands.Run("click " + Bar + "Zoom", "wait 1");
        Assert.Equal(1f, zoom.localScale.x);
        Assert.Equal(new Vector3(960f, 540f, 0f), zoom.position);
    }

    [Fact]
    public void AWebStickerTakesItsAddressFromThePanelAndOpensItWhilePainting()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Web");
        string sticker = Area + "/WebLink(Clone)";
        Assert.Equal("https://www.", Get<TMP_InputField>(Bar + "WebPanel/Address").text);
        commands.Run("type " + Bar + "WebPanel/Address https://example.com");
        Assert.Equal("https://example.com", Get<WWWDrawButton>(sticker).WebAddress);

        // off the painting mode a press selects it (the panel shows its address) and a drag moves it
        commands.Run("click " + Bar + "Mouse_button", "type " + Bar + "WebPanel/Address x", "drag " + sticker + " 400 300");
        // The drag's press selected the sticker, and the panel reloaded its address over the typed
        // x.
        Assert.Equal("https://example.com", Get<TMP_InputField>(Bar + "WebPanel/Address").text);
        Assert.Equal(new Vector3(400f, 300f, 0f), Commands.Find(sticker).transform.position);
        Assert.DoesNotContain("url:", Printed());
        commands.Run("click " + Bar + "Pen", "click " + sticker);
        // In painting mode a click opens the address, which shows as a printed url line.
        Assert.Contains("url: https://example.com", Printed());
    }

    [Fact]
    public void ASavedDrawingIsListedAndLoadedBack()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Pen");
        commands.Run(Stroke(400, 600, 800, 600));
        commands.Run("click " + Bar + "Save", "type " + Files + "SavePanel/Name lesson one", "click " + Files + "SavePanel/OK");
        // A save writes name.xml inside a folder of the same name under "Saved Files" in the
        // persistent data path, then disables the dialog canvas.
        Assert.True(File.Exists(Path.Combine(StandIn.PersistentDataPath, "Saved Files", "lesson one", "lesson one.xml")));
        Assert.False(Get<Canvas>("SaveLoad_canvas").enabled);

        commands.Run("click " + Bar + "Clear", "click " + Bar + "Load");
        Assert.Equal(0, Pixel(Area, 600, 600).a);
        Assert.Equal("lesson one", Get<TMP_Text>(Files + "LoadPanel/List/Entry(Clone)/Name").text);
        // Clicking a list entry copies its name into the load field.
        commands.Run("click " + Files + "LoadPanel/List/Entry(Clone)/Name");
        Assert.Equal("lesson one", Get<TMP_InputField>(Files + "LoadPanel/Name").text);
        commands.Run("click " + Files + "LoadPanel/OK", "wait 0.5");
        Assert.Equal(Black, Pixel(Area, 600, 600));
    }

    [Fact]
    public void SavingUnderATakenNameAsksAndLoadingAnUnknownNameWarns()
    {
        Commands commands = OnTask();
        commands.Run("click " + Bar + "Save", "type " + Files + "SavePanel/Name a", "click " + Files + "SavePanel/OK");
        commands.Run("click " + Bar + "Save", "type " + Files + "SavePanel/Name a", "click " + Files + "SavePanel/OK");
        // A second save under a taken name shows an overwrite question instead of saving.
        Assert.Contains("<b> a</b> already exists", Text(Files + "SavePanel/Overwrite/Text"));
        commands.Run("click " + Files + "SavePanel/Overwrite/Yes");
        Assert.False(Get<Canvas>("SaveLoad_canvas").enabled);

        commands.Run("click " + Bar + "Load", "type " + Files + "LoadPanel/Name b", "click " + Files + "LoadPanel/OK");
        // An unknown name shows the NoSuchFile warning and keeps the dialog canvas open.
        Assert.True(Active(Files + "LoadPanel/NoSuchFile"));
        Assert.True(Get<Canvas>("SaveLoad_canvas").enabled);
    }
}
