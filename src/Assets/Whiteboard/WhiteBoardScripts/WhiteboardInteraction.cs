/*
 * Turns toolbar input into calls on the Drawable2. The chosen WhiteboardCursors value decides the
 * brush, the cursor sprite, which secondary panel is open, and whether the page's drawing areas
 * take raycasts. Placed items (text boxes, peek and hide panels, web stickers) are held as one
 * selection of each kind, all cleared together by DeselectAllButText. Each page load runs
 * ExecuteTasksForNewScene, which wires the page's two areas and the zoom box that later zoom calls
 * need. Drawings are stored per area as deflated, Base64 RGBA in XML, and a drawing for another
 * page waits in pendingDrawing until that page loads.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using FreeDraw;

// The whiteboard's state, on the GameMaster object: the selected tool and its cursor, the secondary panels,
// the page's drawing areas, the selected text box, hide panel and web button, the zoom, undo and redo, saving and loading.
public class WhiteboardInteraction : MonoBehaviour
{
    /// <summary>
    /// XmlSerializer writes this and SavedArea through their public fields; Load compares PagePath
    /// with the loaded page to decide whether to show the drawing at once.
    /// </summary>
    public class SavedDrawing
    {
        public string PagePath;
        public List<SavedArea> Areas = new List<SavedArea>();
    }

    public class SavedArea
    {
        /// <summary>
        /// Index into myDrawable.DrawingAreas, always below Drawable2.NotePadID, so notepad pages
        /// are not stored.
        /// </summary>
        public int PanelID;
        public int Width;
        public int Height;
        /// <summary>
        /// Four bytes per pixel (r, g, b, a) in GetPixels32 order, deflated and Base64-encoded;
        /// Decode needs Width * Height to rebuild it.
        /// </summary>
        public string Pixels;
    }

    public Drawable2 myDrawable;
    public WhiteboardCursors whiteboardCursor = WhiteboardCursors.Cursor;
    public WhiteBoardPanelManager whiteBoardPanelManager;

    public List<TogglePanel> SecondaryPanels = new List<TogglePanel>();
    public TogglePanel LastPanelOpened;

    public GameObject SelectedTextPanel;
    public GameObject SelectedHidePanel;
    public WWWDrawButton SelectedWebButton;
    public TMP_InputField webAddressInput;

    public RectTransform ZoomBox;
    /// <summary>
    /// ZoomIn and ZoomOut keep this between 0 and 4, and the scale is 1 + 0.5 per step, so 4 steps
    /// give 3x.
    /// </summary>
    public int zoomStepCounter;
    public float zoomOutTime = 0.3f;
    /// <summary>
    /// The zoom box's local position when the page loaded, where every zoom-out and reset returns.
    /// </summary>
    Vector3 zoomHome;

    public GameObject textBoxPrefab, peekPrefab, hidePanelPrefab, webButtonPrefab;
    public DrawTextController drawTextController;
    public Canvas notePadCanvas;
    public NotesIndicator notesIndicator;

    public Image undoButton, redoButton;

    public SavedDrawing storedPage;
    /// <summary>
    /// A loaded drawing whose page is not the current one; the next page load shows it if the paths
    /// match, then drops it either way.
    /// </summary>
    SavedDrawing pendingDrawing;
    GameMaster gameMaster;

    string SavedFilesFolder { get { return Application.persistentDataPath + "/Saved Files/"; } }

    public void Awake()
    {
        gameMaster = GetComponent<GameMaster>();
        // The drawable reports every change to its history, so the buttons follow strokes as well
        // as undo and redo presses.
        myDrawable.onUndoStepsChanged = RefreshUndoButtons;
    }

    // UI entry point of the toolbar's tool buttons: the int is a WhiteboardCursors
    public void SelectTool(int cursor)
    {
        whiteboardCursor = (WhiteboardCursors)cursor;
        DeselectAll();
        // The cursor and mouse tools leave drawing: no brush, the areas stop catching raycasts so
        // the page's own UI gets clicks, and the module window comes back.
        if (whiteboardCursor == WhiteboardCursors.Cursor || whiteboardCursor == WhiteboardCursors.mouse)
        {
            CloseLastOpenPanel(false);
            myDrawable.SetBrushToNothing();
            DeactivateTheDrawingAreas();
            gameMaster.VisibleWindow = VisibleWindows.Module;
        }
        else
        {
            // When already painting, setting the window would change nothing, so
            // RestorePanelsToDrawMode is called directly to take up the new tool.
            if (gameMaster.VisibleWindow == VisibleWindows.Painting) RestorePanelsToDrawMode();
            else gameMaster.VisibleWindow = VisibleWindows.Painting;
            // Pen, marker and eraser open their panel, and pressing the same tool again closes it
            // through OpenPanel's toggle; any other tool closes whatever panel is open.
            if (whiteboardCursor == WhiteboardCursors.pen) OpenPanel(WHITEBOARD_PANELS.penPanel, false);
            else if (whiteboardCursor == WhiteboardCursors.marker) OpenPanel(WHITEBOARD_PANELS.markerPanel, false);
            else if (whiteboardCursor == WhiteboardCursors.eraser) OpenPanel(WHITEBOARD_PANELS.eraserPanel, false);
            else CloseLastOpenPanel(false);
        }
        ChangeTheCursor();
    }

    public void ChangeTheCursor()
    {
        switch (whiteboardCursor)
        {
            case WhiteboardCursors.Cursor:
            case WhiteboardCursors.mouse:
                CursorControllerStatic.CursorToDefault();
                break;
            case WhiteboardCursors.finger:
                CursorControllerStatic.CursorToFinger();
                break;
            default:
                // Every other tool passes its enum value, so pen passes 1.
                CursorControllerStatic.SetToWhiteBoardCursor((int)whiteboardCursor);
                break;
        }
    }

    public void DeselectAll()
    {
        DeselectAllButText(null);
    }

    public void DeselectAllButText(GameObject textPanel)
    {
        // The text box being kept is not deactivated, so reselecting the current box keeps its
        // controls open; the hide panel and web button are always let go.
        if (SelectedTextPanel && SelectedTextPanel != textPanel) SelectedTextPanel.GetComponent<DeactivateTextPanelContols>().Deactivate();
        SelectedTextPanel = textPanel;
        if (SelectedHidePanel) SelectedHidePanel.GetComponent<DeactivatePeekANDHidePanels>().DeSelect();
        SelectedHidePanel = null;
        if (SelectedWebButton) SelectedWebButton.DeActivate();
        SelectedWebButton = null;
    }

    public void DeselectTheMouseButton()
    {
        // Deselects only when the toolbar's last clicked button is the one whose object name is
        // Mouse_button.
        if (whiteBoardPanelManager.lastClicledButton != null && whiteBoardPanelManager.lastClicledButton.name == "Mouse_button")
            whiteBoardPanelManager.DeselectLastUsedButton(false);
    }

    public void DeselectTheLastButtonSelection()
    {
        whiteBoardPanelManager.DeselectLastUsedButton(true);
    }

    // a second call for the open panel closes it, unless keepOpen
    public void OpenPanel(int panelIndex, bool keepOpen)
    {
        TogglePanel panel = SecondaryPanels[panelIndex];
        // Example: pressing pen twice opens the pen panel and then closes it; AddItem passes
        // keepOpen, so a second new text box leaves the text panel open.
        if (LastPanelOpened == panel && !keepOpen)
        {
            CloseLastOpenPanel(false);
            return;
        }
        // A different panel that is open shuts instantly before the new one opens.
        if (LastPanelOpened != null && LastPanelOpened != panel) LastPanelOpened.CloseMyPanel(true);
        panel.OpenMyPanel();
        LastPanelOpened = panel;
    }

    public void CloseLastOpenPanel(bool closeInstantly)
    {
        if (LastPanelOpened == null) return;
        LastPanelOpened.CloseMyPanel(closeInstantly);
        LastPanelOpened = null;
    }

    public void NewSelectedTextPanel(GameObject textPanel)
    {
        DeselectAllButText(textPanel);
        // Typing uses the text cursor value and no brush, so clicks in the box don't paint.
        whiteboardCursor = WhiteboardCursors.drawigTextTyping;
        myDrawable.SetBrushToNothing();
        // the text panel's controls act on this box, whose input opens again
        textPanel.transform.GetChild(1).gameObject.SetActive(true);
        // Child 0 is the shown text and child 1 its input field; the controller edits whichever
        // box was selected last.
        drawTextController.myText = textPanel.transform.GetChild(0).GetComponent<TMP_Text>();
        drawTextController.myInput = textPanel.transform.GetChild(1).GetComponent<TMP_InputField>();
    }

    // UI entry point of the text, peek, hide and web tool buttons (the int is a WhiteboardCursors): the item is placed in the
    // middle of the screen on the open notepad page or on the page's top drawing area, and selected
    public void AddItem(int cursor)
    {
        WhiteboardCursors tool = (WhiteboardCursors)cursor;
        // With the notepad open the item goes on its page; otherwise it goes on area 1 (the static
        // area set in ExecuteTasksForNewScene), and area 0 is used when that slot is null. With no
        // area at all nothing is placed.
        RawImage area = myDrawable.DrawingAreas[notePadCanvas.enabled ? Drawable2.NotePadID : 1] ?? myDrawable.DrawingAreas[0];
        if (area == null) return;
        // Runs before the item is made: it clears earlier selections and switches to painting, so
        // the new item is left as the only selection.
        SelectTool(cursor);
        GameObject item = Instantiate(tool == WhiteboardCursors.drawigTextTyping ? textBoxPrefab : tool == WhiteboardCursors.peek ? peekPrefab
            : tool == WhiteboardCursors.hide ? hidePanelPrefab : webButtonPrefab, area.transform);
        item.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
        if (tool == WhiteboardCursors.drawigTextTyping)
        {
            NewSelectedTextPanel(item);
            // A new box takes the controller's current font size on both its text and its input.
            drawTextController.myText.fontSize = drawTextController.fontSize;
            drawTextController.myInput.pointSize = drawTextController.fontSize;
            OpenPanel(WHITEBOARD_PANELS.textPanel, true);
            item.transform.GetChild(1).GetComponent<TextInputControls>().ReactivateInputField();
        }
        else if (tool == WhiteboardCursors.earth)
        {
            // A web sticker is selected, its address shown in the web panel for editing, and its
            // sprite highlighted.
            WWWDrawButton webButton = item.GetComponent<WWWDrawButton>();
            NewSelectedWebButton(webButton);
            OpenPanel(WHITEBOARD_PANELS.webPanel, true);
            UpdateTheWebAddressInWindow(webButton.WebAddress);
            item.GetComponent<Image>().sprite = webButton.highlighted;
        }
        else
        {
            // Peek, hide and any other tool value end up here and become the selected hide panel.
            item.GetComponent<DeactivatePeekANDHidePanels>().SelectedItem();
            SelectedHidePanel = item;
        }
    }

    // UI entry point of the web panel's address field: the address goes back into the selected sticker
    public void SetWebAddress(string webAddress)
    {
        if (SelectedWebButton) SelectedWebButton.WebAddress = webAddress;
    }

    // UI entry point of the notepad button: the notepad opens (on a first page the first time) and takes the undo buttons;
    // closed, the button's indicator tells whether it holds notes
    public void ToggleNotePad()
    {
        NotePadManager notePad = myDrawable.notePadManager;
        notePadCanvas.enabled = !notePadCanvas.enabled;
        if (notePadCanvas.enabled)
        {
            // The first opening creates a first page; later openings keep the earlier pages.
            if (notePad.ListOfItemContainers.Count == 0) notePad.InstantiateNotePad();
            notePad.DesideTheMovementButtons();
            return;
        }
        // Once closed, no area stays active and the undo buttons are refreshed from the drawable.
        myDrawable.activeArea = -1;
        RefreshUndoButtons();
        // Notes exist if there is more than one page, any Image under the notepad page (inactive
        // ones included), or any pixel with alpha above 0. Example: one page with a single stroke
        // pixel at alpha 10 counts as notes.
        bool notes = notePad.notePadPages.Count > 1 || notePad.notePadRawImage.GetComponentsInChildren<Image>(true).Length > 0;
        foreach (Color32 color in myDrawable.notePadTexture.GetPixels32()) notes |= color.a > 0;
        if (notes) notesIndicator.NotesAvailable();
        else notesIndicator.NoNotes();
    }

    public void DeactivateAllTextBoxAssistants()
    {
        foreach (RawImage area in myDrawable.DrawingAreas)
        {
            if (area == null) continue;
            foreach (DeactivateTextPanelContols textBox in area.GetComponentsInChildren<DeactivateTextPanelContols>()) textBox.Deactivate();
        }
    }

    public void NewSelectedWebButton(WWWDrawButton webButton)
    {
        if (SelectedWebButton && SelectedWebButton != webButton) SelectedWebButton.DeActivate();
        SelectedWebButton = webButton;
    }

    public void UpdateTheWebAddressInWindow(string webAddress)
    {
        webAddressInput.text = webAddress;
    }

    // the page's drawing areas take the pen
    public void ActivateTheDrawingAreas()
    {
        // Only slots below Drawable2.NotePadID are page areas; the notepad slot is left as it is.
        for (int i = 0; i < Drawable2.NotePadID; i++)
            if (myDrawable.DrawingAreas[i] != null) myDrawable.DrawingAreas[i].raycastTarget = true;
    }

    void DeactivateTheDrawingAreas()
    {
        for (int i = 0; i < Drawable2.NotePadID; i++)
            if (myDrawable.DrawingAreas[i] != null) myDrawable.DrawingAreas[i].raycastTarget = false;
    }

    // GameMaster calls this when the window turns to painting: the areas take the pen again with the selected tool
    public void RestorePanelsToDrawMode()
    {
        ActivateTheDrawingAreas();
        switch (whiteboardCursor)
        {
            case WhiteboardCursors.pen: myDrawable.SetBrush(DrawTools.Pen); break;
            case WhiteboardCursors.marker: myDrawable.SetBrush(DrawTools.Marker); break;
            case WhiteboardCursors.eraser: myDrawable.SetBrush(DrawTools.Eraser); break;
            default: myDrawable.SetBrushToNothing(); break;
        }
    }

    // a task page was loaded: the toolbar starts with no tool
    public void WhiteBoardToolBarTasks()
    {
        // The open panel shuts at once, without animation.
        CloseLastOpenPanel(true);
        DeselectAll();
        whiteBoardPanelManager.DeselectLastUsedButton(false);
        whiteboardCursor = WhiteboardCursors.Cursor;
        myDrawable.SetBrushToNothing();
    }

    // a page was loaded: its drawing areas get empty textures and this drawable, then a drawing waiting for this page is shown
    public IEnumerator ExecuteTasksForNewScene(bool isSceneATask, bool showToolBars)
    {
        myDrawable.SetBrushToNothing();
        // The old selections are forgotten without being deactivated.
        SelectedTextPanel = SelectedHidePanel = null;
        SelectedWebButton = null;
        // Both page slots are emptied first, so a page without a task or toolbars keeps none of
        // the previous page's areas.
        myDrawable.SetPageArea(0, null);
        myDrawable.SetPageArea(1, null);
        if (isSceneATask && showToolBars)
        {
            PageManager page = gameMaster.pageManager;
            SetUpDrawingArea(0, page.DrawAreaScrolable);
            SetUpDrawingArea(1, page.DrawAreaStatic);
            myDrawable.ScrollBar1 = page.GameCanvasScrollBar.GetComponent<Scrollbar>();
            // The zoom box is the first child of the game canvas's first child; its position here
            // becomes zoomHome, the point every later zoom and reset works from.
            ZoomBox = gameMaster.GameCanvas.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
            zoomHome = ZoomBox.localPosition;
            // The new areas follow the current window and catch the pen only while painting.
            if (gameMaster.VisibleWindow == VisibleWindows.Painting) ActivateTheDrawingAreas();
            else DeactivateTheDrawingAreas();
        }
        myDrawable.activeArea = -1;
        // Shown after the areas are set up, and only if the drawing's page is the one loaded; it
        // is dropped either way, so it never appears on a later page.
        if (pendingDrawing != null && pendingDrawing.PagePath == BookNavigation.LoadedModulePath) ShowDrawing(pendingDrawing);
        pendingDrawing = null;
        RefreshUndoButtons();
        yield break;
    }

    void SetUpDrawingArea(int panel, GameObject area)
    {
        // A page without this area leaves its slot empty; otherwise the surface learns its slot
        // and the drawable.
        if (area == null) return;
        DrawSurface2 surface = area.GetComponent<DrawSurface2>();
        surface.PanelID = panel;
        surface.drawable2 = myDrawable;
        myDrawable.SetPageArea(panel, area.GetComponent<RawImage>());
    }

    // the area's centre (in the zoom box) comes to where the box's centre stood; zoomed in, a drag on the page pans it
    public void ZoonInFromArea(float scale, Vector2 areaCentre)
    {
        ZoomBox.localScale = Vector3.one * scale;
        // Example: scale 2 and areaCentre (100, 50) put the box at zoomHome - (200, 100), so that
        // point of the box lands where the box's centre stood.
        ZoomBox.localPosition = zoomHome - (Vector3)(areaCentre * scale);
        zoomStepCounter++;
        ZoomBox.GetComponent<NonDrawingGraphic>().raycastTarget = true;
    }

    // UI entry points of the zoom panel's buttons: a step in or out about the middle of the view
    public void ZoomIn()
    {
        if (ZoomBox != null && zoomStepCounter < 4) ZoomTo(zoomStepCounter + 1);
    }

    public void ZoomOut()
    {
        if (ZoomBox != null && zoomStepCounter > 0) ZoomTo(zoomStepCounter - 1);
    }

    void ZoomTo(int steps)
    {
        // The current view centre in box units is (zoomHome - position) / scale. Example: scale 2
        // at zoomHome - (200, 100) gives (100, 50), and ZoomIn keeps that centre at scale 2.5.
        ZoonInFromArea(1f + 0.5f * steps, (zoomHome - ZoomBox.localPosition) / ZoomBox.localScale.x);
        // Set after ZoonInFromArea has already raised the counter, so the count matches the step;
        // back at 0 the box stops catching raycasts again.
        zoomStepCounter = steps;
        ZoomBox.GetComponent<NonDrawingGraphic>().raycastTarget = steps > 0;
    }

    // the zoom panel closes: the page zooms back out
    public void ZoomPanelAction()
    {
        // The tweens run over zoomOutTime, while the counter and raycast are reset at once.
        LeanTween.scale(ZoomBox.gameObject, Vector3.one, zoomOutTime);
        LeanTween.moveLocal(ZoomBox.gameObject, zoomHome, zoomOutTime);
        zoomStepCounter = 0;
        ZoomBox.GetComponent<NonDrawingGraphic>().raycastTarget = false;
    }

    public void ResetZoomPanel()
    {
        // The counter is reset even when no page has set up a zoom box.
        zoomStepCounter = 0;
        if (ZoomBox == null) return;
        ZoomBox.localScale = Vector3.one;
        ZoomBox.localPosition = zoomHome;
        ZoomBox.GetComponent<NonDrawingGraphic>().raycastTarget = false;
    }

    // UI entry points of the undo, redo and clear buttons
    public void Undo()
    {
        myDrawable.Undo();
        RefreshUndoButtons();
    }

    public void Redo()
    {
        myDrawable.Redo();
        RefreshUndoButtons();
    }

    public void ClearDrawing()
    {
        // Only the active area is cleared; with none active (-1) nothing happens.
        if (myDrawable.activeArea >= 0) myDrawable.ClearArea(myDrawable.activeArea);
    }

    // the notepad shows this page: the buttons follow its history
    public void DecideTheFateOfDoUndoButtons(int notePadPage)
    {
        // The notepad becomes the active area. Undo is on while steps taken exceed steps undone,
        // and redo while any step is undone. Example: stepsTaken 5 and undoCounter 2 turn both on;
        // a page with no block turns both off.
        myDrawable.activeArea = Drawable2.NotePadID;
        Drawable2.NotepadBlocks block = myDrawable.notepadBlocks[notePadPage];
        SetUndoButtons(block != null && block.stepsTaken - block.undoCounter > 0, block != null && block.undoCounter > 0);
    }

    public void RefreshUndoButtons()
    {
        SetUndoButtons(myDrawable.CanUndo(), myDrawable.CanRedo());
    }

    void SetUndoButtons(bool canUndo, bool canRedo)
    {
        SetButton(undoButton, canUndo);
        SetButton(redoButton, canRedo);
    }

    static void SetButton(Image button, bool on)
    {
        Color color = button.color;
        // An off button is drawn at 40% alpha and stops taking clicks.
        color.a = on ? 1f : 0.4f;
        button.color = color;
        button.raycastTarget = on;
    }

    // the page's drawing areas into storedPage, and into Saved Files/<name>/<name>.xml when saveToFile
    public IEnumerator StorePageToXMLAndThenSave(bool saveToFile, string fileName)
    {
        // storedPage is replaced on every call, even when nothing is written to a file.
        storedPage = new SavedDrawing();
        storedPage.PagePath = BookNavigation.LoadedModulePath;
        for (int i = 0; i < Drawable2.NotePadID; i++)
        {
            if (myDrawable.DrawingAreas[i] == null) continue;
            // The areas' textures must be Texture2D, since the cast and GetPixels32 need it.
            Texture2D texture = (Texture2D)myDrawable.DrawingAreas[i].texture;
            SavedArea area = new SavedArea();
            area.PanelID = i;
            area.Width = texture.width;
            area.Height = texture.height;
            area.Pixels = Encode(texture.GetPixels32());
            storedPage.Areas.Add(area);
        }
        if (saveToFile)
        {
            string folder = SavedFilesFolder + fileName + "/";
            // CreateDirectory does nothing if the folder exists, and File.Create overwrites an
            // earlier save with the same name.
            Directory.CreateDirectory(folder);
            using (FileStream file = File.Create(folder + fileName + ".xml"))
                new XmlSerializer(typeof(SavedDrawing)).Serialize(file, storedPage);
        }
        yield break;
    }

    // a saved drawing: shown at once on its page, or after its page is loaded
    public void Load(string fileName)
    {
        SavedDrawing drawing;
        using (FileStream file = File.OpenRead(SavedFilesFolder + fileName + "/" + fileName + ".xml"))
            drawing = (SavedDrawing)new XmlSerializer(typeof(SavedDrawing)).Deserialize(file);
        if (drawing.PagePath == BookNavigation.LoadedModulePath)
        {
            ShowDrawing(drawing);
        }
        else
        {
            pendingDrawing = drawing;
            // The drawing waits while the other page loads, and ExecuteTasksForNewScene then shows
            // it.
            gameMaster.LoadSceneByPath(drawing.PagePath);
        }
    }

    void ShowDrawing(SavedDrawing drawing)
    {
        foreach (SavedArea area in drawing.Areas)
            if (myDrawable.DrawingAreas[area.PanelID] != null)
                myDrawable.LoadPixels(area.PanelID, area.Width, area.Height, Decode(area.Pixels, area.Width * area.Height));
    }

    static string Encode(Color32[] colors)
    {
        // Four bytes per pixel in r, g, b, a order; a 512 x 512 texture gives 1,048,576 bytes
        // before deflating.
        byte[] bytes = new byte[colors.Length * 4];
        for (int i = 0; i < colors.Length; i++)
        {
            bytes[i * 4] = colors[i].r;
            bytes[i * 4 + 1] = colors[i].g;
            bytes[i * 4 + 2] = colors[i].b;
            bytes[i * 4 + 3] = colors[i].a;
        }
        using (MemoryStream stream = new MemoryStream())
        {
            // The deflate stream is disposed before ToArray, so its last block is written into the
            // memory stream.
            using (DeflateStream deflate = new DeflateStream(stream, CompressionLevel.Fastest)) deflate.Write(bytes, 0, bytes.Length);
            return System.Convert.ToBase64String(stream.ToArray());
        }
    }

    static Color32[] Decode(string text, int count)
    {
        // count must be Width * Height; ReadExactly throws if the data inflates to fewer bytes.
        byte[] bytes = new byte[count * 4];
        using (DeflateStream deflate = new DeflateStream(new MemoryStream(System.Convert.FromBase64String(text)), CompressionMode.Decompress))
            deflate.ReadExactly(bytes, 0, bytes.Length);
        Color32[] colors = new Color32[count];
        for (int i = 0; i < count; i++) colors[i] = new Color32(bytes[i * 4], bytes[i * 4 + 1], bytes[i * 4 + 2], bytes[i * 4 + 3]);
        return colors;
    }
}
