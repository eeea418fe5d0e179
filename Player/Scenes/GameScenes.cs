/*
 * Builds the games-menu scenes in code: Register maps each scene path to a builder for StandIn,
 * and each builder shown here starts from GamePage. Shared helpers make world sprites, clickable
 * sprites with square colliders, world texts, the teams panel and the announcer parts. They fill
 * manager fields either directly or by name through Kit.Set. GamePage stores the scene's camera in
 * a static field that later steps of the same builder read (the face-match eyes and the draggable
 * items), so it has to run first.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The games the games menu opens, each a scene of its own: a page without toolbars whose header
// shows the game's name in game mode, the back-to-games button, a camera for the 2D objects, the music button and,
// for the team games, the panel where the teams and their avatars are chosen. Board games: BoardGameScenes.cs.
public static partial class GameScenes
{
    /// <summary>
    /// Folder ends with a slash, so each path below is Folder followed by the file name.
    /// </summary>
    public const string Folder = "Assets/Scenes/Prejunior/Games/";
    public const string FindIt = Folder + "Find It.unity";
    public const string SpotIt = Folder + "Spot It.unity";
    public const string Griniaris = Folder + "Griniaris.unity";
    public const string SnakesAndLadders = Folder + "Snakes and Ladders.unity";
    public const string CoinBoard = Folder + "Coin Board Game.unity";
    public const string NameIt = Folder + "Name It.unity";
    public const string FaceMatch = Folder + "Face Match.unity";

    /// <summary>
    /// The order of Animals is the avatar order. Index 0 (Lion) is the avatar and team name every
    /// slot in Teams starts with.
    /// </summary>
    public static readonly string[] Animals = { "Lion", "Owl", "Bee", "Frog", "Fox" };

    /// <summary>
    /// 36 words, six for each of Find it's six pictures: picture s takes Things[s * 6] to Things[s
    /// * 6 + 5].
    /// </summary>
    static readonly string[] Things =
    {
        "cat", "dog", "ball", "car", "hat", "cup", "sun", "tree", "fish", "bird", "book", "bed",
        "pen", "box", "apple", "egg", "kite", "doll", "bus", "boat", "shoe", "sock", "bag", "cake",
        "clock", "chair", "lamp", "star", "moon", "frog", "duck", "cow", "pig", "hen", "bee", "key"
    };

    /// <summary>
    /// Set by every GamePage call and read afterwards by BuildFaceMatch and Item. It only ever
    /// holds the camera of the page built most recently.
    /// </summary>
    static Camera camera;

    public static void Register()
    {
        StandIn.RegisterScene(FindIt, BuildFindIt);
        StandIn.RegisterScene(SpotIt, BuildSpotIt);
        StandIn.RegisterScene(Griniaris, BuildGriniaris);
        StandIn.RegisterScene(SnakesAndLadders, BuildSnakesAndLadders);
        StandIn.RegisterScene(CoinBoard, BuildCoinBoard);
        StandIn.RegisterScene(NameIt, BuildNameIt);
        StandIn.RegisterScene(FaceMatch, BuildFaceMatch);
    }

    // ---- shared parts ----

    static Page GamePage(string title)
    {
        Page page = Page.Display(title);
        page.GameModeHeader(title);
        // The back-to-games button's finalX is its own x, -860.
        Kit.Image("BackToGames", page.gameCanvas.transform, -860f, 460f, 120f, 120f).gameObject.AddComponent<BackToGamesSoloButton>().finalX = -860f;
        // The camera sits 10 units in front of z 0, where every world sprite here is placed.
        camera = Kit.MainCamera(new Vector3(0f, 0f, -10f));
        return page;
    }

    static MusicButton Music(Page page)
    {
        Image image = Kit.Image("MusicButton", page.gameCanvas.transform, 860f, 460f, 100f, 100f);
        MusicButton music = image.gameObject.AddComponent<MusicButton>();
        // One sprite for each state of the button.
        music.musicButtonEnabled = Kit.Sprite("Music on");
        music.musicButtonDissabled = Kit.Sprite("Music off");
        music.musicAudiosource = image.gameObject.AddComponent<AudioSource>();
        // The music source loops its clip.
        music.musicAudiosource.clip = Kit.Clip("Game music", 120f);
        music.musicAudiosource.loop = true;
        return music;
    }

    // A root that holds prefabs: inactive, so that its children only run as instantiated copies.
    static Transform Prefabs()
    {
        return Kit.Inactive(new GameObject("Prefabs")).transform;
    }

    // A 2D object (sprite) at (x, y) in world units from its parent.
    static GameObject Sprite(string name, Transform parent, float x, float y, string sprite = null)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        // The sprite key falls back to the name, so most objects here are drawn with a sprite
        // named like themselves.
        go.AddComponent<SpriteRenderer>().sprite = Kit.Sprite(sprite ?? name);
        return go;
    }

    static GameObject Clickable(string name, Transform parent, float x, float y, float size = 1.5f)
    {
        GameObject go = Sprite(name, parent, x, y);
        // The square collider has sides of size world units, 1.5 by default, so the object can be
        // hit in 2D physics.
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return go;
    }

    // A text in the world (TextMesh Pro 3D), w world units wide.
    static TextMeshPro Label(string name, Transform parent, string text, float x, float y, float w = 3f)
    {
        // Kit.Ui sizes the box w by 0.6. The next line then places it at (x, y) in its parent's
        // world units rather than canvas pixels.
        GameObject go = Kit.Ui(name, parent, 0f, 0f, w, 0.6f);
        go.transform.localPosition = new Vector3(x, y, 0f);
        TextMeshPro tmp = go.AddComponent<TextMeshPro>();
        tmp.text = text;
        return tmp;
    }

    // The teams panel: child 0 the team-count buttons, child 1 the AvatarController with a slot per team (child 0
    // its avatar, 1 and 2 the arrows, 3 its name), then Start and, for the timed games, the timer options.
    static AvatarController Teams(Page page, GameObject game, bool timeOptions)
    {
        Image panel = Kit.Image("SelectPlayers", page.gameCanvas.transform, 0f, 0f, 1600f, 900f);
        GameObject numbers = Kit.Ui("TeamNumbers", panel.transform, 0f, 300f, 800f, 100f);
        GameObject teams = Kit.Ui("Teams", panel.transform, 0f, 0f, 1600f, 400f);
        AvatarController avatars = teams.AddComponent<AvatarController>();
        for (int n = 1; n <= 4; n++)
        {
            // count is a fresh copy on each pass. Without it, every lambda would share n, which is
            // 5 once the loop ends. With it, each team-count button passes its own value from 1 to
            // 4.
            int count = n;
            // The one-team button starts blue and the others grey, matching the single active
            // slot.
            Kit.Button(n.ToString(), numbers.transform, -300f + 200f * (n - 1), 0f, 150f, 100f, () => avatars.NumberOfTeamsSelected(count)).image.color = n == 1 ? new Color(0.238f, 0.566f, 0.881f, 1f) : Color.gray;
            // Four slots 400 apart at x -600, -200, 200 and 600. Each starts on the Lion avatar,
            // named "Team Lion", and only slot 1 is active.
            GameObject slot = Kit.Ui("Team " + n, teams.transform, -600f + 400f * (n - 1), 0f, 360f, 400f);
            Kit.Image("Avatar", slot.transform, 0f, 50f, 200f, 200f, Animals[0]);
            Kit.Image("Left", slot.transform, -140f, 50f, 60f, 60f).gameObject.AddComponent<ChangeAvatarArrow>();
            Kit.Image("Right", slot.transform, 140f, 50f, 60f, 60f).gameObject.AddComponent<ChangeAvatarArrow>();
            Kit.Text("Name", slot.transform, "Team " + Animals[0], 0f, -120f);
            slot.SetActive(n == 1);
        }
        // The game's root, which holds its manager, is handed to the controller.
        avatars.GameObjectWithInterfaceCreatePlayers = game;
        // ListOfAvatars follows Animals, so avatar index i is Animals[i].
        foreach (string animal in Animals)
        {
            avatars.ListOfAvatars.Add(Kit.Sprite(animal));
        }
        // Team 1 starts on avatar 0 and the other three on -1, an index no avatar has.
        avatars.SelectedAvatar = new List<int> { 0, -1, -1, -1 };
        avatars.DissolveMaterial = new Material(Shader.Find("UI/Dissolve"));
        // The whole panel is the image that dissolves.
        avatars.ImagesToDissolve.Add(panel);
        Kit.Button("Start", panel.transform, 0f, -350f, 300f, 100f, avatars.TeamsSelected);
        // Timed games get two options. NoTimer calls TimeLimitSet(0) and starts ticked; Timer
        // calls TimeLimitSet(1) and starts unticked.
        if (timeOptions)
        {
            avatars.ticked = Kit.Sprite("Ticked");
            avatars.unTicked = Kit.Sprite("Unticked");
            avatars.Option1 = Kit.Button("NoTimer", panel.transform, -200f, -220f, 100f, 100f, () => avatars.TimeLimitSet(0)).image;
            avatars.Option2 = Kit.Button("Timer", panel.transform, 200f, -220f, 100f, 100f, () => avatars.TimeLimitSet(1)).image;
            avatars.Option1.sprite = avatars.ticked;
            avatars.Option2.sprite = avatars.unTicked;
        }
        return avatars;
    }

    // What Find it and Spot it share (the same field names on both managers): the announced word and its sound,
    // the team labels that collect the stars, the turn's avatar, the timer bar, and the robot that names the winner.
    static void AnnouncerParts(Page page, MonoBehaviour manager)
    {
        // The announced word is a world text 6 units wide at y 4.3, near the top of the view, and
        // it carries the announcer's audio source.
        TextMeshPro label = Label("ObjectLabel", null, "", 0f, 4.3f, 6f);
        AudioSource announcer = label.gameObject.AddComponent<AudioSource>();
        Kit.Set(manager, "objectTextLabel", label);
        Kit.Set(manager, "objectAnnouncer", announcer);
        Kit.Set(manager, "correct", Kit.Clip("Correct"));
        Kit.Set(manager, "wrong", Kit.Clip("Wrong"));
        // A straight-line ease from (0, 0) to (1, 1).
        Kit.Set(manager, "myEase", AnimationCurve.Linear(0f, 0f, 1f, 1f));
        // The team-name text starts hidden.
        Kit.Set(manager, "teamName", Kit.Inactive(Kit.Text("TeamName", page.gameCanvas.transform, "", 0f, 200f, 800f, 100f).gameObject).GetComponent<TMP_Text>());
        Image circle = Kit.Image("AvatarCircle", page.gameCanvas.transform, -760f, -380f, 200f, 200f);
        Kit.Set(manager, "activePlayerAvatar", Kit.Image("Avatar", circle.transform, 0f, 0f, 180f, 180f));
        // The avatar circle at the bottom left holds the turn's avatar and starts hidden.
        circle.gameObject.SetActive(false);
        // One colour per team, in team order: red, blue, green, yellow.
        Kit.Set(manager, "AvatarColors", new[] { Color.red, Color.blue, Color.green, Color.yellow });
        GameObject labels = new GameObject("TeamLabels");
        labels.transform.position = new Vector3(-8.5f, 3.6f, 0f);
        // Four hidden team labels under a group at (-8.5, 3.6), 0.7 apart, at local y 0, -0.7,
        // -1.4 and -2.1.
        for (int i = 0; i < 4; i++)
        {
            Kit.Inactive(Label("Team " + (i + 1), labels.transform, "", 0f, -0.7f * i).gameObject);
        }
        Kit.Set(manager, "TeamLabels", labels.transform);
        // The timer starts hidden at (-5.5, 3.6), to the right of the team labels.
        GameObject timer = Kit.Inactive(new GameObject("Timer"));
        timer.transform.position = new Vector3(-5.5f, 3.6f, 0f);
        Kit.Set(manager, "TimerBar", Sprite("Bar", timer.transform, 0f, 0f).GetComponent<SpriteRenderer>());
        // The explosion sits below the view at y -6 with its Animator disabled.
        GameObject explosion = Sprite("Explosion", null, 0f, -6f);
        explosion.AddComponent<Animator>().enabled = false;
        Kit.Set(manager, "Explotion", explosion);
        // The star goes under a fresh inactive Prefabs root, so it only runs as copies. Each
        // Prefabs call makes a new root.
        Kit.Set(manager, "StarAward", Sprite("Star", Prefabs(), 0f, 0f));
        Kit.Set(manager, "musicButton", Music(page));

        // The celebration covers the whole canvas and is hidden once its parts are built.
        GameObject celebration = Kit.Ui("Celebration", page.gameCanvas.transform, 0f, 0f, 1920f, 1080f);
        Image robot = Kit.Image("Robot", celebration.transform, 0f, -100f, 400f, 500f);
        RobotActions actions = robot.gameObject.AddComponent<RobotActions>();
        AudioSource cheer = robot.gameObject.AddComponent<AudioSource>();
        cheer.clip = Kit.Clip("Robot cheer", 2f);
        // The cheer is set not to play on awake.
        cheer.playOnAwake = false;
        GameObject bubble = Kit.Image("Bubble", robot.transform, 0f, 350f, 800f, 200f).gameObject;
        Kit.Text("Text", bubble.transform, "", 0f, 0f, 760f, 180f);
        bubble.SetActive(false);
        // Four winner slots at x -450, -150, 150 and 450, with no sprite and disabled.
        actions.avatarImages = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            Image winner = Kit.Image("Winner " + (i + 1), celebration.transform, -450f + 300f * i, -420f, 200f, 200f);
            winner.sprite = null;
            winner.enabled = false;
            actions.avatarImages[i] = winner;
        }
        celebration.SetActive(false);
        Kit.Set(manager, "robotActions", actions);
        Kit.Set(manager, "CelebrationCanvas", celebration);
    }

    // ---- Find it: six pictures of six things each, three on the left and three on the right; one of each
    // side shows at a time. A thing's parent's parent's parent is the FindItManager. ----

    public static void BuildFindIt()
    {
        Page page = GamePage("Find it");
        GameObject root = new GameObject("FindIt");
        FindItManager manager = root.AddComponent<FindItManager>();
        // The root is handed to the teams panel, with timer options.
        Teams(page, root, true);
        Sprite("Board", root.transform, 0f, 0f);
        // One flashcard per thing, 36 in all, in Things order.
        manager.allFlashcards = new Flashcard[Things.Length];
        manager.leftPanels = new GameObject[3];
        manager.leftScenes = new GameObject[3];
        manager.rightPanels = new GameObject[3];
        manager.rightScenes = new GameObject[3];
        for (int s = 0; s < 6; s++)
        {
            // Pictures 0 to 2 are on the left and 3 to 5 on the right. s % 3 is the slot in the
            // side's arrays, and s % 3 + 1 is the number in the names.
            bool left = s < 3;
            string side = (left ? "Left " : "Right ") + (s % 3 + 1);
            GameObject panel = Kit.Inactive(Sprite(side + " Panel", root.transform, left ? -5f : 5f, 0f));
            GameObject scene = Kit.Inactive(new GameObject(side));
            scene.transform.SetParent(root.transform, false);
            GameObject objects = new GameObject("Objects");
            objects.transform.SetParent(scene.transform, false);
            for (int i = 0; i < 6; i++)
            {
                string word = Things[s * 6 + i];
                // Each picture has two rows of three: i % 3 picks the column, 2 units apart, and i
                // < 3 picks the top row at y 1. For example, s = 4, i = 5 is "Right 2" with
                // Things[29] ("frog") at x 3 + 2 * 2 = 7, y -2.
                GameObject thing = Clickable(word, objects.transform, (left ? -7f : 3f) + 2f * (i % 3), i < 3 ? 1f : -2f);
                thing.AddComponent<FindableObject>();
                Kit.Inactive(Sprite("Glow", thing.transform, 0f, 0f));
                // These cards carry only a name and one clip keyed by the word, with no sprite or
                // id.
                Flashcard card = ScriptableObject.CreateInstance<Flashcard>();
                card.name = word;
                card.soundbytes.Add(Kit.Clip(word));
                manager.allFlashcards[s * 6 + i] = card;
            }
            (left ? manager.leftPanels : manager.rightPanels)[s % 3] = panel;
            (left ? manager.leftScenes : manager.rightScenes)[s % 3] = scene;
        }
        AnnouncerParts(page, manager);
    }

    // ---- Spot it: targets in one picture; child 0 the picture, child 1 the targets (their parent's parent is
    // the SpotItManager). ----

    public static void BuildSpotIt()
    {
        Page page = GamePage("Spot it");
        GameObject root = new GameObject("SpotIt");
        SpotItManager manager = root.AddComponent<SpotItManager>();
        // The root is handed to the teams panel, with timer options.
        Teams(page, root, true);
        Sprite("Picture", root.transform, 0f, 0f);
        GameObject targets = new GameObject("Targets");
        targets.transform.SetParent(root.transform, false);
        string[] names = { "butterfly", "flower", "ladybird", "snail" };
        // Four targets 4 units apart at x -6, -2, 2 and 6, alternating between y 1 and -2. Target,
        // DisplayedText and TargetAudio are filled together, so index i in each refers to the same
        // target.
        for (int i = 0; i < names.Length; i++)
        {
            GameObject target = Clickable(names[i], targets.transform, -6f + 4f * i, i % 2 == 0 ? 1f : -2f);
            target.AddComponent<HandCursor2>();
            target.AddComponent<SpottableObject>();
            manager.Target.Add(target);
            manager.DisplayedText.Add(names[i]);
            manager.TargetAudio.Add(Kit.Clip(names[i]));
        }
        AnnouncerParts(page, manager);
    }

    // ---- Name it: the microphone check page, then things to name (their parent's parent is the
    // NameItManager); the voice object hears their names. ----

    public static void BuildNameIt()
    {
        Page page = GamePage("Name it");
        Transform canvas = page.gameCanvas.transform;
        GameObject root = new GameObject("NameIt");
        // Name it builds no teams panel.
        NameItManager manager = root.AddComponent<NameItManager>();
        GameObject objects = new GameObject("Objects");
        objects.transform.SetParent(root.transform, false);
        GameObject voice = new GameObject("Voice");
        VoiceRecognition recognition = voice.AddComponent<VoiceRecognition>();
        NameAndDissapearVoiceActions actions = voice.AddComponent<NameAndDissapearVoiceActions>();
        voice.AddComponent<AudioSource>().clip = Kit.Clip("Pop");
        // The pop clip is set not to play on awake.
        voice.GetComponent<AudioSource>().playOnAwake = false;
        string[] names = { "apple", "banana", "orange" };
        // VoiceWords and targets share an order, so word i names target i.
        actions.VoiceWords = names;
        for (int i = 0; i < names.Length; i++)
        {
            // Three things at x -5, 0 and 5, each with a 2 by 2 collider.
            GameObject thing = Clickable(names[i], objects.transform, -5f + 5f * i, 0f, 2f);
            thing.AddComponent<NameableObject>();
            actions.targets.Add(thing);
        }
        actions.nameItManager = manager;
        // The explosion template is kept under an inactive Prefabs root.
        actions.explotionEffect = Sprite("Explosion", Prefabs(), 0f, 0f).transform;
        // NumberOfObjects equals the number of names, 3.
        manager.NumberOfObjects = names.Length;

        GameObject check = Kit.Image("MicrophoneCheck", canvas, 0f, 0f, 1400f, 800f).gameObject;
        manager.OSVersionText = Kit.Text("OSVersion", check.transform, "", 0f, 330f, 1200f, 50f);
        manager.descriptionText = Kit.Text("Description", check.transform, "", 0f, 150f, 1200f, 250f);
        manager.MicrophoneConnected = Kit.Text("Microphone", check.transform, "", 0f, -50f, 800f, 60f);
        manager.micInfo = Kit.Image("MicInfo", check.transform, 0f, -170f, 400f, 120f).gameObject;
        // Start calls GameStarted, then starts listening, then hides the microphone check page, in
        // that order.
        manager.submitButton = Kit.Button("Start", check.transform, 0f, -320f, 300f, 100f, () =>
        {
            manager.GameStarted();
            recognition.StartListening();
            check.SetActive(false);
        }).gameObject;
        manager.ObjectTextLabel = Kit.Text("ObjectName", canvas, "", 0f, 420f, 800f, 80f);
        manager.ObjectsLeftText = Kit.Text("ObjectsLeft", canvas, "", 700f, -480f, 400f, 60f);
        // The no-microphone message and the celebration both start hidden.
        manager.NoMicInGameMsg = Kit.Inactive(Kit.Text("NoMicrophone", canvas, "Please connect a microphone.", 0f, 300f, 800f, 80f).gameObject);
        manager.CelebrationCanvas = Kit.Inactive(Kit.Text("Celebration", canvas, "Well done!", 0f, 0f, 800f, 200f).gameObject);
        Music(page);
    }

    // ---- Face match: the monster asks for face parts; parts dragged onto the face lock in when right; a wrong
    // one stays with the monster until the throw-away button sends it back. The monster's own eyes (EyesController)
    // close when poked (FingerInEye: an eye's child, whose parent's parent holds the EyesController). ----

    public static void BuildFaceMatch()
    {
        Page page = GamePage("Face match");
        Transform prefabs = Prefabs();

        // The monster is at (6, -1), with its own audio source.
        GameObject monster = Sprite("Monster", null, 6f, -1f);
        MonsterLogic logic = monster.AddComponent<MonsterLogic>();
        logic.audioSource = monster.AddComponent<AudioSource>();
        logic.askingBubble = Sprite("Bubble", monster.transform, 0f, 3f).GetComponent<SpriteRenderer>();
        logic.askingSprites = Kit.Sprites("Asking", 4);
        // Four asking sprites and four clips; the clips run in the order eyes, nose, mouth, ears.
        logic.askingClips = new[] { Kit.Clip("Give me eyes"), Kit.Clip("Give me a nose"), Kit.Clip("Give me a mouth"), Kit.Clip("Give me ears") };
        logic.correctClip = Kit.Clip("Yummy");
        logic.wrongClip = Kit.Clip("Yuck");
        GameObject eyes = new GameObject("Eyes");
        eyes.transform.SetParent(monster.transform, false);
        eyes.transform.localPosition = new Vector3(0f, 1.5f, 0f);
        EyesController eyesController = eyes.AddComponent<EyesController>();
        // Each eye sits 0.6 to either side inside Eyes, 1.5 above the monster. Poke is added after
        // Eye has built the rotator and lids, so it becomes child 2, and the GetChild(0) and
        // GetChild(1) lookups still reach the rotator and the lids.
        foreach (string side in new[] { "Left", "Right" })
        {
            GameObject eye = Eye(side + "Eye", eyes.transform, side == "Left" ? -0.6f : 0.6f);
            GameObject poke = Clickable("Poke", eye.transform, 0f, 0f, 0.8f);
            poke.AddComponent<FingerInEye>();
            // The field names come from the lowercased side, giving leftRotator, leftTopEyeLid and
            // leftBottomEyeLid and their right counterparts.
            Kit.Set(eyesController, side.ToLower() + "Rotator", eye.transform.GetChild(0));
            Kit.Set(eyesController, side.ToLower() + "TopEyeLid", eye.transform.GetChild(1).GetChild(0).gameObject);
            Kit.Set(eyesController, side.ToLower() + "BottomEyeLid", eye.transform.GetChild(1).GetChild(1).gameObject);
        }

        GameObject face = Sprite("Face", null, 0f, 0f);
        // The face has a 5 by 5 collider at the origin; its highlight starts disabled.
        face.AddComponent<BoxCollider2D>().size = new Vector2(5f, 5f);
        FaceController faceController = face.AddComponent<FaceController>();
        faceController.spriteRenderer = Sprite("Highlight", face.transform, 0f, 0f).GetComponent<SpriteRenderer>();
        faceController.spriteRenderer.enabled = false;
        // The nose and ear points stay at the face's origin; the mouth point is 1.2 below and the
        // eye point 1 above.
        faceController.nosePoint = new GameObject("NosePoint").transform;
        faceController.nosePoint.SetParent(face.transform, false);
        faceController.mouthPoint = new GameObject("MouthPoint").transform;
        faceController.mouthPoint.SetParent(face.transform, false);
        faceController.mouthPoint.localPosition = new Vector3(0f, -1.2f, 0f);
        faceController.earPoint = new GameObject("EarPoint").transform;
        faceController.earPoint.SetParent(face.transform, false);
        GameObject eyePoint = new GameObject("EyePoint");
        eyePoint.transform.SetParent(face.transform, false);
        eyePoint.transform.localPosition = new Vector3(0f, 1f, 0f);
        MultipleEyeController multipleEyes = eyePoint.AddComponent<MultipleEyeController>();
        // The eye prefab lives under an inactive Prefabs root. myCamera is the camera GamePage
        // stored.
        multipleEyes.EyePrefab = Eye("Eye", prefabs, 0f);
        multipleEyes.myCamera = camera;
        faceController.multipleEyeController = multipleEyes;
        // The logic and the face controller hold references to each other.
        faceController.logic = logic;
        logic.faceController = faceController;

        // The button is built with no action, and ThrowAway is hooked up on the next line, once
        // the component exists on the button's own object.
        ThrowAwayFaceItem throwAway = Kit.Button("ThrowAway", page.gameCanvas.transform, 600f, -420f, 160f, 160f, null).gameObject.AddComponent<ThrowAwayFaceItem>();
        throwAway.GetComponent<Button>().onClick.AddListener(throwAway.ThrowAway);
        faceController.throwAwayFaceItem = throwAway;
        logic.throwAwayFaceItem = throwAway;

        GameObject items = new GameObject("Items");
        // The left column at x -7 holds two sets of eyes and the nose; the right column at x 3.5
        // holds the mouth and ears. number is the count of parts, such as 2 or 3 eyes.
        Item("Eyes 2", items.transform, FaceItems.Eyes, 2, true, -7f, 3f);
        Item("Eyes 3", items.transform, FaceItems.Eyes, 3, true, -7f, 0f);
        Item("Nose", items.transform, FaceItems.Nose, 1, true, -7f, -3f);
        Item("Mouth", items.transform, FaceItems.Mouth, 1, false, 3.5f, 3.5f);
        GameObject ears = Item("Ears", items.transform, FaceItems.Ears, 2, false, 3.5f, -3.5f);
        // The ears item gets two ear sprites, 0.3 to either side.
        Sprite("Left ear", ears.transform, -0.3f, 0f);
        Sprite("Right ear", ears.transform, 0.3f, 0f);
        Music(page);
    }

    // An eye: child 0 the rotator (its child's child the iris), child 1 the lids (top, bottom). The eye controllers turn
    // the rotator by the mirror of the mouse's angle, so the eye is turned about y and the ball hangs below the rotator.
    static GameObject Eye(string name, Transform parent, float x)
    {
        GameObject eye = Sprite(name, parent, x, 0f);
        // The eye sprite is turned 180° about y.
        eye.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        GameObject rotator = new GameObject("Rotator");
        rotator.transform.SetParent(eye.transform, false);
        // The ball hangs 0.1 below the rotator, and the iris is a child of the ball.
        Sprite("Iris", Sprite("Ball", rotator.transform, 0f, -0.1f).transform, 0f, 0f);
        GameObject lids = new GameObject("Lids");
        lids.transform.SetParent(eye.transform, false);
        // The top lid sits 1.182 above the eye's centre and the bottom lid 1.36 below.
        Sprite("Top", lids.transform, 0f, 1.182f);
        Sprite("Bottom", lids.transform, 0f, -1.36f);
        return eye;
    }

    static GameObject Item(string name, Transform parent, FaceItems type, int number, bool isLeft, float x, float y)
    {
        // A clickable with the default 1.5 collider.
        GameObject go = Clickable(name, parent, x, y);
        ItemType item = go.AddComponent<ItemType>();
        item.thisItem = type;
        item.number = number;
        item.isLeft = isLeft;
        // _cam is the static camera, so Item only works after GamePage has run in the same
        // builder.
        go.AddComponent<DraggableSpriteRenderer>()._cam = camera;
        return go;
    }
}
