/*
 * Builds four pages: two wheels, Listen and pick, and Phonics. The two wheels share one layout,
 * and Set fills the fields both wheel scripts share; they differ in their logic and board. In
 * Listen and pick, one AudioSource is shared by the random player and the dancing speaker. For
 * Phonics, a Phonics asset is made for each Words entry and registered under "Phonics/" plus the
 * word. The selection manager gets matching name and AssetReference arrays in the same order, the
 * category strings as TextAssets, and the panels, tabs and Go button. It also gets the hidden game
 * built last, which receives the manager.
 */
using System.Collections.Generic;
using Coffee.UIEffects;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The number wheel, the colour wheel, listen and pick (small pages of their own), and phonics:
// the page the main menu's carousel opens, where the selection (tabs, categories, words, go) hands its words to the
// phonics game on the same page. Phonics words are Phonics assets that the Addressables stand-in loads by key.
public static class PhonicsAndWheels
{
    /// <summary>
    /// These pages sit in the games folder, GameScenes.Folder.
    /// </summary>
    public const string NumberWheel = GameScenes.Folder + "Number Wheel.unity";
    public const string ColourWheel = GameScenes.Folder + "Colour Wheel.unity";
    public const string ListenAndPick = GameScenes.Folder + "Listen and Pick.unity";

    // index: word, its letters (one frame each); categories by difficulty and by vowel, one line per category
    public static readonly string[][] Words =
    {
        new[] { "cat", "c", "a", "t" }, new[] { "dog", "d", "o", "g" }, new[] { "fish", "f", "i", "sh" },
        new[] { "frog", "f", "r", "o", "g" }, new[] { "sun", "s", "u", "n" }, new[] { "bus", "b", "u", "s" }
    };
    /// <summary>
    /// Each line is one category of '$'-separated indexes into Words. ByDifficulty's lines are cat,
    /// dog, sun, bus and then fish, frog. ByVowel's are cat; dog, frog; fish; sun, bus. Each index
    /// 0 to 5 appears once in each string.
    /// </summary>
    public const string ByDifficulty = "0$1$4$5\n2$3";
    public const string ByVowel = "0\n1$3\n2\n4$5";

    public static void Register()
    {
        StandIn.RegisterScene(MainMenuScene.Phonics, BuildPhonics);
        // One build method serves both wheels; the lambdas fix the flag, true for numbers.
        StandIn.RegisterScene(NumberWheel, () => BuildWheel(true));
        StandIn.RegisterScene(ColourWheel, () => BuildWheel(false));
        StandIn.RegisterScene(ListenAndPick, BuildListenAndPick);
    }

    // A clip that is not silent (a steady level of 0.2), so that the dancing speaker hears it.
    static AudioClip Voice(string name, float seconds = 1f)
    {
        // Every sample of the clip is set to 0.2, starting at offset 0.
        AudioClip clip = Kit.Clip(name, seconds);
        float[] level = new float[clip.samples];
        for (int i = 0; i < level.Length; i++)
        {
            level[i] = 0.2f;
        }
        clip.SetData(level, 0);
        return clip;
    }

    /// <summary>
    /// The UIDissolve is added with its defaults.
    /// </summary>
    static Image Dissolving(string name, Transform parent, float x, float y, float w, float h)
    {
        Image image = Kit.Image(name, parent, x, y, w, h);
        image.gameObject.AddComponent<UIDissolve>();
        return image;
    }

    // ---- the wheel (children 0-2 dissolve, 3 the lights), the spin button (under a parent whose
    // child 0 is its shadow) and the tiles or the colour names. ----

    static void BuildWheel(bool numbers)
    {
        // Page.Display gives the module a StaticDisplayLogic. The wheel sits left at x -300 and
        // the board right at x 500.
        Page page = Page.Display(numbers ? "Number wheel" : "Colour wheel");
        GameObject root = Kit.Ui("Wheel", page.area, -300f, 0f, 700f, 700f);
        // Base, Spinner and Pointer are children 0 to 2; Spinner is what is handed over as the
        // wheel.
        Dissolving("Base", root.transform, 0f, 0f, 700f, 700f);
        GameObject wheel = Dissolving("Spinner", root.transform, 0f, 0f, 640f, 640f).gameObject;
        Dissolving("Pointer", root.transform, 0f, 340f, 60f, 80f);
        GameObject lightsParent = Kit.Ui("Lights", root.transform, 0f, 0f, 700f, 700f);
        List<RectTransform> lights = new List<RectTransform>();
        for (int i = 0; i < 4; i++)
        {
            // Four lights at x -330, -110, 110 and 330 under the wheel, starting fully
            // transparent.
            Image light = Kit.Image("Light " + i, lightsParent.transform, -330f + 220f * i, -360f, 40f, 40f, "Light");
            light.color = new Color(1f, 1f, 1f, 0f);
            lights.Add(light.rectTransform);
        }
        GameObject controls = Kit.Ui("Controls", page.area, -300f, -440f, 400f, 140f);
        // The shadow is child 0 of Controls, offset (8, -8) from the spin button.
        Kit.Image("ButtonShadow", controls.transform, 8f, -8f, 300f, 120f);
        Button spin = Kit.Button("SpinButton", controls.transform, 0f, 0f, 300f, 120f, null);
        spin.gameObject.AddComponent<UIDissolve>();
        Kit.Text("Text", spin.transform, "Spin", 0f, 0f, 280f, 100f);
        // One AudioSource on the wheel root, handed to the script by Set.
        AudioSource audio = root.AddComponent<AudioSource>();
        GameObject board = Kit.Ui(numbers ? "Tiles" : "Names", page.area, 500f, 0f, 600f, 900f);
        if (numbers)
        {
            RandomNumberWheel script = root.AddComponent<RandomNumberWheel>();
            Set(script, wheel, lights, spin.gameObject, audio);
            script.limeColor = new Color(0.7f, 1f, 0.2f, 1f);
            for (int n = 1; n <= 10; n++)
            {
                // Tiles 1 to 10 fill two columns: (n - 1) % 2 picks x -150 or 150, and (n - 1) / 2
                // steps y down from 360 by 160. Tile 10 lands at (150, -280).
                Image tile = Kit.Image(n.ToString(), board.transform, -150f + 300f * ((n - 1) % 2), 360f - 160f * ((n - 1) / 2), 260f, 140f, "Tile");
                Kit.Text("Text", tile.transform, n.ToString(), 0f, 0f, 240f, 120f);
                script.Tiles.Add(tile);
            }
            spin.onClick.AddListener(script.ButtonPressed);
        }
        else
        {
            RandomColorButton script = root.AddComponent<RandomColorButton>();
            Set(script, wheel, lights, spin.gameObject, audio);
            // names, colours and colourSounds are index-aligned; orange (1, 0.5, 0) and purple
            // (0.5, 0, 0.5) are mixed by hand.
            string[] names = { "red", "blue", "green", "yellow", "orange", "purple" };
            Color[] colours = { Color.red, Color.blue, Color.green, Color.yellow, new Color(1f, 0.5f, 0f, 1f), new Color(0.5f, 0f, 0.5f, 1f) };
            script.colourSounds = new AudioClip[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                script.Names.Add(names[i]);
                script.Colours.Add(colours[i]);
                script.colourSounds[i] = Kit.Clip(names[i]);
                // Six empty texts from y 375 down to -375, 150 apart.
                script.Texts.Add(Kit.Text("Name " + i, board.transform, "", 0f, 375f - 150f * i, 500f, 120f));
            }
            spin.onClick.AddListener(script.ButtonPressed);
        }
    }

    // The fields that both wheels name alike.
    static void Set(MonoBehaviour script, GameObject wheel, List<RectTransform> lights, GameObject button, AudioSource audio)
    {
        // RandomNumberWheel and RandomColorButton are different types, so these shared fields are
        // passed to Kit.Set by name.
        Kit.Set(script, "wheel", wheel);
        Kit.Set(script, "Lights", lights);
        Kit.Set(script, "type", LeanTweenType.easeOutBack);
        Kit.Set(script, "button", button);
        Kit.Set(script, "wheelSpining", Kit.Clip("Wheel spin", 2f));
        Kit.Set(script, "audioSource", audio);
    }

    // ---- the speaker (child 0 its belly) plays a random word; tiles named by their index: child 0 the
    // clicking boundary, child 1 the picture that flashes. ----

    static void BuildListenAndPick()
    {
        Page page = Page.Display("Listen and pick");
        string[] words = { "cat", "dog", "sun" };
        // The speaker starts with the same sprite as dancer.sleeping.
        Image speaker = Kit.Image("Speaker", page.area, 0f, 300f, 200f, 200f, "Speaker sleeping");
        Kit.Image("Belly", speaker.transform, 0f, -20f, 120f, 120f).raycastTarget = false;
        PlayRandomAudioClips player = speaker.gameObject.AddComponent<PlayRandomAudioClips>();
        DancingSpeakerController dancer = speaker.gameObject.AddComponent<DancingSpeakerController>();
        // One AudioSource for both components, so the dancer works on what the player plays.
        player.audioSource = dancer.audioSource = speaker.gameObject.AddComponent<AudioSource>();
        dancer.sleeping = Kit.Sprite("Speaker sleeping");
        dancer.idle = Kit.Sprite("Speaker idle");
        dancer.loud = Kit.Sprite("Speaker loud");
        player.correct = Kit.Clip("Correct", 0.5f);
        player.wrong = Kit.Clip("Wrong", 0.5f);
        player.limeColor = new Color(0.7f, 1f, 0.2f, 1f);
        player.audioClips = new AudioClip[words.Length];
        player.tiles = new GameObject[words.Length];
        for (int i = 0; i < words.Length; i++)
        {
            // A copy made per iteration, so each tile's lambda passes its own index.
            int index = i;
            player.audioClips[i] = Voice("Say " + words[i]);
            // Tiles are named "0", "1" and "2" and sit at x -500, 0 and 500.
            GameObject tile = Kit.Ui(i.ToString(), page.area, -500f + 500f * i, -150f, 400f, 400f);
            Button boundary = Kit.Button("Boundary", tile.transform, 0f, 0f, 400f, 400f, () => player.TilePressed(index));
            // The boundary is see-through at alpha 0 but stays a raycast target, so it still takes
            // the click.
            boundary.image.color = new Color(1f, 1f, 1f, 0f);
            Kit.Image("Picture", tile.transform, 0f, 0f, 380f, 380f, words[i]).raycastTarget = false;
            player.tiles[i] = tile;
        }
    }

    // ---- Phonics. Page/Selection: 0 Tabs, 1 Panels (the manager: 0 by difficulty, 1 by vowel, 2 the
    // words, five levels above each word button), 2 SelectedWords, 3 Go (child 0 the button), 4 the game. ----

    static void BuildPhonics()
    {
        Page page = Page.Begin("Phonics", false, false);
        page.module.AddComponent<MainMenuLogic>();
        // The title is placed at y 600, above the page's top edge at 540.
        RectTransform title = Kit.Image("PhonicsTitle", page.area, 0f, 600f, 600f, 120f).rectTransform;
        Transform selection = Kit.Ui("Selection", page.area, 0f, 0f, 1920f, 1080f).transform;
        GameObject tabsObject = Kit.Ui("Tabs", selection, 0f, 380f, 1200f, 120f);
        GameObject panels = Kit.Ui("Panels", selection, -300f, -60f, 1200f, 700f);
        PhonicsSelectionManager manager = panels.AddComponent<PhonicsSelectionManager>();
        Image box = Kit.Image("SelectedWords", selection, 650f, -60f, 500f, 700f, "Text box");
        Transform go = Kit.Ui("Go", selection, 650f, -460f, 300f, 120f).transform;
        // The game starts inactive as child 4 of Selection.
        GameObject game = Kit.Inactive(Kit.Ui("PhonicsGame", selection, 0f, 0f, 1920f, 1080f));

        manager.PhonicsTitleRect = title;
        manager.selectedWordsTxt = Kit.Text("Text", box.transform, "", 0f, 0f, 460f, 660f);
        manager.yellowButton = Kit.Sprite("Yellow button");
        manager.greenButton = Kit.Sprite("Green button");
        manager.redButton = Kit.Sprite("Red button");
        manager.speed = 1500f;
        manager.categoriesByDifficulty = new TextAsset(ByDifficulty);
        manager.categoriesByVowel = new TextAsset(ByVowel);
        // Both arrays follow Words' order, so index i names and references the same word.
        manager.listOfStringNames = new string[Words.Length];
        manager.referenceList = new UnityEngine.AddressableAssets.AssetReference[Words.Length];
        for (int i = 0; i < Words.Length; i++)
        {
            string word = Words[i][0];
            // A Phonics asset built in memory. Its name and word are the word, and its sprite and
            // sound are looked up by the word.
            Phonics phonics = ScriptableObject.CreateInstance<Phonics>();
            phonics.name = phonics.word = word;
            phonics.sprite = Kit.Sprite(word);
            phonics.wordSound = Kit.Clip(word);
            // Index 0 is the word itself, so the letters start at 1. Each letter gets a 0.5-second
            // clip named e.g. "fish sh", which keeps letters and phonicSyllabels the same length.
            for (int l = 1; l < Words[i].Length; l++)
            {
                phonics.letters.Add(Words[i][l]);
                phonics.phonicSyllabels.Add(Kit.Clip(word + " " + Words[i][l], 0.5f));
            }
            // The same "Phonics/" plus word string is the key registered here and the key in the
            // AssetReference.
            StandIn.RegisterAddressable("Phonics/" + word, phonics);
            manager.listOfStringNames[i] = word;
            manager.referenceList[i] = new UnityEngine.AddressableAssets.AssetReference("Phonics/" + word);
        }

        // the panels: category buttons (green until all their words are chosen), then the words' scroll view
        string[] tabNames = { "By difficulty", "By vowel", "Words" };
        // One button per line: 2 for difficulty and 4 for vowel.
        int[] categoryCounts = { ByDifficulty.Split('\n').Length, ByVowel.Split('\n').Length };
        List<GameObject> tabPanels = new List<GameObject>();
        for (int c = 0; c < 2; c++)
        {
            GameObject panel = Kit.Ui(tabNames[c], panels.transform, 0f, 0f, 1200f, 700f);
            for (int i = 0; i < categoryCounts[c]; i++)
            {
                // Three buttons to a row, 400 apart and rows 200 apart, so the fourth vowel button
                // lands at (-400, 0).
                Image button = Kit.Image("Category " + (i + 1), panel.transform, -400f + 400f * (i % 3), 200f - 200f * (i / 3), 300f, 150f, "Green button");
                Kit.Text("Text", button.transform, (c == 0 ? "Level " : "Vowel ") + (i + 1), 0f, 0f, 280f, 130f);
                // index is the tab number c (0 difficulty, 1 vowel), the same for every button on
                // a panel.
                button.gameObject.AddComponent<PhonicsCategoriesButton>().index = c;
            }
            tabPanels.Add(panel);
        }
        GameObject wordsPanel = Kit.Ui(tabNames[2], panels.transform, 0f, 0f, 1200f, 700f);
        GameObject view = Kit.Ui("Scroll View", wordsPanel.transform, 0f, 0f, 1200f, 700f);
        GameObject viewport = Kit.Ui("Viewport", view.transform, 0f, 0f, 1200f, 700f);
        Transform content = Kit.Ui("Content", viewport.transform, 0f, 0f, 1200f, 700f).transform;
        manager.buttonsContentContainer = content;
        for (int i = 0; i < Words.Length; i++)
        {
            // The word buttons use the same three-to-a-row grid, each named by its word.
            Image button = Kit.Image(Words[i][0], content, -400f + 400f * (i % 3), 200f - 200f * (i / 3), 300f, 150f, "Yellow button");
            Kit.Text("Text", button.transform, Words[i][0], 0f, 0f, 280f, 130f);
            button.gameObject.AddComponent<PhonicsWordButton>();
        }
        tabPanels.Add(wordsPanel);
        // Only the difficulty panel starts visible.
        tabPanels[1].SetActive(false);
        wordsPanel.SetActive(false);

        // the tabs, with the star swarm and the underscore that point at the chosen one
        PhonicsTabController tabs = tabsObject.AddComponent<PhonicsTabController>();
        tabs.tabPanels = tabPanels;
        tabs.phonicsSelectionManager = manager;
        List<RectTransform> tabRects = new List<RectTransform>();
        for (int t = 0; t < 3; t++)
        {
            Button tab = Kit.Button(tabNames[t], tabsObject.transform, -400f + 400f * t, 0f, 360f, 100f, null);
            Kit.Text("Text", tab.transform, tabNames[t], 0f, 0f, 340f, 90f);
            // tab is declared inside the loop, so each listener passes its own tab's transform.
            tab.onClick.AddListener(() => tabs.TabSelected(tab.transform));
            tabs.tabs.Add(tab.image);
            tabRects.Add(tab.image.rectTransform);
        }
        StarMovement stars = tabsObject.AddComponent<StarMovement>();
        stars.Stars = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            Image star = Kit.Image("Star " + i, tabsObject.transform, 0f, 0f, 20f, 20f, "Star");
            star.raycastTarget = false;
            stars.Stars[i] = star.gameObject;
        }
        Image underScore = Kit.Image("UnderScore", tabsObject.transform, 0f, -70f, 174f, 10f);
        underScore.raycastTarget = false;
        stars.underScore = underScore.gameObject;
        // The underscore and the star swarm start at the first tab, y -70 under the tabs.
        stars.target = tabRects[0];
        tabs.starMovement = stars;

        // the go button: grey and deaf until something is chosen
        Image goButton = Kit.Button("GoButton", go, 0f, 0f, 300f, 120f, manager.SubmitButtonPressed).image;
        Kit.Text("Text", goButton.transform, "GO", 0f, 0f, 280f, 100f).color = Color.grey;
        goButton.color = Color.grey;
        // Not a raycast target, so the button cannot be clicked while grey. CheckForWords gets the
        // green, purple and two greys below.
        goButton.raycastTarget = false;
        CheckForWords check = goButton.gameObject.AddComponent<CheckForWords>();
        check.manager = manager;
        check.green = Color.green;
        check.purple = new Color(0.5f, 0f, 0.5f, 1f);
        check.grey1 = Color.grey;
        check.grey2 = new Color(0.3f, 0.3f, 0.3f, 1f);

        // Built last, once the selection manager is filled in.
        BuildPhonicsGame(game.transform, manager);
    }

    // The game: Board (0 WordFrames with seven letter frames, each a syllable button; 1 Screen with the picture),
    // the next button, the one-click/two-clicks choice, the catalogue; the 3D blinds before the frames under the
    // secondary camera; the vehicles that cross between words.
    static void BuildPhonicsGame(Transform game, PhonicsSelectionManager selection)
    {
        PhonicsManager manager = game.gameObject.AddComponent<PhonicsManager>();
        manager.phonicsSelectionManager = selection;
        Transform board = Kit.Ui("Board", game, 0f, 0f, 1920f, 1080f).transform;
        Transform frames = Kit.Ui("WordFrames", board, 0f, -250f, 1800f, 300f).transform;
        manager.wordFrames = frames;
        // Four frame sizes shrinking from 300 to 200.
        manager.frameDimensions = new List<Vector2> { new Vector2(300f, 300f), new Vector2(250f, 250f), new Vector2(220f, 220f), new Vector2(200f, 200f) };
        // The secondary camera starts inactive, with the Blinds parented under it.
        GameObject camera = Kit.Inactive(new GameObject("SecondaryCamera"));
        camera.AddComponent<Camera>();
        Transform blinds = new GameObject("Blinds").transform;
        blinds.SetParent(camera.transform, false);
        manager.secondaryCamera = camera;
        // Seven frames, each with a matching Window i under Blinds holding Frame, Left blind and
        // Right blind. The longest word here, frog, needs four.
        for (int i = 0; i < 7; i++)
        {
            Image frame = Kit.Image("Frame " + i, frames, 0f, 0f, 300f, 300f, "Frame");
            Kit.Text("Letter", frame.transform, "", 0f, 0f, 280f, 280f);
            frame.gameObject.AddComponent<SingleSillableSoundButton>();
            Transform window = new GameObject("Window " + i).transform;
            window.SetParent(blinds, false);
            foreach (string part in new[] { "Frame", "Left blind", "Right blind" })
            {
                new GameObject(part).transform.SetParent(window, false);
            }
        }
        Image screen = Kit.Image("Screen", board, 0f, 200f, 600f, 500f);
        screen.gameObject.AddComponent<EnlargePhonicsScreen>();
        // Tapping the screen plays the word's sound.
        screen.gameObject.AddComponent<Button>().onClick.AddListener(manager.PlayWordSound);
        manager.FlashCardImage = Kit.Image("Picture", screen.transform, 0f, 0f, 500f, 400f);
        manager.FlashCardImage.raycastTarget = false;
        // The picture starts hidden and is not a raycast target, so taps reach the Screen.
        manager.FlashCardImage.gameObject.SetActive(false);
        manager.audiosource = game.gameObject.AddComponent<AudioSource>();
        manager.buttonPressed = Kit.Clip("Button pressed", 0.3f);
        manager.catalogSelectedColor = Color.yellow;
        manager.catalogueHiglightedColor = Color.cyan;
        manager.boxDefault = Kit.Sprite("Box");
        manager.boxSelected = Kit.Sprite("Box ticked");

        Button next = Kit.Button("Next", game, 760f, -250f, 200f, 200f, manager.NextStep);
        manager.NextStepButton = next.gameObject;
        // A right click goes to TriggerOnRightClick, which holds the manager and the Next button's
        // BounceOnClick.
        TriggerOnRightClick rightClick = game.gameObject.AddComponent<TriggerOnRightClick>();
        rightClick.phonicsManager = manager;
        rightClick.bounceOnClickNextButton = next.gameObject.AddComponent<BounceOnClick>();
        manager.oneclick = Kit.Button("OneClick", game, 760f, 300f, 80f, 80f, () => manager.ChangeInImageThenSound(false)).image;
        manager.twoClicks = Kit.Button("TwoClicks", game, 760f, 200f, 80f, 80f, () => manager.ChangeInImageThenSound(true)).image;
        // Two clicks starts ticked and one click unticked; the buttons pass false or true to
        // ChangeInImageThenSound.
        manager.oneclick.sprite = manager.boxDefault;
        manager.twoClicks.sprite = manager.boxSelected;

        // the catalogue: a panel off the left edge (it slides in), its viewport, the word list (one word a line)
        GameObject catalogue = Kit.Ui("Catalogue", game, -1080f, 0f, 240f, 800f);
        GameObject viewport = Kit.Ui("Viewport", catalogue.transform, 0f, 0f, 240f, 800f);
        manager.catalogueContainer = (RectTransform)Kit.Ui("Words", viewport.transform, 0f, 0f, 240f, 800f).transform;
        // A single word template; TMP text is made a raycast target so CatalogueWordButton can
        // take clicks.
        TextMeshProUGUI word = Kit.Text("Word", manager.catalogueContainer, "", 0f, 0f, 240f, 50f);
        word.raycastTarget = true;
        word.gameObject.AddComponent<CatalogueWordButton>().phonicsManager = manager;
        // At local x 150, the 60-wide button spans -960 to -900 in the page. It pokes just inside
        // the left edge while the panel is out of view.
        Kit.Image("CatalogueButton", catalogue.transform, 150f, 0f, 60f, 120f).gameObject.AddComponent<CatalogueButton>().phonicsManager = manager;

        Transform vehicles = Kit.Ui("Vehicles", game, 0f, 0f, 1920f, 1080f).transform;
        manager.Vehicles = vehicles;
        for (int i = 0; i < 5; i++)
        {
            // Five vehicles at y -100, each with its own Animator handed to PhonicVehicleMovement,
            // all starting inactive.
            Image vehicle = Kit.Image("Vehicle " + i, vehicles, 0f, -100f, 400f, 200f);
            vehicle.raycastTarget = false;
            vehicle.gameObject.AddComponent<PhonicVehicleMovement>().myAnimator = vehicle.gameObject.AddComponent<Animator>();
            vehicle.gameObject.SetActive(false);
        }
    }
}
