using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Crossword, line tracing, join the dots, robot drawing (pages of their own), and the authoring
// tools: a page whose inactive root "Tools" holds the editor's tool components, run by `call` as the editor runs them.
public static class LinesAndTools
{
    public const string Crossword = GameScenes.Folder + "Crossword.unity";
    public const string LineTracing = GameScenes.Folder + "Line Tracing.unity";
    public const string JoinTheDots = GameScenes.Folder + "Join the Dots.unity";
    public const string RobotDrawing = GameScenes.Folder + "Robot Drawing.unity";
    public const string Tools = GameScenes.Folder + "Authoring Tools.unity";
    const float Cell = 35f;

    public static void Register()
    {
        StandIn.RegisterScene(Crossword, BuildCrossword);
        StandIn.RegisterScene(LineTracing, BuildLineTracing);
        StandIn.RegisterScene(JoinTheDots, BuildJoinTheDots);
        StandIn.RegisterScene(RobotDrawing, BuildRobotDrawing);
        StandIn.RegisterScene(Tools, BuildTools);
    }

    static Transform Prefabs()
    {
        return Kit.Inactive(new GameObject("Prefabs")).transform;
    }

    static RectTransform Pivot(Component c, float x, float y)
    {
        RectTransform rect = (RectTransform)c.transform;
        rect.pivot = new Vector2(x, y);
        return rect;
    }

    // ---- a 10-column letter grid from its text (cells of 35 px from the top-left corner), generated as the
    // editor's button did; the highlights go into an overlay of the same corner. CrosswordLogic reads a TMP_Text on
    // the cell itself while CrosswordsCreator writes the letter into its child 0: the cell carries both. ----

    static void BuildCrossword()
    {
        Page page = Page.Display("Crossword");
        Transform prefabs = Prefabs();
        TextMeshProUGUI cell = Kit.Text("Cell", prefabs, " ", 0f, 0f, Cell, Cell);
        Kit.Text("Letter", cell.transform, "", 0f, 0f, Cell, Cell);
        Image highlight = Kit.Image("Highlight", prefabs, 0f, 0f, Cell, Cell);
        highlight.color = new Color(1f, 1f, 0f, 0.5f);
        highlight.raycastTarget = false;

        Image grid = Kit.Image("Grid", page.area, -175f, 70f, 10 * Cell, 4 * Cell);
        Pivot(grid, 0f, 1f);
        Transform areas = Kit.Ui("Highlights", page.area, -175f, 70f, 10 * Cell, 4 * Cell).transform;
        CrosswordsCreator creator = grid.gameObject.AddComponent<CrosswordsCreator>();
        creator.CrosswordText = Resources.Load<TextAsset>("Crosswords/Crossword 1");
        creator.cellPrefab = cell.gameObject;
        creator.CrosswordTransform = grid.transform;
        creator.GenerateCrosswordCells();
        CrosswordLogic logic = grid.gameObject.AddComponent<CrosswordLogic>();
        logic.HighlightedAreaPrefab = highlight.gameObject;
        logic.HighLightAreasContainer = areas;
        logic.CrosswordTransform = grid.transform;
    }

    // ---- letters traced stroke by stroke. A letter: child 0 the pen's holder, the strokes (a LineRendererUI
    // through its points), the player (child 0 shadow, child 1 the play button). ----

    static readonly float[][] CapitalRight = { new[] { 0f, 100f, -60f, -100f }, new[] { 0f, 100f, 60f, -100f }, new[] { -30f, 0f, 30f, 0f } };
    static readonly float[][] CapitalLeft = { new[] { 0f, 100f, 60f, -100f }, new[] { 0f, 100f, -60f, -100f }, new[] { 30f, 0f, -30f, 0f } };
    static readonly float[][] SmallRight = { new[] { 30f, 20f, 0f, 40f, -30f, 0f, 0f, -40f, 30f, -20f }, new[] { 30f, 40f, 30f, -40f } };
    static readonly float[][] SmallLeft = { new[] { 30f, 40f, 30f, -40f }, new[] { 30f, 20f, 0f, 40f, -30f, 0f, 0f, -40f, 30f, -20f } };

    static LineAnimationPlayer Letter(string name, Transform parent, float x, float y, bool pen, bool steps, float[][] strokes)
    {
        GameObject root = Kit.Ui(name, parent, x, y, 300f, 300f);
        Transform holder = Kit.Ui("PenHolder", root.transform, 0f, 0f, 10f, 10f).transform;
        for (int s = 0; s < strokes.Length; s++)
        {
            LineRendererUI line = Kit.Ui("Stroke " + (s + 1), root.transform, 0f, 0f, 10f, 10f).AddComponent<LineRendererUI>();
            line.raycastTarget = false;
            line.color = Color.blue;
            for (int p = 0; p < strokes[s].Length; p += 2)
            {
                line.Points.Add(Kit.Ui("Point " + (p / 2 + 1), line.transform, strokes[s][p], strokes[s][p + 1], 10f, 10f).transform);
            }
        }
        GameObject playerObject = Kit.Ui("Player", root.transform, 0f, -200f, 100f, 100f);
        Kit.Image("Shadow", playerObject.transform, 0f, 0f, 110f, 110f);
        Kit.Image("Button", playerObject.transform, 0f, 0f, 100f, 100f, "Play");
        LineAnimationPlayer player = playerObject.AddComponent<LineAnimationPlayer>();
        player.playButton = Kit.Sprite("Play");
        player.stopButton = Kit.Sprite("Stop");
        player.playInSteps = steps;
        foreach (LineRendererUI line in root.GetComponentsInChildren<LineRendererUI>())
        {
            player.ListOfLines.Add(line);
        }
        if (pen)
        {
            Image penImage = Kit.Image("Pen", holder, 0f, 0f, 60f, 60f);
            penImage.raycastTarget = false;
            player.penTransform = Kit.Inactive(penImage.gameObject).transform;
        }
        return player;
    }

    static void BuildLineTracing()
    {
        Page page = Page.Display("Line tracing");
        // right-handed (Ver1) and left-handed (Ver2) sets: capital A with the pen, small a without
        GameObject ver1 = Kit.Ui("Ver1", page.area, -500f, 200f, 700f, 500f);
        GameObject ver2 = Kit.Inactive(Kit.Ui("Ver2", page.area, -500f, 200f, 700f, 500f));
        LineAnimationPlayer rightCapital = Letter("A", ver1.transform, -170f, 0f, true, false, CapitalRight);
        LineAnimationPlayer rightSmall = Letter("a", ver1.transform, 170f, 0f, false, false, SmallRight);
        LineAnimationPlayer leftCapital = Letter("A", ver2.transform, -170f, 0f, true, false, CapitalLeft);
        LineAnimationPlayer leftSmall = Letter("a", ver2.transform, 170f, 0f, false, false, SmallLeft);

        Image loop = Kit.Image("Loop", page.area, -700f, -300f, 80f, 80f, "Tick");
        ToggleButtonForAlphabetLoop toggle = loop.gameObject.AddComponent<ToggleButtonForAlphabetLoop>();
        toggle.animationPlayers = new[] { rightCapital, rightSmall };
        toggle.TickButton = Kit.Sprite("Tick");
        toggle.TickButtonTicked = Kit.Sprite("Tick ticked");

        Image hand = Kit.Image("Switch", page.area, -350f, -300f, 260f, 100f);
        Kit.Text("Text", hand.transform, "Switch to \nleft handed", 0f, 0f, 240f, 90f);
        SwitchToLeftHandedAndBack switcher = hand.gameObject.AddComponent<SwitchToLeftHandedAndBack>();
        // the switch stops the set it hides: [2] and [3] when the right-handed set goes
        switcher.LineAnimations = new[] { leftCapital, leftSmall, rightCapital, rightSmall };
        switcher.Ver1 = ver1;
        switcher.Ver2 = ver2;

        // step by step: each press draws the next stroke; after the last the player goes
        Letter("Steps", page.area, 100f, 200f, false, true, CapitalRight);

        // join the dots, then the picture: the dots and the lines go, the picture comes
        LineAnimationPlayer dots = Letter("Dots", page.area, 500f, 200f, false, false, new[] { new[] { -80f, 80f, 80f, 80f, 80f, -80f, -80f, -80f, -80f, 80f } });
        HideDotsShowLines hide = dots.gameObject.AddComponent<HideDotsShowLines>();
        Transform dotsRoot = dots.transform.parent;
        hide.Arrow = Kit.Image("Arrow", dotsRoot, 80f, -200f, 60f, 60f).gameObject;
        hide.objectsToDestroy = new[] { Kit.Image("Dot 1", dotsRoot, -80f, 80f, 20f, 20f, "Dot").gameObject, Kit.Image("Dot 2", dotsRoot, 80f, -80f, 20f, 20f, "Dot").gameObject };
        hide.objectsToEnable = new[] { Kit.Inactive(Kit.Image("Square", dotsRoot, 0f, 0f, 160f, 160f).gameObject) };

        // trace, then the outline fades, the picture to colour shows and the palette comes in
        LineAnimationPlayer trace = Letter("Trace", page.area, 500f, -250f, true, false, new[] { new[] { -80f, 0f, 0f, 80f, 80f, 0f } });
        TraceAndDissapear dissapear = trace.gameObject.AddComponent<TraceAndDissapear>();
        Transform traceRoot = trace.transform.parent;
        dissapear.imagesToDissappear.Add(Kit.Image("Outline", traceRoot, 0f, 40f, 160f, 80f));
        Image roof = Kit.Image("Roof", traceRoot, 0f, 40f, 160f, 80f);
        roof.enabled = false;
        dissapear.imagesToAppear.Add(roof);
        dissapear.gameObjectsToDestroy.Add(Kit.Image("Hint", traceRoot, 150f, 0f, 100f, 60f).gameObject);
        dissapear.PalletRect = Kit.Image("Pallet", page.area, 1200f, -400f, 300f, 120f).rectTransform;
        dissapear.palletPosition = new Vector2(800f, -400f);
    }

    // ---- words (group A) and pictures (group B); a dot's child 0 grows when it is selected ----

    static void BuildJoinTheDots()
    {
        Page page = Page.Display("Join the dots");
        Transform prefabs = Prefabs();
        Image linePrefab = Kit.Image("Line", prefabs, 0f, 0f, 0f, 10f);
        Pivot(linePrefab, 0f, 0.5f);
        linePrefab.raycastTarget = false;
        Transform lines = Kit.Ui("Lines", page.area, 0f, 0f, 1200f, 800f).transform;
        Transform dots = Kit.Ui("Dots", page.area, 0f, 0f, 1200f, 800f).transform;
        SimpleLineJoiner joiner = page.area.gameObject.AddComponent<SimpleLineJoiner>();
        joiner.lineContainer = lines;
        joiner.DrawLinePrefab = linePrefab.gameObject;
        joiner.CanvasTransform = page.gameCanvas.transform;
        string[] words = { "cat", "dog", "sun" };
        string[] pictures = { "Sun", "Cat", "Dog" };
        for (int i = 0; i < 3; i++)
        {
            Kit.Text("Word " + (i + 1), page.area, words[i], -450f, 200f - 200f * i, 200f, 60f);
            joiner.GroupA.Add(Dot("A" + (i + 1), dots, -300f, 200f - 200f * i, joiner, true));
            joiner.GroupB.Add(Dot("B" + (i + 1), dots, 300f, 200f - 200f * i, joiner, false));
            Kit.Image(pictures[i], page.area, 450f, 200f - 200f * i, 150f, 150f);
        }
    }

    static GameObject Dot(string name, Transform parent, float x, float y, SimpleLineJoiner joiner, bool groupA)
    {
        Image area = Kit.Image(name, parent, x, y, 60f, 60f, "Dot area");
        area.color = new Color(1f, 1f, 1f, 0f);
        Kit.Image("Dot", area.transform, 0f, 0f, 20f, 20f).raycastTarget = false;
        SimpleDotLink link = area.gameObject.AddComponent<SimpleDotLink>();
        link.master = joiner;
        link.isGroupA = groupA;
        return area.gameObject;
    }

    // ---- the arm draws a zig-zag over the drawing's top-left corner while the patch over the picture
    // shrinks from the top, 10 px a step ----

    static void BuildRobotDrawing()
    {
        Page page = Page.Display("Robot drawing");
        Transform drawing = Kit.Ui("Drawing", page.area, -215f, 200f, 10f, 10f).transform;
        Pivot(Kit.Image("Picture", drawing, 0f, 0f, 430f, 370f, "Gingerbread man"), 0f, 1f);
        Image patch = Kit.Image("Patch", drawing, 0f, -370f, 430f, 370f);
        Pivot(patch, 0f, 0f);
        Image arm = Kit.Image("Arm", drawing, 650f, 50f, 120f, 300f);
        arm.raycastTarget = false;
        AudioSource scribble = arm.gameObject.AddComponent<AudioSource>();
        scribble.clip = Kit.Clip("Pen scribble", 0.3f);
        scribble.playOnAwake = false;

        GameObject start = Kit.Ui("StartButton", page.area, 500f, -350f, 200f, 200f);
        Kit.Image("Shadow", start.transform, 0f, 0f, 220f, 220f);
        Kit.Image("Button", start.transform, 0f, 0f, 200f, 200f, "Play");
        Kit.Image("Arrow", start.transform, -150f, 0f, 80f, 80f);
        FakeRobotDrawing robot = start.AddComponent<FakeRobotDrawing>();
        robot.playButton = Kit.Sprite("Play");
        robot.stopButton = Kit.Sprite("Stop");
        robot.Arm = arm.gameObject;
        robot.hidePatch = patch.rectTransform;
    }

    // ---- the inputs under Player/Resources/Tools; the outputs go where the code writes them, from the
    // current folder (the editor's is the project's folder) ----

    static void BuildTools()
    {
        Page.Display("Authoring tools");
        Transform tools = Kit.Inactive(new GameObject("Tools")).transform;
        GameObject formater = new GameObject("WordListFormater");
        formater.transform.SetParent(tools, false);
        formater.AddComponent<EditorWordListFormater>().RawText = Resources.Load<TextAsset>("Tools/Raw Wordlist");
        GameObject captions = new GameObject("CaptionsConverter");
        captions.transform.SetParent(tools, false);
        captions.AddComponent<ConvertYoutubeCaptions>().TxTFileToConvert = Resources.Load<TextAsset>("Tools/Video 1 captions");
        GameObject binary = new GameObject("TxtToBinary");
        binary.transform.SetParent(tools, false);
        binary.AddComponent<ConvertTxtToBinary>().txtFile = Resources.Load<TextAsset>("Tools/Story");
        GameObject excel = new GameObject("ExcelImport");
        excel.transform.SetParent(tools, false);
        excel.AddComponent<ImportExcelData>().xlfile = Resources.Load<TextAsset>("Tools/Word export");
    }
}
