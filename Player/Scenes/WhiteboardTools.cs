/*
 * Register passes BuildLineBoard to StandIn under the line board's scene path. Build wires the
 * whiteboard's UI onto an existing WhiteboardInteraction and its bar. It makes the five secondary
 * panels first and hands them to wb. Then it adds the drawing settings, zoom controls and tool
 * buttons, then the notepad and save and load dialog, and last the item prefabs under the canvas.
 * The helpers share layout conventions. Each tool button and its panel use the same x along the
 * bar, panels are pivoted on their bottom edge, and Keep tags children "IgnoreMe" so they outlast
 * a closing panel.
 */
using System.Collections.Generic;
using FreeDraw;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

// The whiteboard's tools in the UI scene (from UIScene.BuildWhiteboardPanel): the tool buttons on the panel (their
// WhiteBoardPanelManager is the panel), the pen, marker, text, eraser and web panels (SecondaryPanels in WHITEBOARD_PANELS
// order; a closing panel hides its children but those tagged "IgnoreMe"), the zoom panel, the notepad, the save and load
// dialog and the items placed on a page (text box, peek window, hide panel, web sticker). And the line board, a scene
// where DrawSurface draws with LineRenderers.
public static class WhiteboardTools
{
    public const string LineBoard = "Assets/Scenes/Prejunior/Line Board.unity";

    public static void Register()
    {
        StandIn.RegisterScene(LineBoard, BuildLineBoard);
    }

    /// <summary>
    /// wb must already have myDrawable, undoButton and redoButton set, since all three are read
    /// here. panel is the bar that holds every tool and panel, and canvas receives the item
    /// prefabs.
    /// </summary>
    public static void Build(GameMaster gm, WhiteboardInteraction wb, GameObject panel, Transform canvas)
    {
        Drawable2 drawable = wb.myDrawable;
        Transform bar = panel.transform;
        // The length of each array sets how many colour buttons Choices makes. Pens get four
        // opaque colours, markers three at half alpha.
        Color[] pens = { Color.black, Color.red, Color.blue, new Color(0f, 0.6f, 0f) };
        Color[] markers = { new Color(1f, 1f, 0f, 0.5f), new Color(0f, 1f, 0f, 0.5f), new Color(1f, 0.4f, 0.7f, 0.5f) };
        // Each panel uses the x of its tool button below: pen -760, marker -660, text -460, eraser
        // -560, web -160. This puts every panel directly under its button.
        wb.SecondaryPanels = new List<TogglePanel>
        {
            PenPanel("PenPanel", bar, -760f, DrawTools.Pen, drawable, pens), PenPanel("MarkerPanel", bar, -660f, DrawTools.Marker, drawable, markers),
            TextPanel(wb, bar), EraserPanel(bar, drawable), WebPanel(wb, bar)
        };

        DrawingSettings settings = panel.AddComponent<DrawingSettings>();
        settings.myDrawable2 = drawable;
        // The list is built from the drawable's pen sizes, so BrushSize is a separate copy.
        // Changes to one list leave the other alone.
        settings.BrushSize = new List<int>(drawable.PenSizes);
        WhiteboardControls controls = panel.AddComponent<WhiteboardControls>();
        controls.whiteboardInteraction = wb;
        controls.easeType = LeanTweenType.easeOutCubic;
        // The zoom panel is centred at x -60, the same x as the Zoom button added further down.
        // Its two buttons are children of it at y 120 and 40.
        controls.ZoomPanel = Panel("ZoomPanel", bar, -60f, 120f, 160f).gameObject;
        controls.zoomIn_button = Kit.Button("ZoomIn", controls.ZoomPanel.transform, 0f, 120f, 80f, 60f, wb.ZoomIn).transform;
        controls.zoomOut_button = Kit.Button("ZoomOut", controls.ZoomPanel.transform, 0f, 40f, 80f, 60f, wb.ZoomOut).transform;

        // the tools over the panels (which slide up from under them)
        Tool("Mouse_button", bar, -860f, () => wb.SelectTool((int)WhiteboardCursors.Cursor));
        Tool("Pen", bar, -760f, () => wb.SelectTool((int)WhiteboardCursors.pen));
        Tool("Marker", bar, -660f, () => wb.SelectTool((int)WhiteboardCursors.marker));
        Tool("Eraser", bar, -560f, () => wb.SelectTool((int)WhiteboardCursors.eraser));
        // From here on the tools call AddItem with their WhiteboardCursors value cast to int. The
        // four above call SelectTool instead.
        Tool("Text", bar, -460f, () => wb.AddItem((int)WhiteboardCursors.drawigTextTyping));
        Tool("Peek", bar, -360f, () => wb.AddItem((int)WhiteboardCursors.peek));
        Tool("Hide", bar, -260f, () => wb.AddItem((int)WhiteboardCursors.hide));
        Tool("Web", bar, -160f, () => wb.AddItem((int)WhiteboardCursors.earth));
        // Undo and redo already exist on wb. Only a Button is added to each, tinting whatever
        // Image they already carry.
        Click(wb.undoButton.gameObject, wb.Undo);
        Click(wb.redoButton.gameObject, wb.Redo);
        // Clear, Notepad, Save, Load and Zoom sit on the right of the bar, from x -60 to 480. They
        // are ordinary click buttons, unlike the tools, which use pointer-down triggers.
        Kit.Button("Clear", bar, 480f, 50f, 80f, 80f, wb.ClearDrawing);
        controls.ZoomButton = Kit.Button("Zoom", bar, -60f, 50f, 80f, 80f, controls.ToggleZoomPanel).transform;

        Button notes = Kit.Button("Notepad", bar, 40f, 50f, 80f, 80f, wb.ToggleNotePad);
        // The 30×30 indicator is a child of the Notepad button. Turning raycastTarget off lets
        // clicks on it reach the button beneath.
        wb.notesIndicator = Kit.Image("NotesIndicator", notes.transform, 30f, 30f, 30f, 30f, "Notes blank").gameObject.AddComponent<NotesIndicator>();
        wb.notesIndicator.GetComponent<Image>().raycastTarget = false;
        wb.notesIndicator.BlankNotes = Kit.Sprite("Notes blank");
        wb.notesIndicator.NotesTick = Kit.Sprite("Notes tick");
        NotePad(wb, drawable);
        // SaveLoad returns its manager, so the Save and Load buttons can be bound to its request
        // methods.
        SaveLoadDrawingManager files = SaveLoad(wb);
        Kit.Button("Save", bar, 140f, 50f, 80f, 80f, files.SaveRequest);
        Kit.Button("Load", bar, 240f, 50f, 80f, 80f, files.LoadRequest);
        Items(wb, canvas);
    }

    // A tool stays highlighted until another is picked; it acts on pointer down (an EventTrigger beside its WhiteBoardButton).
    static void Tool(string name, Transform bar, float x, UnityAction action)
    {
        // Sprites are looked up as "<name> normal" and "<name> highlighted". The normal sprite is
        // shown at first and also kept as iconNormal.
        Image image = Kit.Image(name, bar, x, 50f, 80f, 80f, name + " normal");
        WhiteBoardButton button = image.gameObject.AddComponent<WhiteBoardButton>();
        button.iconNormal = image.sprite;
        button.iconHighlighted = Kit.Sprite(name + " highlighted");
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        // The event data passed to the listener is ignored, and the tool's action runs with no
        // arguments.
        entry.callback.AddListener(_ => action());
        image.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    static Button Click(GameObject go, UnityAction action)
    {
        Button button = go.AddComponent<Button>();
        // The target graphic is the object's own Image, so the button's transitions show on it.
        button.targetGraphic = go.GetComponent<Image>();
        button.onClick.AddListener(action);
        return button;
    }

    // A panel that stands on the bottom edge of its parent and slides up when it opens.
    static RectTransform Panel(string name, Transform parent, float x, float w, float h)
    {
        RectTransform rect = Kit.Image(name, parent, x, 0f, w, h).rectTransform;
        // Kit.Image places the rect at (x, 0) with size w×h. A pivot y of 0 puts its bottom edge
        // at that point, so the height extends upward.
        rect.pivot = new Vector2(0.5f, 0f);
        return rect;
    }

    /// <summary>
    /// Returns the same object so calls can be chained, as in ColourChoice. Unity throws if a tag
    /// that isn't defined in the project is assigned, so "IgnoreMe" and "DrawTextController" must
    /// exist.
    /// </summary>
    static GameObject Keep(GameObject go)
    {
        go.tag = "IgnoreMe";
        return go;
    }

    static TMP_InputField Input(string name, Transform parent, string text, float x, float y, float w)
    {
        // The field sits on a 60-high image. Its text component is a child 20 narrower, and the
        // starting text is set only after that component is linked.
        Image image = Kit.Image(name, parent, x, y, w, 60f);
        TMP_InputField field = image.gameObject.AddComponent<TMP_InputField>();
        field.textComponent = Kit.Text("Text", image.transform, "", 0f, 0f, w - 20f, 50f);
        field.text = text;
        return field;
    }

    // Pen and marker: the size and colour buttons open their rows, a pick in a row closes it with the panel.
    static TogglePanel PenPanel(string name, Transform bar, float x, DrawTools tool, Drawable2 drawable, Color[] colours)
    {
        // Pen and marker panels are 240×100. The size and colour rows are 560 wide, share one spot
        // at y 160 and start inactive.
        RectTransform rect = Panel(name, bar, x, 240f, 100f);
        TogglePanel panel = rect.gameObject.AddComponent<TogglePanel>();
        panel.easetype = LeanTweenType.easeOutBack;
        Transform sizes = Kit.Inactive(Kit.Image("Sizes", rect, 0f, 160f, 560f, 100f).gameObject).transform;
        Transform colourRow = Kit.Inactive(Kit.Image("Colours", rect, 0f, 160f, 560f, 100f).gameObject).transform;
        // Only these two buttons are tagged. The rows stay untagged, so a closing panel hides them
        // along with its other children.
        Keep(Kit.Button("SizeButton", rect, -60f, 50f, 80f, 80f, () => sizes.gameObject.SetActive(true)).gameObject);
        Keep(Kit.Button("ColourButton", rect, 60f, 50f, 80f, 80f, () => colourRow.gameObject.SetActive(true)).gameObject);
        // keep is false here because the choices belong to a row and follow it.
        Choices(sizes, tool, drawable, null, false);
        Choices(colourRow, tool, drawable, colours, false);
        return panel;
    }

    static TogglePanel EraserPanel(Transform bar, Drawable2 drawable)
    {
        // The eraser has no rows. Its five size choices and the highlight sit directly on the
        // 560-wide panel, so keep is true and they are tagged.
        RectTransform rect = Panel("EraserPanel", bar, -560f, 560f, 100f);
        TogglePanel panel = rect.gameObject.AddComponent<TogglePanel>();
        panel.easetype = LeanTweenType.easeOutBack;
        Choices(rect, DrawTools.Eraser, drawable, null, true);
        return panel;
    }

    // The highlight square, then the choices after it: five sizes, or the colours.
    static void Choices(Transform row, DrawTools tool, Drawable2 drawable, Color[] colours, bool keep)
    {
        // The highlight starts over the first choice at x -200 and is a little larger than it (90
        // against 80). It ignores raycasts so clicks reach the buttons.
        Image square = Kit.Image("Highlight", row, -200f, 50f, 90f, 90f);
        square.raycastTarget = false;
        HighlightSquare highlight = square.gameObject.AddComponent<HighlightSquare>();
        highlight.SelectedTool = tool;
        highlight.myDrawable = drawable;
        highlight.isForBrushsize = colours == null;
        if (keep)
        {
            Keep(square.gameObject);
        }
        // Sizes are fixed at five. With colours, the count is the array length. For example, four
        // pen colours give buttons at x -200, -100, 0 and 100, and five sizes reach x 200.
        int count = colours == null ? 5 : colours.Length;
        for (int i = 0; i < count; i++)
        {
            Button choice = Kit.Button((colours == null ? "Size " : "Colour ") + (i + 1), row, -200f + 100f * i, 50f, 80f, 80f, null);
            if (colours != null)
            {
                choice.GetComponent<Image>().color = colours[i];
            }
            Transform t = choice.transform;
            // A click only passes that button's transform to HighlightSelection. The
            // HighlightSquare already holds the tool, the drawable and whether it serves sizes.
            choice.onClick.AddListener(() => highlight.HighlightSelection(t));
            if (keep)
            {
                Keep(choice.gameObject);
            }
        }
    }

    // The text panel (tagged for DeactivateTextPanelContols): font size and its -/+ buttons, text and frame colours.
    static TogglePanel TextPanel(WhiteboardInteraction wb, Transform bar)
    {
        RectTransform rect = Panel("TextPanel", bar, -460f, 900f, 100f);
        rect.gameObject.tag = "DrawTextController";
        TogglePanel panel = rect.gameObject.AddComponent<TogglePanel>();
        panel.easetype = LeanTweenType.easeOutBack;
        DrawTextController controller = rect.gameObject.AddComponent<DrawTextController>();
        wb.drawTextController = controller;
        // The font size starts at "30" and takes integers only. Smaller and Bigger pass steps of
        // -2 and +2 to ChangeFontSize.
        controller.myPanelInput = Input("FontSize", rect, "30", -380f, 50f, 100f);
        controller.myPanelInput.contentType = TMP_InputField.ContentType.IntegerNumber;
        Keep(controller.myPanelInput.gameObject);
        Keep(Kit.Button("Smaller", rect, -290f, 50f, 60f, 60f, () => controller.ChangeFontSize(-2)).gameObject);
        Keep(Kit.Button("Bigger", rect, -220f, 50f, 60f, 60f, () => controller.ChangeFontSize(2)).gameObject);
        TextColorSelected selected = rect.gameObject.AddComponent<TextColorSelected>();
        selected.drawTextController = controller;
        Color[] colours = { Color.black, Color.red, Color.blue };
        // The first frame colour has alpha 0, so picking it shows no frame.
        Color[] frames = { new Color(1f, 1f, 1f, 0f), Color.yellow, Color.cyan };
        for (int i = 0; i < 3; i++)
        {
            // Text colours sit at x -100, -20 and 60, and frame colours at 180, 260 and 340, each
            // 80 apart.
            GameObject text = ColourChoice("TextColour " + (i + 1), rect, -100f + 80f * i, colours[i], selected.PassTheColorToTheTextControlller);
            GameObject frame = ColourChoice("FrameColour " + (i + 1), rect, 180f + 80f * i, frames[i], selected.PassTheColorToTheTextBackground);
            // The first text colour and the first frame colour start as the selection.
            // TextColorSelected records them, and their tick images are turned opaque black while
            // the others stay clear.
            if (i == 0)
            {
                selected.LastSelectedTextColor = text;
                selected.LastSelectedFrameColor = frame;
                text.GetComponent<Image>().color = frame.GetComponent<Image>().color = Color.black;
            }
        }
        return panel;
    }

    // A colour choice: its image is the tick (clear until picked), the swatch under it shows the colour.
    static GameObject ColourChoice(string name, Transform parent, float x, Color colour, UnityAction<Transform> pick)
    {
        Button button = Kit.Button(name, parent, x, 50f, 70f, 70f, null);
        button.GetComponent<Image>().color = Color.clear;
        // ColorValue keeps the colour on the button itself, and pick receives the button's
        // transform, so the receiver can read the colour from it.
        button.gameObject.AddComponent<ColorValue>().myColor = colour;
        Image swatch = Kit.Image("Swatch", button.transform, 0f, 0f, 50f, 50f);
        swatch.color = colour;
        // The swatch ignores raycasts so clicks land on the button. Every colour choice is tagged
        // through Keep.
        swatch.raycastTarget = false;
        Transform t = button.transform;
        button.onClick.AddListener(() => pick(t));
        return Keep(button.gameObject);
    }

    static TogglePanel WebPanel(WhiteboardInteraction wb, Transform bar)
    {
        RectTransform rect = Panel("WebPanel", bar, -160f, 700f, 100f);
        TogglePanel panel = rect.gameObject.AddComponent<TogglePanel>();
        panel.easetype = LeanTweenType.easeOutBack;
        // The address field fills 660 of the panel's 700 width. Finishing an edit passes its text
        // to wb.SetWebAddress.
        wb.webAddressInput = Input("Address", rect, "", 0f, 50f, 660f);
        wb.webAddressInput.onEndEdit.AddListener(wb.SetWebAddress);
        Keep(wb.webAddressInput.gameObject);
        return panel;
    }

    // The notepad over the page (its canvas off until opened): the paper is the whiteboard's third drawing area; the sheet
    // around it closes the open tool panel; a page's items are kept in their container; deleting asks first.
    static void NotePad(WhiteboardInteraction wb, Drawable2 drawable)
    {
        Canvas canvas = Kit.Canvas("NotePad_canvas", 5);
        // The canvas starts disabled, and wb keeps a reference to it in notePadCanvas.
        canvas.enabled = false;
        wb.notePadCanvas = canvas;
        Image sheet = Kit.Image("NotePad", canvas.transform, 0f, 50f, 1920f, 980f);
        sheet.gameObject.AddComponent<NotePadExitTriggers>().whiteboardInteraction = wb;
        // The sheet carries both the exit triggers and the manager. The manager is linked both
        // ways: wb is set in the pad, and the pad is set in the drawable.
        NotePadManager pad = sheet.gameObject.AddComponent<NotePadManager>();
        pad.whiteboardInteraction = wb;
        drawable.notePadManager = pad;
        GameObject paper = Kit.Ui("Paper", sheet.transform, 0f, 20f, 1600f, 840f);
        pad.notePadRawImage = paper.AddComponent<RawImage>();
        DrawSurface2 surface = paper.AddComponent<DrawSurface2>();
        // The same Drawable2 serves this paper and the whiteboard. The surface is told apart by
        // its PanelID, Drawable2.NotePadID.
        surface.PanelID = Drawable2.NotePadID;
        surface.drawable2 = drawable;
        pad.pageCounter = Kit.Text("PageCounter", sheet.transform, "", 0f, -450f, 160f, 50f);
        pad.EnabledArrowPrevious = Kit.Sprite("Previous page");
        pad.DisabledArrowPrevious = Kit.Sprite("Previous page grey");
        pad.EnabledArrowNext = Kit.Sprite("Next page");
        pad.DisabledArrowNext = Kit.Sprite("Next page grey");
        // The manager receives the arrows' Images rather than their Buttons, together with an
        // enabled sprite and a grey sprite for each arrow.
        pad.PreviousPageButton = Kit.Button("Previous", sheet.transform, -140f, -450f, 60f, 60f, pad.GoToPreviousPage).GetComponent<Image>();
        pad.NextPageButton = Kit.Button("Next", sheet.transform, 140f, -450f, 60f, 60f, pad.GoToNextPage).GetComponent<Image>();
        Kit.Button("AddPage", sheet.transform, 260f, -450f, 60f, 60f, pad.AddNewPage);
        pad.RemoveButton = Kit.Button("RemovePage", sheet.transform, 380f, -450f, 60f, 60f, pad.AskForDeletionConfirmation).GetComponent<Image>();
        // The remove button starts with raycastTarget off, so it takes no clicks until that is
        // turned back on.
        pad.RemoveButton.raycastTarget = false;
        Button reset = Kit.Button("ResetPage", sheet.transform, 500f, -450f, 60f, 60f, wb.ClearDrawing);
        // Reset runs its listeners in the order they were added: wb.ClearDrawing, then
        // ResetNotePad, then RefreshUndoButtons. So the undo buttons are refreshed after both
        // resets.
        reset.onClick.AddListener(pad.ResetNotePad);
        reset.onClick.AddListener(wb.RefreshUndoButtons);
        Kit.Button("Close", sheet.transform, 900f, 450f, 60f, 60f, wb.ToggleNotePad);

        Canvas confirmation = Kit.Canvas("NotePadConfirmation_canvas", 60);
        confirmation.enabled = false;
        pad.ConfirmationCanvas = confirmation;
        // Both the canvas and the Ask box start off. Showing the question needs the canvas enabled
        // and Ask activated.
        GameObject ask = Kit.Inactive(Kit.Image("Ask", Kit.Ui("Confirmation", confirmation.transform).transform, 0f, 0f, 600f, 300f).gameObject);
        Kit.Text("Text", ask.transform, "Delete this page?", 0f, 60f, 500f, 60f);
        Kit.Button("Yes", ask.transform, -100f, -60f, 120f, 60f, pad.DeletePage);
        Kit.Button("No", ask.transform, 100f, -60f, 120f, 60f, pad.DeletingPageCanceled);
    }

    // The save and load dialog: child 0 holds the background, the save panel and the load panel; the saved files are
    // listed as entries that fill the name when pressed.
    static SaveLoadDrawingManager SaveLoad(WhiteboardInteraction wb)
    {
        Canvas canvas = Kit.Canvas("SaveLoad_canvas", 50);
        canvas.enabled = false;
        SaveLoadDrawingManager files = canvas.gameObject.AddComponent<SaveLoadDrawingManager>();
        files.whiteboardInteraction = wb;
        // Dialogs is created before the Prefabs holder, which is why it becomes the canvas's child
        // 0.
        Transform dialogs = Kit.Ui("Dialogs", canvas.transform, 0f, 0f, 1920f, 1080f).transform;
        // The half-transparent black background is the first child of Dialogs. The save and load
        // panels come after it and are drawn on top.
        Kit.Image("Background", dialogs, 0f, 0f, 1920f, 1080f).color = new Color(0f, 0f, 0f, 0.5f);

        Transform save = Kit.Inactive(Kit.Image("SavePanel", dialogs, 0f, 0f, 800f, 600f).gameObject).transform;
        Kit.Text("Title", save, "Save the drawing as", 0f, 250f, 600f, 60f);
        files.inputField = Input("Name", save, "", 0f, 170f, 600f);
        files.SavedFiles_Content_container = Kit.Ui("List", save, 0f, -20f, 600f, 280f).transform;
        Kit.Button("OK", save, -100f, -240f, 120f, 60f, files.SaveFileOKButtonPressed);
        Kit.Button("Cancel", save, 100f, -240f, 120f, 60f, files.saveFileCancelButtonPressed);
        // The overwrite question starts inactive inside the save panel, with an empty text.
        files.SaveConfirmationPanel = Kit.Inactive(Kit.Image("Overwrite", save, 0f, 0f, 700f, 300f).gameObject);
        Kit.Text("Text", files.SaveConfirmationPanel.transform, "", 0f, 50f, 650f, 150f);
        // Yes calls ConfirmationOKPressed and then hides the question. No only hides it.
        Button yes = Kit.Button("Yes", files.SaveConfirmationPanel.transform, -100f, -100f, 120f, 60f, files.ConfirmationOKPressed);
        yes.onClick.AddListener(() => files.SaveConfirmationPanel.SetActive(false));
        Kit.Button("No", files.SaveConfirmationPanel.transform, 100f, -100f, 120f, 60f, () => files.SaveConfirmationPanel.SetActive(false));

        Transform load = Kit.Inactive(Kit.Image("LoadPanel", dialogs, 0f, 0f, 800f, 600f).gameObject).transform;
        Kit.Text("Title", load, "Load a drawing", 0f, 250f, 600f, 60f);
        files.loadingName = Input("Name", load, "", 0f, 170f, 600f);
        files.LoadedFiles_Content_container = Kit.Ui("List", load, 0f, -20f, 600f, 280f).transform;
        Kit.Button("OK", load, -100f, -240f, 120f, 60f, files.OkButtonpressedForLoading);
        Kit.Button("Cancel", load, 100f, -240f, 120f, 60f, files.CancelButtonpressedForLoading);
        Button warning = Kit.Button("NoSuchFile", load, 0f, 0f, 600f, 120f, null);
        // The missing-file warning is itself a button, and clicking anywhere on it hides it. It is
        // made inactive only after its listener and text are added.
        warning.onClick.AddListener(() => warning.gameObject.SetActive(false));
        Kit.Text("Text", warning.transform, "No drawing is saved under that name", 0f, 0f, 560f, 100f);
        files.LoadingErrorWarning = Kit.Inactive(warning.gameObject);

        // The entry template hangs under an inactive Prefabs holder, so the template itself never
        // shows. Its name text is made a raycast target so clicks on the entry register.
        Image entry = Kit.Image("Entry", Kit.Inactive(Kit.Ui("Prefabs", canvas.transform)).transform, 0f, 0f, 580f, 50f);
        entry.gameObject.AddComponent<FileNameClicked>();
        Kit.Text("Name", entry.transform, "", 0f, 0f, 560f, 50f).raycastTarget = true;
        files.savedEntryPrefab = entry.gameObject;
        return files;
    }

    // What the text, peek, hide and web tools place (kept under an inactive holder).
    static void Items(WhiteboardInteraction wb, Transform canvas)
    {
        // Every item prefab is created under this inactive holder on the given canvas.
        Transform prefabs = Kit.Inactive(Kit.Ui("WhiteboardPrefabs", canvas)).transform;

        // text box: 0 the label, 1 the input, 2-4 the text, colour and frame marks shown while it is edited
        Image box = Kit.Image("TextBox", prefabs, 0f, 0f, 400f, 120f, "Text frame");
        // The box's colour has alpha 0, so its "Text frame" sprite stays invisible until the
        // colour changes.
        box.color = new Color(1f, 1f, 1f, 0f);
        box.gameObject.AddComponent<DraggableDrawingText>();
        box.gameObject.AddComponent<DeactivateTextPanelContols>();
        TMP_Text label = Kit.Text("Label", box.transform, "", 0f, 0f, 380f, 100f);
        TMP_InputField input = Input("Input", box.transform, "", 0f, 0f, 380f);
        // The input's background is cleared. The label is created first, so it takes child 0 and
        // the input child 1.
        input.GetComponent<Image>().color = Color.clear;
        TextInputControls controls = input.gameObject.AddComponent<TextInputControls>();
        controls.myText = label;
        controls.myInput = input;
        // Each edit calls UpdateText, and ending an edit calls EnterWasPressed. Both ignore the
        // string the event passes.
        input.onValueChanged.AddListener(_ => controls.UpdateText());
        input.onEndEdit.AddListener(_ => controls.EnterWasPressed());
        foreach (string mark in new[] { "TextMark", "ColourMark", "FrameMark" })
        {
            // The three marks share one spot at x 220, just right of the 400-wide box. They start
            // inactive and ignore raycasts.
            Kit.Inactive(Kit.Image(mark, box.transform, 220f, 0f, 30f, 30f).gameObject).GetComponent<Image>().raycastTarget = false;
        }
        wb.textBoxPrefab = box.gameObject;

        // peek window (pivot at its top left corner): 0 the covers round it, 1 its frame, 2 the resizing corner, 3 close;
        // the covers are anchored at its centre, the corner at its top left (ResizePeekPanel reads the size from its place)
        Image peek = Kit.Image("Peek", prefabs, 0f, 0f, 600f, 400f);
        peek.color = Color.clear;
        // With the pivot at the top left, the window's children are laid out from that corner. For
        // 600×400, the cover holder at (300, -200) is the window's centre.
        peek.rectTransform.pivot = new Vector2(0f, 1f);
        PeekCoverScreen covers = PeekOrHide(peek, false);
        Transform coverParent = Kit.Ui("Covers", peek.transform, 300f, -200f, 600f, 400f).transform;
        // PeekOrHide has already added the frame and close button as children 0 and 1. Moving the
        // covers first shifts those two to 1 and 2.
        coverParent.SetAsFirstSibling();
        covers.PeekPanel = peek.rectTransform;
        // Each cover's pivot is on the side facing the window. TOP is pivoted at its bottom
        // middle, BOTTOM at its top middle, RIGHT at its left middle and LEFT at its right middle.
        covers.TOP = Cover("TOP", coverParent, 0.5f, 0f);
        covers.RIGHT = Cover("RIGHT", coverParent, 0f, 0.5f);
        covers.BOTTOM = Cover("BOTTOM", coverParent, 0.5f, 1f);
        covers.LEFT = Cover("LEFT", coverParent, 1f, 0.5f);
        // This runs only after PeekPanel and all four covers are assigned.
        covers.CoverNonPeekArea();
        Image corner = Kit.Image("Corner", peek.transform, 600f, -400f, 60f, 60f);
        // The corner is anchored at the top left, where the window's pivot is, so its position
        // (600, -400) matches the 600×400 size.
        corner.rectTransform.anchorMin = corner.rectTransform.anchorMax = new Vector2(0f, 1f);
        // The corner is moved to index 2, ahead of the close button, giving covers 0, frame 1,
        // corner 2 and close 3.
        corner.transform.SetSiblingIndex(2);
        ResizePeekPanel resize = corner.gameObject.AddComponent<ResizePeekPanel>();
        resize.PanelRect = peek.rectTransform;
        resize.myRect = corner.rectTransform;
        resize.peekCoverScreen = covers;
        EventTrigger trigger = corner.gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        down.callback.AddListener(_ => resize.mouseDown());
        EventTrigger.Entry up = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
        up.callback.AddListener(_ => resize.MouseUp());
        trigger.triggers.Add(down);
        trigger.triggers.Add(up);
        // The corner starts inactive, like the frame and the close button.
        corner.gameObject.SetActive(false);
        wb.peekPrefab = peek.gameObject;

        // hide panel: 0 its pattern, 1 its frame, 2 close, 3 the grip
        Image hide = Kit.Image("HidePanel", prefabs, 0f, 0f, 500f, 300f, "Hide panel");
        hide.color = new Color(0.8f, 0.8f, 0.8f, 1f);
        PeekOrHide(hide, true);
        Kit.Image("Pattern", hide.transform, 0f, 0f, 480f, 280f).raycastTarget = false;
        // PeekOrHide added frame 0 and close 1. The pattern was added as child 2 and is moved
        // first, giving pattern 0, frame 1, close 2, with the grip next as 3.
        hide.transform.GetChild(hide.transform.childCount - 1).SetAsFirstSibling();
        Kit.Inactive(Kit.Image("Grip", hide.transform, 0f, -150f, 60f, 30f).gameObject).GetComponent<Image>().raycastTarget = false;
        wb.hidePanelPrefab = hide.gameObject;

        Image web = Kit.Image("WebLink", prefabs, 0f, 0f, 120f, 120f, "Web sticker");
        WWWDrawButton sticker = web.gameObject.AddComponent<WWWDrawButton>();
        // The sticker keeps its starting sprite as normal and a separate sprite as highlighted.
        sticker.normal = web.sprite;
        sticker.highlighted = Kit.Sprite("Web sticker highlighted");
        wb.webButtonPrefab = web.gameObject;
    }

    // Dragged and selected like a hide panel; the frame (child 1, stretched over it) and the close button (child 2, at its
    // top right corner, before the corner of a peek window) are shown while it is selected.
    static PeekCoverScreen PeekOrHide(Image item, bool isHide)
    {
        item.gameObject.AddComponent<DraggableHidePanel>();
        item.gameObject.AddComponent<DeactivatePeekANDHidePanels>().isHideComponent = isHide;
        HidePanelContols controls = item.gameObject.AddComponent<HidePanelContols>();
        // The rect is read before any child is added. The frame is 10 larger each way and centred
        // on it; for the 600×400 peek window that is 610×410 at (300, -200).
        Rect rect = item.rectTransform.rect;
        Image frame = Kit.Image("Frame", item.transform, rect.center.x, rect.center.y, rect.width + 10f, rect.height + 10f);
        frame.raycastTarget = false;
        frame.rectTransform.anchorMin = Vector2.zero;
        frame.rectTransform.anchorMax = Vector2.one;
        Kit.Inactive(frame.gameObject);
        // The close button is placed at the rect's top right, (600, 0) for the peek window, and
        // then anchored at the item's top right. It calls SelfDestruction.
        Image close = Kit.Button("Close", item.transform, rect.xMax, rect.yMax, 50f, 50f, controls.SelfDestruction).image;
        close.rectTransform.anchorMin = close.rectTransform.anchorMax = Vector2.one;
        Kit.Inactive(close.gameObject);
        // For a hide panel this returns null, and Items discards the result.
        return isHide ? null : item.gameObject.AddComponent<PeekCoverScreen>();
    }

    static RectTransform Cover(string name, Transform parent, float pivotX, float pivotY)
    {
        // Each cover starts as a black 100×100 image at the holder's centre. Only its pivot
        // differs.
        Image cover = Kit.Image(name, parent, 0f, 0f, 100f, 100f);
        cover.color = Color.black;
        cover.rectTransform.pivot = new Vector2(pivotX, pivotY);
        return cover.rectTransform;
    }

    // ---- the line board: DrawSurface draws LineRenderer lines seen by the camera; its buttons pick the tool ----

    static void BuildLineBoard()
    {
        Camera camera = Kit.MainCamera(new Vector3(960f, 540f, -10f));
        // A camera at (960, 540) with orthographic size 540 sees an area 1080 high, centred on a
        // 1920×1080 layout.
        camera.orthographicSize = 540f;
        Canvas canvas = Kit.Canvas("LineBoard_canvas");
        DrawSurface surface = Kit.Image("Board", canvas.transform, 0f, 0f, 1920f, 1080f).gameObject.AddComponent<DrawSurface>();
        surface.renderCamera = camera;
        GameObject line = new GameObject("Line");
        // The line template is a bare LineRenderer object under an inactive Prefabs holder.
        line.transform.SetParent(Kit.Inactive(new GameObject("Prefabs")).transform, false);
        line.AddComponent<LineRenderer>();
        surface.drawLinePrefab = line;
        foreach (string colour in new[] { "black", "red" })
        {
            // Each colour adds one pen and one marker material, black then red. All of them use
            // Sprites/Default and differ only by name.
            surface.penMaterial.Add(new Material(Shader.Find("Sprites/Default")) { name = "Pen " + colour });
            surface.markerMaterial.Add(new Material(Shader.Find("Sprites/Default")) { name = "Marker " + colour });
        }
        // The three buttons only set selectedDrawTool. They sit along the top at x -860, -740 and
        // -620, 120 apart.
        Kit.Button("Pen", canvas.transform, -860f, 480f, 100f, 80f, () => surface.selectedDrawTool = DrawTypes.Pen);
        Kit.Button("Marker", canvas.transform, -740f, 480f, 100f, 80f, () => surface.selectedDrawTool = DrawTypes.HighlightMarker);
        Kit.Button("Eraser", canvas.transform, -620f, 480f, 100f, 80f, () => surface.selectedDrawTool = DrawTypes.Erasor);
    }
}
