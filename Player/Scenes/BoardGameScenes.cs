/*
 * Builds the three board-game pages from shared parts. Each public Build method makes a game page
 * and a full-screen board carrying that game's manager component. It computes the tile positions
 * from a formula, then adds hop paths, pawns and team cards, the die or coin, the question card,
 * Honey and the celebration, and ends with Teams. The helpers create UI objects under the board
 * and hand them to the manager either by plain field assignment or through Kit.Set with the field
 * name as a string. That lets one helper serve all three manager types.
 */
using System.Collections.Generic;
using Coffee.UIEffects;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The board games (Griniaris race, Snakes and ladders, Coin board game): a UI board ("Board", with the
// game's manager, its AudioSource and the Celebration_withCrowd) holding the tiles, the hop paths, the pawns, the
// team cards (child 1 the avatar, 2 the name, 3 the sleeping bee), the die or the coin, the question card, Honey the
// bee that tells a team it misses a turn, and the celebration's cover.
public static partial class GameScenes
{
    /// <summary>
    /// Fourteen prompts, one per Griniaris tile (BuildGriniaris makes 14 places), assigned as
    /// manager.questionText so prompt i goes with tile i.
    /// </summary>
    static readonly string[] TileQuestions =
    {
        "Start: say hello!", "What colour is the sun?", "Count to five.", "Name a fruit.", "What is your name?",
        "Name an animal.", "Say a colour.", "How old are you?", "Name a toy.", "Say goodbye!",
        "What is this? It's a cat.", "Spell 'dog'.", "Name a number.", "Sing a song."
    };

    /// <summary>
    /// The board fills the 1920x1080 game canvas and carries the manager. Its AudioSource has
    /// playOnAwake off, so it stays silent until something plays it.
    /// </summary>
    static GameObject Board(Page page)
    {
        GameObject board = Kit.Ui("Board", page.gameCanvas.transform, 0f, 0f, 1920f, 1080f);
        board.AddComponent<AudioSource>().playOnAwake = false;
        return board;
    }

    /// <summary>
    /// A full-size container, so its children are placed in the same coordinates as the board
    /// itself.
    /// </summary>
    static Transform Holder(string name, Transform parent)
    {
        return Kit.Ui(name, parent, 0f, 0f, 1920f, 1080f).transform;
    }

    /// <summary>
    /// One 80x80 tile image per position, in the same order, so index i of the returned list is
    /// positions[i]. Tiles ignore raycasts, so taps pass through them.
    /// </summary>
    static List<Transform> Tiles(Transform board, Vector2[] positions)
    {
        Transform tiles = Holder("Tiles", board);
        List<Transform> dots = new List<Transform>();
        for (int i = 0; i < positions.Length; i++)
        {
            Image tile = Kit.Image("Tile " + i, tiles, positions[i].x, positions[i].y, 80f, 80f, "Tile");
            tile.raycastTarget = false;
            dots.Add(tile.transform);
        }
        return dots;
    }

    // A hop from one point to another: a SumBezierCurves with one curve of four points (start, end control, start
    // control, end), the controls lifted above the line.
    static SumBezierCurves Hop(string name, Transform parent, Vector2 from, Vector2 to)
    {
        GameObject path = Kit.Ui(name, parent, 0f, 0f, 0f, 0f);
        Transform curve = Kit.Ui("Curve", path.transform, 0f, 0f, 0f, 0f).transform;
        Vector2 lift = new Vector2(0f, 80f);
        // Worked example: from (0,0) to (300,0) gives (0,0), (300,80), (0,80), (300,0). Both
        // controls sit 80 above the straight line, so the pawn arcs upward on each hop.
        Vector2[] points = { from, to + lift, from + lift, to };
        for (int i = 0; i < points.Length; i++)
        {
            Kit.Ui("P" + i, curve, points[i].x, points[i].y, 0f, 0f);
        }
        return path.AddComponent<SumBezierCurves>();
    }

    // Four pawns (inactive until the teams are made) at the given places, and four team cards in the corners.
    static void PawnsAndCards(Transform board, MonoBehaviour manager, Vector2[] starts)
    {
        Transform pawns = Holder("Pawns", board);
        Transform cards = Holder("Cards", board);
        List<GameObject> pawnList = new List<GameObject>();
        List<GameObject> cardList = new List<GameObject>();
        // Exactly four teams, so starts needs at least four entries. Card corners: i=0 (-760,420),
        // i=1 (760,420), i=2 (-760,-420), i=3 (760,-420), each shown at half scale.
        for (int i = 0; i < 4; i++)
        {
            Image pawn = Kit.Image("Pawn " + (i + 1), pawns, starts[i].x, starts[i].y, 60f, 60f);
            pawn.raycastTarget = false;
            pawnList.Add(Kit.Inactive(pawn.gameObject));
            GameObject card = Kit.Image("Card " + (i + 1), cards, i % 2 == 0 ? -760f : 760f, i < 2 ? 420f : -420f, 360f, 200f).gameObject;
            card.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // The card's children must be created in this order, Back 0, Avatar 1, Name 2, Asleep
            // 3, because the team cards are read by child index.
            Kit.Image("Back", card.transform, 0f, 0f, 360f, 200f);
            Kit.Image("Avatar", card.transform, -100f, 0f, 140f, 140f);
            Kit.Text("Name", card.transform, "", 80f, 0f, 200f, 60f);
            Kit.Inactive(Kit.Image("Asleep", card.transform, 150f, 70f, 80f, 80f).gameObject);
            cardList.Add(Kit.Inactive(card));
        }
        // Set by field name, so the same helper fills the Pawns and playerCards lists of every
        // manager type.
        Kit.Set(manager, "Pawns", pawnList);
        Kit.Set(manager, "playerCards", cardList);
    }

    /// <summary>
    /// A half-transparent white sheet over the whole board, disabled at first. The die and the coin
    /// receive it as blankWhitePanel.
    /// </summary>
    static Image Backdrop(Transform board)
    {
        Image backdrop = Kit.Image("Backdrop", board, 0f, 0f, 1920f, 1080f);
        backdrop.color = new Color(1f, 1f, 1f, 0.5f);
        backdrop.enabled = false;
        return backdrop;
    }

    // The die: its own image does not take the pointer, its icon (child 0) does once the die is placed; children
    // 1 to 3 the hints that point at it.
    static DiceController Die(Transform board, GameObject manager)
    {
        // The backdrop is made before the die, so the die is the later sibling and draws above the
        // sheet.
        Image backdrop = Backdrop(board);
        Image die = Kit.Image("Die", board, 700f, -200f, 200f, 200f);
        die.raycastTarget = false;
        Kit.Image("Icon", die.transform, 0f, 0f, 200f, 200f, "Die 1").raycastTarget = false;
        Kit.Inactive(Kit.Image("LeftHint", die.transform, -380f, 0f, 100f, 100f).gameObject);
        Kit.Inactive(Kit.Image("RightHint", die.transform, 450f, 0f, 100f, 100f).gameObject);
        Kit.Inactive(Kit.Image("TapHint", die.transform, 0f, 150f, 100f, 100f).gameObject);
        DiceController dice = die.gameObject.AddComponent<DiceController>();
        // Frames are added for faces 1 to 6, so face n is Frames[n - 1].
        for (int i = 1; i <= 6; i++)
        {
            dice.Frames.Add(Kit.Sprite("Die " + i));
        }
        // boardManager gets the board GameObject that carries the manager, not the component
        // itself.
        dice.boardManager = manager;
        dice.blankWhitePanel = backdrop;
        return dice;
    }

    // The question card: hidden (alpha 0, no raycasts) until asked; its buttons as given (name, action).
    static CanvasGroup Question(Transform board, MonoBehaviour manager, params (string, UnityAction)[] buttons)
    {
        GameObject card = Kit.Image("Question", board, 0f, 0f, 1000f, 700f).gameObject;
        CanvasGroup group = card.AddComponent<CanvasGroup>();
        group.alpha = 0f;
        group.interactable = false;
        group.blocksRaycasts = false;
        Kit.Set(manager, "questionImage", Kit.Image("Picture", card.transform, 0f, 80f, 600f, 400f));
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons are centred along the card's bottom edge, 300 apart. With two buttons, i=0
            // gives (0 - 0.5) * 300 = -150 and i=1 gives 150. A single button sits at 0.
            Kit.Button(buttons[i].Item1, card.transform, (i - (buttons.Length - 1) * 0.5f) * 300f, -260f, 200f, 100f, buttons[i].Item2);
        }
        // questionCanvas is only filled here. BuildGriniaris reads it right after calling
        // Question, so that call has to come first.
        Kit.Set(manager, "questionCanvas", group);
        return group;
    }

    /// <summary>
    /// Honey's white cover, image and text are all created disabled and handed to the manager.
    /// Three frames each make up her sleeping and her waking.
    /// </summary>
    static void Honey(Transform board, MonoBehaviour manager)
    {
        Image white = Kit.Image("HoneyBackground", board, 0f, 0f, 1920f, 1080f);
        white.enabled = false;
        Image honey = Kit.Image("Honey", board, 0f, 0f, 300f, 300f);
        honey.enabled = false;
        TMP_Text text = Kit.Text("HoneyText", board, "", 0f, -250f, 800f, 80f);
        text.enabled = false;
        Kit.Set(manager, "HoneyWhiteBackground", white);
        Kit.Set(manager, "honeyImage", honey);
        Kit.Set(manager, "Honeytext", text);
        Kit.Set(manager, "honeySleepingFrames", new List<Sprite>(Kit.Sprites("Honey sleeping", 3)));
        Kit.Set(manager, "honeyWakingFrames", new List<Sprite>(Kit.Sprites("Honey waking", 3)));
    }

    // The tap sounds and the tap mark that shows under a pawn at each hop.
    static void Taps(Transform board, MonoBehaviour manager)
    {
        // Three tap clips. The tap mark sits 30 below its position and starts inactive.
        Kit.Set(manager, "TapSounds", new[] { Kit.Clip("Tap 1"), Kit.Clip("Tap 2"), Kit.Clip("Tap 3") });
        Kit.Set(manager, "ClickAnimation", Kit.Inactive(Kit.Image("Tap", board, 0f, -30f, 60f, 30f).gameObject));
    }

    /// <summary>
    /// The celebration component goes on the board. Its gradient cover starts inactive, and its
    /// firework and confetti pieces are made under the holder that Prefabs returns.
    /// </summary>
    static void Celebration(GameObject board, MonoBehaviour manager, Page page)
    {
        Celebration_withCrowd celebration = board.AddComponent<Celebration_withCrowd>();
        celebration.celebrationSound = Kit.Clip("Crowd cheer", 5f);
        Image cover = Kit.Image("CoverUp", board.transform, 0f, 0f, 1920f, 1080f);
        cover.gameObject.AddComponent<UIGradient>();
        cover.gameObject.SetActive(false);
        celebration.coverUpPanel = cover;
        Transform prefabs = Prefabs();
        celebration.ListOfExplotions = new[] { Kit.Ui("Firework", prefabs, 0f, 0f, 80f, 80f), Kit.Ui("Confetti", prefabs, 0f, 0f, 80f, 80f) };
        Kit.Set(manager, "musicButton", Music(page));
    }

    // ---- Griniaris race: 14 tiles round the board, each team starts (and ends) on its own tile. ----

    public static void BuildGriniaris()
    {
        Page page = GamePage("Griniaris race");
        GameObject board = Board(page);
        GriniarisManager manager = board.AddComponent<GriniarisManager>();
        // The 14 places lie on an ellipse, 650 wide and 380 high in half-axes. i=0 is at the top
        // (0,380) and i=7 at the bottom (0,-380). Rising i moves clockwise, since x = 650 sin
        // grows first.
        Vector2[] places = new Vector2[14];
        for (int i = 0; i < places.Length; i++)
        {
            float angle = 2f * Mathf.PI * i / places.Length;
            places[i] = new Vector2(650f * Mathf.Sin(angle), 380f * Mathf.Cos(angle));
        }
        manager.dots = Tiles(board.transform, places);
        Transform paths = Holder("Paths", board.transform);
        manager.bezierCurve = new SumBezierCurves[places.Length];
        for (int i = 0; i < places.Length; i++)
        {
            // Path i runs from the previous tile to tile i. For i=0 the index (0 + 14 - 1) % 14 =
            // 13, so the ring closes from tile 13 back to tile 0.
            manager.bezierCurve[i] = Hop("Path " + i, paths, places[(i + places.Length - 1) % places.Length], places[i]);
        }
        // Each team's start tile on the ring. These are the tiles the comment above says a team
        // starts and ends on.
        manager.PlayerStartingIndex = new[] { 3, 10, 0, 7 };
        Vector2[] starts = new Vector2[4];
        manager.EntranceArrows = new GameObject[4];
        manager.ExitArrows = new GameObject[4];
        manager.ExitDots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Vector2 start = places[manager.PlayerStartingIndex[i]];
            // Everything sits on the line from the centre through the start tile. For start tile 0
            // at (0,380): pawn (0,494), entrance arrow (0,456), exit arrow (0,323), home dot
            // (0,266).
            starts[i] = start * 1.3f;
            manager.EntranceArrows[i] = Kit.Inactive(Kit.Image("Entrance " + (i + 1), board.transform, start.x * 1.2f, start.y * 1.2f, 60f, 60f).gameObject);
            manager.ExitArrows[i] = Kit.Inactive(Kit.Image("Exit " + (i + 1), board.transform, start.x * 0.85f, start.y * 0.85f, 60f, 60f).gameObject);
            manager.ExitDots[i] = Kit.Ui("Home " + (i + 1), board.transform, start.x * 0.7f, start.y * 0.7f, 10f, 10f);
        }
        PawnsAndCards(board.transform, manager, starts);
        Taps(board.transform, manager);
        manager.dieController = Die(board.transform, board);
        Question(board.transform, manager, ("Right", () => manager.ReceiveAnswer(true)), ("Wrong", () => manager.ReceiveAnswer(false)));
        // The question text is placed under questionCanvas, which Question has just set on the
        // manager.
        manager.questionTMP = Kit.Text("Text", manager.questionCanvas.transform, "", 0f, 300f, 900f, 60f);
        // One question picture per tile, 14 in all.
        manager.questionImages = Kit.Sprites("Griniaris question", places.Length);
        manager.questionText = TileQuestions;
        Honey(board.transform, manager);
        Celebration(board, manager, page);
        Teams(page, board, false);
    }

    // ---- Snakes and ladders: tiles 0 to 24 in five rows (dots from tile 1: the slides land on dots[11] for
    // tile 12); water slides 7 -> 12, 13 -> 16, 18 -> 21, snakes 5 -> 3, 10 -> 8, 20 -> 19. ----

    public static void BuildSnakesAndLadders()
    {
        Page page = GamePage("Snakes and ladders");
        GameObject board = Board(page);
        SnakesAndLaddersManager manager = board.AddComponent<SnakesAndLaddersManager>();
        Vector2[] places = new Vector2[25];
        for (int i = 0; i < places.Length; i++)
        {
            // Rows run alternately left-to-right and right-to-left, so consecutive tiles always
            // touch. i=4 is row 0, column 4, at (600,-400). i=5 is row 1, column 4 - 0 = 4, at
            // (600,-200), straight above it. i=9 is row 1, column 0, at (-600,-200).
            int row = i / 5;
            int column = row % 2 == 0 ? i % 5 : 4 - i % 5;
            places[i] = new Vector2(-600f + 300f * column, -400f + 200f * row);
        }
        // Tile 0 still gets an image, but it is left out of dots. So dots[k] is tile k+1; for
        // example dots[11] is tile 12.
        manager.dots = Tiles(board.transform, places).GetRange(1, 24);
        Transform paths = Holder("Paths", board.transform);
        // 24 forward hops for 25 tiles. Path i runs from tile i to tile i+1.
        manager.bezierCurve = new SumBezierCurves[24];
        for (int i = 0; i < 24; i++)
        {
            manager.bezierCurve[i] = Hop("Path " + i, paths, places[i], places[i + 1]);
        }
        // Snake hops run backward, from the higher tile to the lower one, in the order 5, 10, 20.
        manager.SnakePath = new[] { Hop("Snake 5", paths, places[5], places[3]), Hop("Snake 10", paths, places[10], places[8]), Hop("Snake 20", paths, places[20], places[19]) };
        manager.waterSpray = new GameObject[3];
        // A spray image sits 60 above each slide's start tile: 7, 13 and 18.
        int[] slides = { 7, 13, 18 };
        for (int i = 0; i < 3; i++)
        {
            manager.waterSpray[i] = Kit.Inactive(Kit.Image("Water " + slides[i], board.transform, places[slides[i]].x, places[slides[i]].y + 60f, 120f, 60f).gameObject);
        }
        manager.watersplash = Kit.Clip("Water splash");
        manager.snakehiss = Kit.Clip("Snake hiss");
        // All four pawns start stacked on tile 0.
        PawnsAndCards(board.transform, manager, new[] { places[0], places[0], places[0], places[0] });
        Taps(board.transform, manager);
        manager.dieController = Die(board.transform, board);
        Question(board.transform, manager, ("OK", manager.ClickedOkInQuestionCanvas));
        // Added to the manager's existing list rather than assigned: 25 pictures, one per place.
        manager.questionImages.AddRange(Kit.Sprites("Snakes question", places.Length));
        Celebration(board, manager, page);
        SpeakerAnimation speaker = Kit.Image("Speaker", board.transform, 860f, -300f, 100f, 100f).gameObject.AddComponent<SpeakerAnimation>();
        speaker.easetype = LeanTweenType.easeInOutSine;
        speaker.animationTime = 0.5f;
        // The sky object is created at the scene root, not under the board. The bird inside it
        // starts inactive.
        GameObject sky = new GameObject("Sky");
        sky.AddComponent<SpawnBird>().bird = Kit.Inactive(Sprite("Bird", sky.transform, -12f, 4f));
        Teams(page, board, false);
    }

    // ---- Coin board game: 30 dots in three rows, one position a dot; heads moves one dot, tails two. ----

    public static void BuildCoinBoard()
    {
        Page page = GamePage("Coin board game");
        GameObject board = Board(page);
        SimpleBoardGameUI1 manager = board.AddComponent<SimpleBoardGameUI1>();
        Vector2[] places = new Vector2[30];
        for (int i = 0; i < places.Length; i++)
        {
            // Same back-and-forth layout as Snakes and ladders, with rows of ten. i=15 is row 1,
            // column 9 - 5 = 4, at (-80,0). Every dot gets a dotsToNextPosition of 1, so 30
            // entries in all.
            int row = i / 10;
            int column = row % 2 == 0 ? i % 10 : 9 - i % 10;
            places[i] = new Vector2(-720f + 160f * column, -250f + 250f * row);
            manager.dotsToNextPosition.Add(1);
        }
        manager.dots = Tiles(board.transform, places);
        // The pawns wait 160 left of dot 0, off the track.
        Vector2 start = places[0] + new Vector2(-160f, 0f);
        PawnsAndCards(board.transform, manager, new[] { start, start, start, start });
        // The backdrop comes before the coin so the coin draws above it. The coin's hints copy the
        // die's layout.
        Image backdrop = Backdrop(board.transform);
        Image coin = Kit.Image("Coin", board.transform, 700f, -200f, 200f, 200f, "Coin 0");
        coin.raycastTarget = false;
        Kit.Inactive(Kit.Image("LeftHint", coin.transform, -380f, 0f, 100f, 100f).gameObject);
        Kit.Inactive(Kit.Image("RightHint", coin.transform, 450f, 0f, 100f, 100f).gameObject);
        Kit.Inactive(Kit.Image("TapHint", coin.transform, 0f, 150f, 100f, 100f).gameObject);
        // The coin carries its own AudioSource for the spin sound, separate from the board's.
        AudioSource spin = coin.gameObject.AddComponent<AudioSource>();
        spin.clip = Kit.Clip("Coin spin");
        spin.playOnAwake = false;
        CoinController coinController = coin.gameObject.AddComponent<CoinController>();
        coinController.Frames.AddRange(Kit.Sprites("Coin", 12));
        coinController.boardManager = manager;
        coinController.blankWhitePanel = backdrop;
        manager.coinController = coinController;
        Question(board.transform, manager, ("Right", () => manager.ReceiveAnswer(true)), ("Wrong", () => manager.ReceiveAnswer(false)));
        manager.questionImages.AddRange(Kit.Sprites("Coin question", places.Length));
        manager.correct = Kit.Clip("Correct");
        manager.wrong = Kit.Clip("Wrong");
        Honey(board.transform, manager);
        Celebration(board, manager, page);
        Teams(page, board, false);
    }
}
