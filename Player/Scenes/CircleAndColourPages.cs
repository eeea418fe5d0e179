/*
 * Builds five coursebook task pages in code (two circle tasks and three colouring tasks) and
 * registers each builder under its scene path. Each builder starts from a coursebook task page
 * with an inactive prefabs holder. It then adds the module's logic component and lays out rows,
 * slots, palettes and check buttons whose fields point back at that logic. The shared helpers add
 * the celebration manager, the palette swatches, the check buttons and the pointer-down triggers.
 * Some steps depend on order; for example, the word counter reads the TaskCelebrationManager that
 * CircleModule has already added. CursorBlobs is public and attaches paint blobs to a cursor that
 * the caller passes in.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The circle and colour task pages: circle the answer (with trace lines), circle the words (with a counter),
// colour in, colour the rows (a check per row) and colour a picture with the brush character.
public static class CircleAndColourPages
{
    public const string Circle = "Assets/Scenes/Prejunior/Tasks/Circle the answer.unity";
    public const string CircleWords = "Assets/Scenes/Prejunior/Tasks/Circle the words.unity";
    public const string ColourIn = "Assets/Scenes/Prejunior/Tasks/Colour in.unity";
    public const string ColourRows = "Assets/Scenes/Prejunior/Tasks/Colour the rows.unity";
    public const string ColourPicture = "Assets/Scenes/Prejunior/Tasks/Colour a picture.unity";

    /// <summary>
    /// Maps each of the five path constants to its builder, so the path strings must match the ones
    /// used to request these scenes exactly.
    /// </summary>
    public static void Register()
    {
        StandIn.RegisterScene(Circle, BuildCircle);
        StandIn.RegisterScene(CircleWords, BuildCircleWords);
        StandIn.RegisterScene(ColourIn, BuildColourIn);
        StandIn.RegisterScene(ColourRows, BuildColourRows);
        StandIn.RegisterScene(ColourPicture, BuildColourPicture);
    }

    // ---- circle the answer ----

    static void BuildCircle()
    {
        Page page = Task("Circle the answer", out GameObject prefabs);
        CircleLogic logic = CircleModule(page, prefabs);
        ShowMorewithMassCheck_Trace trace = page.module.AddComponent<ShowMorewithMassCheck_Trace>();
        // In each row the first string is the sentence and the rest are the options; answers index
        // into the same array, so 1 picks "hot" and 2 picks "four".
        string[][] rows = { new[] { "The sun is", "hot", "cold" }, new[] { "Two and two make", "three", "four", "five" } };
        int[] answers = { 1, 2 };
        for (int r = 0; r < rows.Length; r++)
        {
            // Rows step down by 300: row 0 sits at y 250 and row 1 at y -50.
            float y = 250f - 300f * r;
            CircleComponent row = Row(page, logic, "Row " + (r + 1), y, rows[r][0]);
            for (int i = 1; i < rows[r].Length; i++)
            {
                // The loop starts at 1, skipping the sentence, so the options land at x -20, 160
                // and 340.
                Image image = Kit.Image(rows[r][i], row.transform, -200f + 180f * i, 0f, 160f, 80f, "Circle");
                Kit.Text("Text", image.transform, rows[r][i], 0f, 0f, 150f, 70f);
                CircleSlot slot = image.gameObject.AddComponent<CircleSlot>();
                // Only the option whose index equals the row's answer index is marked correct.
                slot.isCorrect = i == answers[r];
                row.Slots.Add(slot);
            }
            SoloCheck(row, 500f);
            // The show-correct pen sits right of the check at x 620 and starts inactive; a pointer
            // down on it calls the row's SoloShowCorrectOnly.
            GameObject show = Kit.Inactive(Kit.Image("ShowCorrect", row.transform, 620f, 0f, 80f, 80f, "Blue pen").gameObject);
            OrangeBlueToggleButton pen = show.AddComponent<OrangeBlueToggleButton>();
            pen.bluePen = Kit.Sprite("Blue pen");
            pen.orangePen = Kit.Sprite("Orange pen");
            OnDown(show, row.SoloShowCorrectOnly);
            row.ShowCorrectButton = show;
            // The green line runs from an anchor at x 700 to the row's picture at x 850. The same
            // line goes to the page's trace component and to a TraceIfCircleCorrect on the check
            // button, so both act on one renderer.
            LineRendererUI line = Kit.Ui("Line", row.transform, 0f, 0f, 10f, 10f).AddComponent<LineRendererUI>();
            line.color = new Color(0f, 0.8f, 0f, 1f);
            line.Points.Add(Kit.Ui("From", row.transform, 700f, 0f, 10f, 10f).transform);
            line.Points.Add(Kit.Image("Picture " + (r + 1), row.transform, 850f, 0f, 100f, 100f).transform);
            trace.lineRenderersUI.Add(line);
            row.soloCheckButton.gameObject.AddComponent<TraceIfCircleCorrect>().lineRenderersUI.Add(line);
        }
    }

    static void BuildCircleWords()
    {
        Page page = Task("Find and circle the animals", out GameObject prefabs);
        CircleLogic logic = CircleModule(page, prefabs);
        CircleComponent row = Row(page, logic, "Words", 200f, "Animals left:");
        // Turning off allowOnlyOneCircle lets several words in the one row be circled.
        row.allowOnlyOneCircle = false;
        // The counter text starts at "3", the number of animals among the five words.
        ItemCounterByAlpha counter = Kit.Text("Counter", row.transform, "3", -350f, 0f, 80f, 60f).gameObject.AddComponent<ItemCounterByAlpha>();
        counter.taskCelebrationManager = page.module.GetComponent<TaskCelebrationManager>();
        string[] words = { "cat", "pen", "dog", "bus", "hen" };
        for (int i = 0; i < words.Length; i++)
        {
            Image image = Kit.Image(words[i], row.transform, -200f + 150f * i, 0f, 130f, 70f, "Highlight");
            image.color = Color.clear;
            Kit.Text("Text", image.transform, words[i], 0f, 0f, 120f, 60f);
            // Animals are the even indices (cat, dog, hen); pen and bus are at odd indices.
            bool animal = i % 2 == 0;
            CircleSlot slot = image.gameObject.AddComponent<CircleSlot>();
            slot.isCorrect = animal;
            // The CircleSlot is disabled and CircleTheWord does the circling, but the slot still
            // joins row.Slots and carries isCorrect for the check.
            slot.enabled = false;
            CircleTheWord word = image.gameObject.AddComponent<CircleTheWord>();
            word.isCorrect = animal;
            word.circleComponent = row;
            // Every word reports its pointer down to the counter, but only the animals are added
            // to imagesToCount below.
            OnDown(image.gameObject, counter.ImageClicked);
            row.Slots.Add(slot);
            if (animal)
            {
                counter.imagesToCount.Add(slot);
            }
        }
        SoloCheck(row, 600f);
    }

    static CircleLogic CircleModule(Page page, GameObject prefabs)
    {
        CircleLogic logic = page.module.AddComponent<CircleLogic>();
        // The AudioSource is looked up, not added, so it must already be on the module once
        // CircleLogic is added; it is kept from playing when the page wakes.
        logic.GetComponent<AudioSource>().playOnAwake = false;
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        // Celebration also adds the TaskCelebrationManager that later steps read from the module.
        Celebration(page, prefabs);
        return logic;
    }

    static CircleComponent Row(Page page, CircleLogic logic, string name, float y, string text)
    {
        // A 1600 by 200 row with its sentence at x -600. It is linked both ways: the row holds the
        // logic and the logic lists the row.
        CircleComponent row = Kit.Ui(name, page.content, 0f, y, 1600f, 200f).AddComponent<CircleComponent>();
        row.circleLogic = logic;
        Kit.Text("Sentence", row.transform, text, -600f, 0f, 350f, 80f);
        logic.circleComponents.Add(row);
        return row;
    }

    static void SoloCheck(CircleComponent row, float x)
    {
        // The check starts with the disabled sprite; CheckSprites sets the button's sprite set
        // from this image.
        Image image = Kit.Image("SoloCheck", row.transform, x, 0f, 90f, 90f, "Check disabled");
        row.soloCheckButton = image.gameObject.AddComponent<SoloCheckButton>();
        Kit.CheckSprites(row.soloCheckButton, image);
        // Copying the button into a local makes the lambda pass the button made here, even if
        // row.soloCheckButton is reassigned later.
        SoloCheckButton solo = row.soloCheckButton;
        OnDown(image.gameObject, () => row.CheckButtonPressed(solo));
    }

    // ---- colour in ----

    static void BuildColourIn()
    {
        Page page = Task("Colour the picture", out GameObject prefabs);
        ColorInLogic logic = ColourModule(page, prefabs);
        ShowMoreWithShowAllColorIn showMore = page.module.AddComponent<ShowMoreWithShowAllColorIn>();
        string[] parts = { "Sun", "Tree", "Sea" };
        Color[] colours = { Color.yellow, Color.green, Color.blue };
        List<Image> key = new List<Image>();
        List<Image> block = new List<Image>();
        for (int i = 0; i < parts.Length; i++)
        {
            // Three parts at x -400, -100 and 200. Each part colours through the logic and is
            // listed in coloringObjects.
            Image part = Kit.Image(parts[i], page.content, -400f + 300f * i, 150f, 250f, 250f);
            part.gameObject.AddComponent<ColoredObjectUI>().colorInLogic = logic;
            logic.coloringObjects.Add(part);
            // The key image above each part holds that part's correct colour but is hidden. It is
            // added in the same order as the parts, so index i pairs a part with its key.
            Image answer = Kit.Image(parts[i] + " key", page.content, -400f + 300f * i, 350f, 60f, 60f);
            answer.color = colours[i];
            answer.enabled = false;
            key.Add(answer);
            block.Add(part);
        }
        logic.correctColorImages = key;
        // The palette swatches join the parts in the list whose raycasts
        // ShowMoreWithShowAllColorIn blocks.
        block.AddRange(Palette(page, logic, Color.red, Color.yellow, Color.green, Color.blue));
        logic.ImagesToDissableWhileColouring.Add(Kit.Image("Hint", page.content, 600f, 150f, 120f, 120f));
        // The hidden keys are the extra images that show-all reveals.
        showMore.extraImages = key.ToArray();
        showMore.raycastImagesToBlock = block.ToArray();

        GameObject tools = Kit.Ui("Tools", page.content, -800f, 0f, 100f, 220f);
        logic.inTaskCursorController = tools.AddComponent<InTaskCursorController>();
        // The cursor controller starts with orange selected (1, 0.6, 0).
        logic.inTaskCursorController.SelectedColor = new Color(1f, 0.6f, 0f, 1f);
        logic.inTaskCursorController.cursorImageButton = Kit.Image("Cursor", tools.transform, 0f, 60f, 90f, 90f);
        logic.inTaskCursorController.cursorImageButton.gameObject.AddComponent<SwitchToUICursor>();
        // The icon does not take raycasts, so presses pass through to the cursor button beneath
        // it.
        Kit.Image("Icon", logic.inTaskCursorController.cursorImageButton.transform, 0f, 0f, 60f, 60f).raycastTarget = false;
        logic.inTaskCursorController.brushImageButton = Kit.Image("Brush", tools.transform, 0f, -60f, 90f, 90f);
        logic.inTaskCursorController.brushImageButton.gameObject.AddComponent<SwitchToUIPaintbrush>();
    }

    // ---- colour the rows ----

    static void BuildColourRows()
    {
        Page page = Task("Count and colour", out GameObject prefabs);
        // Colour the rows are checked per row by SpecialColorCheck, not by ColorInLogic's own
        // check.
        SpecialColorCheck special = page.module.AddComponent<SpecialColorCheck>();
        ColorInLogic logic = ColourModule(page, prefabs);
        string[] rows = { "Colour two balloons.", "Colour one star.", "Colour three flowers." };
        string[] items = { "Balloon", "Star", "Flower" };
        int[] counts = { 2, 1, 3 };
        // Three items in each of three rows makes nine coloured items, which are read back from
        // the container in rows of itemsPerRow.
        int perRow = 3;
        GameObject container = Kit.Ui("Items", page.content, 0f, 0f, 900f, 500f);
        // The key holder is inactive, so its answer images are never drawn and serve only as data.
        GameObject key = Kit.Inactive(Kit.Ui("Key", page.content, 0f, 0f, 10f, 10f));
        special.itemsPerRow = perRow;
        special.ContainerWithItems = container.transform;
        special.correctNumberPerRow = counts;
        special.checkAgainstWhite = true;
        special.ColorImageToBeUsedByRow = new Image[rows.Length];
        special.soloCheckButtons = new SoloCheckButton[rows.Length];
        for (int r = 0; r < rows.Length; r++)
        {
            // Rows sit at y 250, 30 and -190.
            float y = 250f - 220f * r;
            page.Text("Row " + (r + 1), rows[r], -700f, y, 400f);
            special.ColorImageToBeUsedByRow[r] = Kit.Image("Row colour " + (r + 1), page.content, -450f, y, 60f, 60f);
            // Row colours by index are red, blue and yellow.
            special.ColorImageToBeUsedByRow[r].color = new[] { Color.red, Color.blue, Color.yellow }[r];
            for (int i = 0; i < perRow; i++)
            {
                Image item = Kit.Image(items[r] + " " + (i + 1), container.transform, -300f + 250f * i, y, 160f, 160f, items[r]);
                item.gameObject.AddComponent<ColoredObjectUI>().colorInLogic = logic;
                logic.coloringObjects.Add(item);
                Image answer = Kit.Image(items[r] + " key " + (i + 1), key.transform);
                // The first counts[r] items of a row expect the row colour and the rest expect
                // white. For example, row 0 with count 2 expects red, red, white.
                answer.color = i < counts[r] ? special.ColorImageToBeUsedByRow[r].color : Color.white;
                // Answers are added row by row in the same order as coloringObjects, so item k
                // lines up with answer k.
                logic.correctColorImages.Add(answer);
            }
            Image check = Kit.Image("Check " + (r + 1), page.content, 600f, y, 90f, 90f, "Check disabled");
            SoloCheckButton solo = check.gameObject.AddComponent<SoloCheckButton>();
            solo.ID = r;
            Kit.CheckSprites(solo, check);
            special.soloCheckButtons[r] = solo;
            // The loop variable is shared by every iteration, so each lambda needs its own copy;
            // without it every check would report the final value 3.
            int id = r;
            OnDown(check.gameObject, () => special.SoloCheckPressed(id));
        }
        // White is in the palette so that an item can be set back to match a white answer.
        Palette(page, logic, Color.red, Color.blue, Color.yellow, Color.white);
    }

    // ---- colour a picture ----

    static void BuildColourPicture()
    {
        Page page = Task("Colour the picture with the brush", out GameObject prefabs);
        // This page has only BlankLogic on the module; the checking and painting run through
        // ColorInManager on the brush character.
        page.module.AddComponent<BlankLogic>();
        GameObject character = new GameObject("BrushCharacter");
        ColorInManager manager = character.AddComponent<ColorInManager>();
        // The brush is built from sprite objects: the tip sits below the body at y -1 and the face
        // above it at y 0.5. The squished brush starts hidden and the face starts idle.
        manager.BrushTip = SpriteObject("BrushTip", character.transform, new Vector3(0f, -1f, 0f));
        manager.normalBrush = SpriteObject("NormalBrush", character.transform, Vector3.zero).gameObject;
        manager.squishedBrush = Kit.Inactive(SpriteObject("SquishedBrush", character.transform, Vector3.zero).gameObject);
        manager.faceRenderer = SpriteObject("Face", character.transform, new Vector3(0f, 0.5f, 0f));
        manager.brushFaceIdle = Kit.Sprite("Brush face idle");
        manager.brushFaceSqueezed = Kit.Sprite("Brush face squeezed");
        manager.brushFaceWink = Kit.Sprite("Brush face wink");
        manager.faceRenderer.sprite = manager.brushFaceIdle;

        // Paper is an empty object that the spawner uses as its white background.
        GameObject paper = new GameObject("Paper");
        GameObject blob = new GameObject("PaintBlob");
        // The blob template sits under the inactive prefabs holder, so it is never active itself.
        blob.transform.SetParent(prefabs.transform, false);
        PaintBlob paint = blob.AddComponent<PaintBlob>();
        SpriteObject("Blob", blob.transform, Vector3.zero);
        paint.F1 = Kit.Sprite("Blob 1");
        paint.F2 = Kit.Sprite("Blob 2");
        paint.F3.AddRange(Kit.Sprites("Blob splash", 2));
        BlobSpawner spawner = new GameObject("Blobs").AddComponent<BlobSpawner>();
        spawner.transform.SetParent(character.transform, false);
        spawner.PaintBlob = blob;
        spawner.whiteBackground = paper.transform;
        // Blobs spawn at the brush tip's position.
        spawner.spawningPoint = manager.BrushTip.transform;
        spawner.colorInManager = manager;

        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        // The camera at z -10 faces the sprites at z 0, and the brush controls use it.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        PaintBrushControls controls = character.AddComponent<PaintBrushControls>();
        controls.myCamera = camera;
        controls.blobSpawner = spawner;
        // Bones, Limits and leanTweenID each get one entry here: the normal brush, limits of -20
        // to 20, and tween id 0.
        controls.Bones.Add(manager.normalBrush.transform);
        controls.Limits.Add(new Vector3(-20f, 0f, 20f));
        controls.leanTweenID.Add(0);

        string[] parts = { "Balloon", "Kite" };
        for (int i = 0; i < parts.Length; i++)
        {
            Image part = Kit.Image(parts[i], page.content, -200f + 400f * i, 150f, 300f, 300f);
            // These parts colour through the ColorInManager, not through the UI logic used on the
            // other colouring pages.
            part.gameObject.AddComponent<ColoredObject>().colorInManager = manager;
        }
        Color[] colours = { Color.red, Color.yellow, Color.blue };
        string[] names = { "Red", "Yellow", "Blue" };
        for (int i = 0; i < colours.Length; i++)
        {
            // The three paints sit at x -300, -100 and 100.
            Image colour = Kit.Image(names[i], page.content, -300f + 200f * i, -300f, 120f, 120f, "Paint");
            colour.color = colours[i];
            colour.gameObject.AddComponent<PaleteColor>().colorInManager = manager;
        }
    }

    // ---- shared ----

    static Page Task(string title, out GameObject prefabs)
    {
        Page page = Page.CoursebookTask(title);
        // The prefabs holder is inactive, so any template or celebration parented under it stays
        // hidden.
        prefabs = Kit.Inactive(new GameObject("Prefabs"));
        return page;
    }

    static ColorInLogic ColourModule(Page page, GameObject prefabs)
    {
        ColorInLogic logic = page.module.AddComponent<ColorInLogic>();
        // CheckColor makes the logic compare colours. Unlike CircleModule, this helper adds its
        // own AudioSource.
        logic.CheckColor = true;
        page.module.AddComponent<AudioSource>().playOnAwake = false;
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        Celebration(page, prefabs);
        return logic;
    }

    static List<Image> Palette(Page page, ColorInLogic logic, params Color[] colours)
    {
        List<Image> palette = new List<Image>();
        // The swatches sit at x -300 + 200i, so four colours fall at -300, -100, 100 and 300
        // inside a holder at y -380.
        GameObject holder = Kit.Ui("Palette", page.content, 0f, -380f, 800f, 140f);
        for (int i = 0; i < colours.Length; i++)
        {
            Image colour = Kit.Image("Colour " + (i + 1), holder.transform, -300f + 200f * i, 0f, 120f, 120f, "Paint");
            colour.color = colours[i];
            colour.gameObject.AddComponent<PaleteColorUI>().colorInLogic = logic;
            palette.Add(colour);
        }
        // BuildColourIn uses the returned list to block raycasts, and BuildColourRows ignores it.
        return palette;
    }

    // The paint blobs that the cursor's brush throws (CursorControllerUI.blobSpawner), part of the UI scene's cursor.
    public static BlobSpawnerUI CursorBlobs(CursorControllerUI cursor)
    {
        // A small drop 30 below the brush is the spawner's object and does not take raycasts.
        Image drop = Kit.Image("Blobs", cursor.brushRect, 0f, -30f, 10f, 10f, "Paint drop");
        drop.raycastTarget = false;
        BlobSpawnerUI spawner = drop.gameObject.AddComponent<BlobSpawnerUI>();
        spawner.spawningPoint = cursor.brushTipImage.transform;
        // Blobs go into a full 1920 by 1080 container under the cursor.
        spawner.blobContainer = Kit.Ui("BlobContainer", cursor.transform, 0f, 0f, 1920f, 1080f).transform;
        // The blob template sits under an inactive Prefabs object inside the drop, so only its
        // copies appear.
        GameObject blob = Kit.Ui("PaintBlob", Kit.Inactive(Kit.Ui("Prefabs", drop.transform)).transform, 0f, 0f, 40f, 40f);
        PaintBlob paint = blob.AddComponent<PaintBlob>();
        Kit.Image("Blob", blob.transform, 0f, 0f, 40f, 40f).raycastTarget = false;
        paint.F1 = Kit.Sprite("Blob 1");
        paint.F2 = Kit.Sprite("Blob 2");
        paint.F3.AddRange(Kit.Sprites("Blob splash", 2));
        spawner.PaintBlob = blob;
        // The spawner is stored on the cursor and also returned.
        cursor.blobSpawner = spawner;
        return spawner;
    }

    // The module's TaskCelebrationManager with one celebration (TC_BlackWithText) kept under the page's prefabs.
    static void Celebration(Page page, GameObject prefabs)
    {
        // The celebration is built under the inactive prefabs and is the only entry in
        // TypesOfCelebrationsAvailable.
        GameObject celebration = Kit.Ui("Celebration", prefabs.transform, 0f, 0f, 1920f, 1080f);
        TC_BlackWithText black = celebration.AddComponent<TC_BlackWithText>();
        black.backgroundPanel = Kit.Image("Panel", celebration.transform, 0f, 0f, 1920f, 1080f);
        black.Text = Kit.Text("Text", celebration.transform, "Well done!", 0f, 0f, 600f, 120f).gameObject;
        // The return button at y -600 lies below the panel's lower edge at -540, so it starts out
        // of view.
        black.returnbuttonRect = (RectTransform)Kit.Image("Return", celebration.transform, 0f, -600f, 200f, 100f).transform;
        page.module.AddComponent<TaskCelebrationManager>().TypesOfCelebrationsAvailable = new[] { celebration };
    }

    // An event wired in the editor on pointer down (an EventTrigger after the object's other handlers).
    static void OnDown(GameObject go, UnityAction action)
    {
        // Each call adds a new EventTrigger component with one entry, and the listener ignores the
        // event data.
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        entry.callback.AddListener(data => action());
        go.AddComponent<EventTrigger>().triggers.Add(entry);
    }

    static SpriteRenderer SpriteObject(string name, Transform parent, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        // The sprite is looked up by the object's name, so each name here is also a sprite key.
        renderer.sprite = Kit.Sprite(name);
        return renderer;
    }
}
