/*
 * Builds the UI scene in code and hands each piece to the component that drives it. Build makes
 * the GameMaster object with WhiteboardInteraction and SettingsManager, then calls one builder per
 * region. Each builder stores what it creates in fields of GameMaster, WhiteboardInteraction,
 * SettingsManager or the component it adds. Toolbar buttons call GameMaster methods through their
 * onClick listeners, and the navigation and whiteboard groups, the blockers and the audio and
 * timer canvases start hidden or disabled for GameMaster to show through those references.
 * MainMenuAtStart, added to the GameMaster object, loads the main menu beside this scene when its
 * Start runs.
 */
using System.Collections.Generic;
using Coffee.UIEffects;
using FreeDraw;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Build index 1, the UI scene that stays loaded under every page: the GameMaster object (with WhiteboardInteraction
// and SettingsManager), the toolbar, the whiteboard panel, the audio player, the timer canvas, the scene transition
// with its animations, the loading indicator and the cursor.
public static class UIScene
{
    public static void Build()
    {
        GameObject master = new GameObject("GameMaster");
        // Unity throws when a tag is assigned that is not defined in the project's tag list, so
        // "GameMaster" must stay defined there.
        master.tag = "GameMaster";
        GameMaster gm = master.AddComponent<GameMaster>();
        WhiteboardInteraction whiteboard = master.AddComponent<WhiteboardInteraction>();
        SettingsManager settings = master.AddComponent<SettingsManager>();
        gm.audioSource = master.AddComponent<AudioSource>();
        // Nothing plays when the object wakes; GameMaster plays through this source itself.
        gm.audioSource.playOnAwake = false;
        // Its Start runs on the first frame after Build, when every object below already exists.
        master.AddComponent<MainMenuAtStart>();
        settings.gameMaster = gm;

        // Unity UI needs an EventSystem to route pointer events to the Buttons built below.
        new GameObject("EventSystem").AddComponent<EventSystem>();

        Canvas ui = Kit.Canvas("UI_canvas", 10);
        BuildToolbar(gm, ui.transform);
        BuildWhiteboardPanel(gm, whiteboard, ui.transform);
        // the blockers cover the toolbar while drawing and the whiteboard panel off the tasks
        gm.UIPanelBlocker = Kit.Inactive(Kit.Image("UIPanelBlocker", ui.transform, 0f, -460f, 1920f, 160f).gameObject);
        // The two halves split the painting blocker's width: PartA centred at x -480 and PartB at
        // x 480, each 960 wide, cover -960 to 960 together.
        Image painting = Kit.Image("PaintingPanelBlocker", ui.transform, 0f, -490f, 1920f, 100f);
        gm.PaintingPanelBlocker = Kit.Inactive(painting.gameObject);
        gm.PaintingPanelBlockerPartA = Kit.Image("PartA", painting.transform, -480f, 0f, 960f, 100f).gameObject;
        gm.PaintingPanelBlockerPartB = Kit.Image("PartB", painting.transform, 480f, 0f, 960f, 100f).gameObject;
        BuildAudioPlayer(gm);
        BuildTimer(gm);
        BuildTransition(gm);
        // The cursor is stored on settings before SettingsAudioTimer.Settings runs, so Settings
        // already has it.
        settings.cursorControllerUI = BuildCursor();
        SettingsAudioTimer.Settings(settings, ui.transform);
    }

    // ---- the toolbar: Home, Up, Back, Next, book type, Reset, Check, Show All, timer, whiteboard tools ----

    static void BuildToolbar(GameMaster gm, Transform canvas)
    {
        // Navigation is 1920 x 400 at y -540. The toolbar and its buttons are its children, so the
        // canvas group below hides or shows all of them at once.
        GameObject navigation = Kit.Ui("Navigation", canvas, 0f, -540f, 1920f, 400f);
        gm.navigationCanvasGroup = navigation.AddComponent<CanvasGroup>();
        // The toolbar starts invisible and unclickable until GameMaster changes the group.
        Hide(gm.navigationCanvasGroup);
        GameObject toolbar = Kit.Ui("Toolbar", navigation.transform, 0f, 0f, 1920f, 160f);
        // The toolbar's bottom edge sits 100 below Navigation's bottom edge. GameMaster moves it
        // later through uiInteractionGroupRect.
        gm.uiInteractionGroupRect = Bottom(toolbar, -100f);
        Transform bar = toolbar.transform;

        // The four navigation buttons stand 120 apart on the toolbar: x -860, -740, -620 and -500.
        gm.homeButton = UIButton("Home", bar, -860f, "Main Menu", gm.NavigateHome, false);
        gm.homeInfo = Info(gm.homeButton);
        gm.goUpButton = UIButton("Up", bar, -740f, "Lesson Menu", gm.GoUp, false);
        gm.UpwardsInfo = Info(gm.goUpButton);
        // Environment.NewLine breaks the bubble text over two lines.
        gm.backButton = UIButton("Back", bar, -620f, "Previous" + System.Environment.NewLine + "Page", gm.LoadPreviousScene, false);
        gm.nextButton = UIButton("Next", bar, -500f, "Next" + System.Environment.NewLine + "Page", gm.LoadNextScene, false);

        gm.BookTypeSocket = Kit.Ui("BookTypeSocket", bar, -330f, 80f, 140f, 140f);
        gm.bookTypeButton = BookTypeButton(gm.BookTypeSocket.transform, gm.LoadTheOtherBookTypeScene);

        // The three task sockets stand 140 apart (x 260, 400 and 540), each 140 square at y 80.
        // Their buttons take x 0 inside them.
        GameObject resetSocket = Kit.Ui("ResetSocket", bar, 260f, 80f, 140f, 140f);
        gm.resetButton = UIButton("Reset", resetSocket.transform, 0f, "Reset", gm.Reset, false);
        GameObject checkSocket = Kit.Ui("CheckSocket", bar, 400f, 80f, 140f, 140f);
        gm.checkButton = UIToggle("Check", checkSocket.transform, "Check", () => gm.Check());
        GameObject showAllSocket = Kit.Ui("ShowAllSocket", bar, 540f, 80f, 140f, 140f);
        gm.showAllButton = UIToggle("ShowAll", showAllSocket.transform, "Show All", gm.ShowAll);
        // GameMaster gets the sockets themselves, in the order Reset, Check, Show All, apart from
        // the buttons inside them.
        gm.InteractionSockets = new List<GameObject> { resetSocket, checkSocket, showAllSocket };

        GameObject timerSocket = Kit.Ui("TimerSocket", bar, 700f, 80f, 202.5f, 158f);
        // This is the only toolbar button built with enableAfterClick true; every other UIButton
        // call passes false.
        gm.timerButton = UIButton("Timer", timerSocket.transform, 0f, "Timer", gm.ToggleTimer, true);

        gm.toggleWhiteboardSocket = Kit.Ui("WhiteboardSocket", bar, 860f, 80f, 140f, 140f);
        // The whiteboard toggle is stored as a RectTransform and is left out of InteractionButtons
        // below.
        gm.ToggleWhiteBoardbutton = WhiteboardToggleButton(gm, gm.toggleWhiteboardSocket.transform);

        // Nine entries, not in toolbar order: the timer comes before Check and Show All.
        gm.InteractionButtons = new List<GameObject>
        {
            gm.homeButton, gm.goUpButton, gm.backButton, gm.nextButton, gm.bookTypeButton, gm.resetButton, gm.timerButton,
            gm.checkButton, gm.showAllButton
        };
    }

    // A toolbar button: its image (the raycast target) on the object itself, child 0 the info bubble with its text,
    // child 1 the shadow; the click calls the GameMaster method it stands for.
    static GameObject ButtonBase(string name, Transform parent, float x, string info, out RectTransform shadow)
    {
        // on the toolbar itself a button stands 80 above its bottom edge, in a socket at the socket's centre
        float y = parent.name == "Toolbar" ? 80f : 0f;
        // The image's first sprite follows the pattern name + " normal", e.g. "Home normal".
        // UIToggle and BookTypeButton swap it afterwards.
        Image image = Kit.Image(name, parent, x, y, 110f, 110f, name + " normal");
        image.gameObject.AddComponent<UIShiny>();
        // The bubble stands 110 above the button and starts inactive. Its x scale of 0 collapses
        // it to zero width until something scales it.
        GameObject bubble = Kit.Inactive(Kit.Image("InfoBubble", image.transform, 0f, 110f, 180f, 80f).gameObject);
        // The bubble and shadow take no raycasts, so pointer hits land on the button image that
        // Click makes the target graphic.
        bubble.GetComponent<Image>().raycastTarget = false;
        bubble.transform.localScale = new Vector3(0f, 1f, 1f);
        Kit.Text("Text", bubble.transform, info, 0f, 0f, 170f, 70f);
        // The shadow starts offset 4 right and 6 down. The builders read that offset back as
        // shadowStartPosition.
        Image shadowImage = Kit.Image("Shadow", image.transform, 4f, -6f, 110f, 110f, "Button shadow");
        shadowImage.raycastTarget = false;
        shadow = shadowImage.rectTransform;
        return image.gameObject;
    }

    static GameObject UIButton(string name, Transform parent, float x, string info, UnityAction action, bool enableAfterClick)
    {
        GameObject go = ButtonBase(name, parent, x, info, out RectTransform shadow);
        MyUIButton button = go.AddComponent<MyUIButton>();
        button.myButton = go;
        // Sprites are looked up by the name plus a state suffix: "Reset normal", "Reset selected"
        // and "Reset grey".
        button.normalSprite = Kit.Sprite(name + " normal");
        button.selectedSprite = Kit.Sprite(name + " selected");
        button.disabledGreySprite = Kit.Sprite(name + " grey");
        // Child 0 is the info bubble because ButtonBase creates it before the shadow.
        button.InfoBubble = go.transform.GetChild(0).gameObject;
        button.shineStartPosition = 0f;
        button.shineEndPosition = 1f;
        button.shadowStartPosition = shadow.anchoredPosition;
        // The end offset (8, -12) is twice the start offset (4, -6) that ButtonBase gave the
        // shadow.
        button.shadowEndPosition = new Vector2(8f, -12f);
        button.EnableInteractionAfterClick = enableAfterClick;
        Kit.Set(button, "shadowRect", shadow);
        Kit.Set(button, "easeType", LeanTweenType.easeOutBounce);
        // The Button is added last, after the component that handles the sprites and shadow.
        Click(go, action);
        return go;
    }

    static GameObject UIToggle(string name, Transform parent, string info, UnityAction action)
    {
        // x is 0 because every toggle sits in a socket, which also gives y 0 in ButtonBase.
        GameObject go = ButtonBase(name, parent, 0f, info, out RectTransform shadow);
        // This replaces the "… normal" sprite ButtonBase set; toggles use the " up", " down" and "
        // middle" sprites instead.
        go.GetComponent<Image>().sprite = Kit.Sprite(name + " up");
        MyUIToggle toggle = go.AddComponent<MyUIToggle>();
        toggle.myButton = go;
        toggle.myButtonImageHolder = go;
        toggle.upSprite = Kit.Sprite(name + " up");
        toggle.downSprite = Kit.Sprite(name + " down");
        toggle.middleSprite = Kit.Sprite(name + " middle");
        toggle.disabledGreySprite = Kit.Sprite(name + " grey");
        toggle.InfoBubble = go.transform.GetChild(0).gameObject;
        toggle.shineStartPosition = 0f;
        toggle.shineEndPosition = 1f;
        toggle.shadowStartPosition = shadow.anchoredPosition;
        toggle.shadowEndPosition = new Vector2(8f, -12f);
        // Toggles and the book-type button use easeOutBack, where UIButton sets easeOutBounce.
        toggle.easeType = LeanTweenType.easeOutBack;
        Kit.Set(toggle, "shadowRect", shadow);
        Click(go, action);
        return go;
    }

    static GameObject BookTypeButton(Transform socket, UnityAction action)
    {
        // The bubble text names the Activity Book, and the sprite set below is workBook, so the
        // button starts showing that book.
        GameObject go = ButtonBase("BookType", socket, 0f, "Activity" + System.Environment.NewLine + "Book", out RectTransform shadow);
        MyUIBookTypeButton button = go.AddComponent<MyUIBookTypeButton>();
        button.courseBook = Kit.Sprite("Coursebook");
        button.workBook = Kit.Sprite("Activity Book");
        button.buttonImage = go.GetComponent<Image>();
        button.buttonImage.sprite = button.workBook;
        // This reuses the UIShiny that ButtonBase already added rather than adding a second one.
        button.uiShiny = go.GetComponent<UIShiny>();
        button.myButton = go;
        button.InfoBubble = go.transform.GetChild(0).gameObject;
        button.shineEndPosition = 1f;
        button.shadowStartPosition = shadow.anchoredPosition;
        button.shadowEndPosition = new Vector2(8f, -12f);
        button.easeType = LeanTweenType.easeOutBack;
        Kit.Set(button, "shadowRect", shadow);
        Click(go, action);
        return go;
    }

    // The whiteboard tools' toggle calls GameMaster.ToggleWhiteboardPanel itself on pointer down.
    static RectTransform WhiteboardToggleButton(GameMaster gm, Transform socket)
    {
        GameObject go = ButtonBase("ToggleWhiteboard", socket, 0f, "Show Tools", out RectTransform shadow);
        MyUIToggleWhiteBoardButton button = go.AddComponent<MyUIToggleWhiteBoardButton>();
        button.master = gm;
        button.myButton = go;
        button.uiShiny = go.GetComponent<UIShiny>();
        button.InfoBubble = go.transform.GetChild(0).gameObject;
        button.shineEndPosition = 1f;
        Kit.Set(button, "shadowRect", shadow);
        Kit.Set(button, "easeType", LeanTweenType.easeOutBack);
        // No Click is added here; the returned rect becomes GameMaster's ToggleWhiteBoardbutton.
        return (RectTransform)go.transform;
    }

    static void Click(GameObject go, UnityAction action)
    {
        Button button = go.AddComponent<Button>();
        // With targetGraphic set to the object's own Image, the image is what receives the click.
        button.targetGraphic = go.GetComponent<Image>();
        // With no transition, the Button does not tint the sprites that the button components
        // swap.
        button.transition = Selectable.Transition.None;
        button.onClick.AddListener(action);
    }

    static TMP_Text Info(GameObject button)
    {
        // This depends on ButtonBase's child order: child 0 is the bubble and its child 0 is the
        // text. Reordering either breaks this lookup.
        return button.transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>();
    }

    // Its parent stands at the bottom edge of the screen; the group's position is its bottom edge.
    static RectTransform Bottom(GameObject go, float y)
    {
        RectTransform rect = (RectTransform)go.transform;
        rect.anchorMin = new Vector2(0.5f, 0f);
        rect.anchorMax = new Vector2(0.5f, 0f);
        rect.pivot = new Vector2(0.5f, 0f);
        // With anchor and pivot both at the bottom centre, y is the distance from the parent's
        // bottom edge to this rect's bottom edge. For example, -100 puts it 100 below.
        rect.anchoredPosition = new Vector2(0f, y);
        return rect;
    }

    static void Hide(CanvasGroup group)
    {
        // All three are cleared so an invisible group neither shows nor catches pointer hits.
        group.alpha = 0f;
        group.blocksRaycasts = false;
        group.interactable = false;
    }

    // ---- the whiteboard panel (its tools: WhiteboardTools) ----

    static void BuildWhiteboardPanel(GameMaster gm, WhiteboardInteraction whiteboard, Transform canvas)
    {
        // Same 1920 x 400 frame at y -540 as Navigation, so the panel lines up with the toolbar.
        GameObject group = Kit.Ui("Whiteboard", canvas, 0f, -540f, 1920f, 400f);
        gm.whiteboardCanvasGroup = group.AddComponent<CanvasGroup>();
        Hide(gm.whiteboardCanvasGroup);
        gm.whiteboardCanvasGroup.interactable = true; // ToggleWhiteboardPanel turns on the raycasts only
        GameObject panel = Kit.Ui("WhiteboardPanel", group.transform, 0f, 0f, 1920f, 100f);
        panel.AddComponent<Image>().sprite = Kit.Sprite("Whiteboard panel");
        // The panel's bottom edge sits 200 below its group's bottom edge, and at 100 tall its top
        // is at -100. GameMaster moves it through whiteBoardPanelRect.
        gm.whiteBoardPanelRect = Bottom(panel, -200f);
        whiteboard.whiteBoardPanelManager = panel.AddComponent<WhiteBoardPanelManager>();
        // The panel object carries both WhiteBoardPanelManager and Drawable2, and
        // WhiteboardInteraction keeps a reference to each.
        whiteboard.myDrawable = panel.AddComponent<Drawable2>();
        // Undo and redo stand side by side at x 600 and 700 on the panel.
        whiteboard.undoButton = Kit.Image("Undo", panel.transform, 600f, 50f, 80f, 80f);
        whiteboard.redoButton = Kit.Image("Redo", panel.transform, 700f, 50f, 80f, 80f);
        // WhiteboardTools.Build also gets the UI canvas, besides the panel, for what it places
        // outside the panel.
        WhiteboardTools.Build(gm, whiteboard, panel, canvas);
    }

    // ---- the audio player: canvas child 0 holds the AudioPlayerController ----

    static void BuildAudioPlayer(GameMaster gm)
    {
        Canvas canvas = Kit.Canvas("AudioPlayer_canvas", 20);
        // The canvas starts disabled; GameMaster keeps it as audioPlayerCanvas.
        canvas.enabled = false;
        gm.audioPlayerCanvas = canvas;
        GameObject player = Kit.Image("AudioPlayer", canvas.transform, 0f, 440f, 600f, 120f).gameObject;
        AudioPlayerController controller = player.AddComponent<AudioPlayerController>();

        Image playStopImage = Kit.Image("PlayStop", player.transform, -240f, 0f, 90f, 90f, "Play");
        // The play/stop button's click goes to the controller, not to the button itself.
        // PlayStopButton only holds the image and its two sprites.
        controller.playStopButton = playStopImage.gameObject.AddComponent<PlayStopButton>();
        controller.playStopButton.buttonImage = playStopImage;
        controller.playStopButton.playSprite = Kit.Sprite("Play");
        controller.playStopButton.stopSprite = Kit.Sprite("Stop");
        Click(playStopImage.gameObject, controller.PlayStopPressed);

        GameObject morphObject = Kit.Ui("Morph", player.transform, -100f, 0f, 200f, 90f);
        AudioPlayerMorph morph = morphObject.AddComponent<AudioPlayerMorph>();
        controller.morph = morph;
        // Previous, pause and next all start hidden. Each still has its own Click to the matching
        // controller method.
        morph.previousButton = Kit.Inactive(Kit.Image("Previous", morphObject.transform, -70f, 0f, 60f, 60f).gameObject);
        Click(morph.previousButton, controller.PreviousPressed);
        morph.pauseButtonImage = Kit.Image("Pause", morphObject.transform, 0f, 0f, 60f, 60f);
        morph.pauseButtonImage.gameObject.SetActive(false);
        morph.pauseSprite = Kit.Sprite("Pause");
        // Pause and resume are two sprites for the same pause image, so one button serves both
        // states.
        morph.resumeSprite = Kit.Sprite("Resume");
        Click(morph.pauseButtonImage.gameObject, controller.PausePressed);
        morph.nextButton = Kit.Inactive(Kit.Image("Next", morphObject.transform, 70f, 0f, 60f, 60f).gameObject);
        Click(morph.nextButton, controller.NextPressed);

        GameObject barObject = Kit.Ui("ProgressBar", player.transform, 150f, 0f, 300f, 40f);
        AudioProgressBar bar = barObject.AddComponent<AudioProgressBar>();
        controller.audioProgressBar = bar;
        bar.gameMaster = gm;
        // The slider is built from the usual parts: Background, Fill Area with Fill, and Handle
        // Slide Area with Handle. fillRect and handleRect are assigned after the Slider is added.
        GameObject sliderObject = Kit.Ui("Slider", barObject.transform, 0f, 0f, 300f, 40f);
        Kit.Image("Background", sliderObject.transform, 0f, 0f, 300f, 20f);
        GameObject fillArea = Kit.Ui("Fill Area", sliderObject.transform, 0f, 0f, 300f, 20f);
        GameObject handleArea = Kit.Ui("Handle Slide Area", sliderObject.transform, 0f, 0f, 300f, 40f);
        bar.slider = sliderObject.AddComponent<Slider>();
        bar.slider.fillRect = Kit.Image("Fill", fillArea.transform, 0f, 0f, 300f, 20f).rectTransform;
        bar.slider.handleRect = Kit.Image("Handle", handleArea.transform, 0f, 0f, 30f, 40f).rectTransform;
        // The blocker is a later sibling of the slider, so it draws over it and, while active,
        // takes pointer hits meant for the slider.
        bar.audioSliderBlocker = Kit.Image("Blocker", barObject.transform, 0f, 0f, 300f, 40f).gameObject;

        GameObject info = Kit.Ui("Info", player.transform, 270f, 0f, 60f, 60f);
        gm.audioPlayerInfoBubble = info.AddComponent<AudioPlayerInfoBubble>();
        GameObject bubble = Kit.Inactive(Kit.Image("InfoBubble", info.transform, 0f, 90f, 300f, 80f).gameObject);
        // Same zero-width start as the toolbar bubbles: inactive, with x scale 0.
        bubble.transform.localScale = new Vector3(0f, 1f, 1f);
        Kit.Text("Text", bubble.transform, "Play the page's audio here");
        gm.audioPlayerInfoBubble.infoBubble = bubble;
        // SettingsAudioTimer gets the bar and the player after every part above exists.
        SettingsAudioTimer.AudioPlayer(bar, player);
    }

    // ---- the classroom timer's canvas (the timer itself comes with its job) ----

    static void BuildTimer(GameMaster gm)
    {
        Canvas canvas = Kit.Canvas("Timer_canvas", 30);
        canvas.enabled = false;
        // The timer canvas starts disabled, and its group takes no raycasts while blocksRaycasts
        // stays false, so it does not catch clicks aimed at what lies beneath.
        canvas.gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;
        // The timer is built from the canvas passed in, before gm.TimerCanvas is assigned.
        SettingsAudioTimer.Timer(gm, canvas);
        gm.TimerCanvas = canvas;
    }

    // ---- the scene transition: child 0 the random animations, child 1 the special ones in the order of
    // SpecialAnimationTransitions (Curtains, BookTypeSwitch); and the loading indicator ----

    static void BuildTransition(GameMaster gm)
    {
        Canvas canvas = Kit.Canvas("Transition_canvas", 100);
        GameObject transition = Kit.Ui("SceneTransition", canvas.transform, 0f, 0f, 1920f, 1080f);
        SceneTransition sceneTransition = transition.AddComponent<SceneTransition>();
        gm.sceneTransition = sceneTransition;

        Transform random = Kit.Ui("RandomAnimations", transition.transform, 0f, 0f, 1920f, 1080f).transform;
        // Seven random animations. Curtains is built here and again in the special list, so the
        // two lists hold separate objects.
        sceneTransition.randomAnimations = new List<GameObject>
        {
            BlackTriangle(random), FadeToBlack(random), Badge(random), Rays(random), Circles(random), Curtains(random), Clouds(random)
        };
        Transform special = Kit.Ui("SpecialAnimations", transition.transform, 0f, 0f, 1920f, 1080f).transform;
        // SceneTransition picks special animations by index, so this order must match
        // SpecialAnimationTransitions.
        sceneTransition.specialAnimations = new List<GameObject> { Curtains(special), BookTypeSwitch(special, gm) };

        GameObject loading = Kit.Ui("LoadingIndicator", canvas.transform, 0f, 0f, 300f, 300f);
        LoadingAnimationIndicator indicator = loading.AddComponent<LoadingAnimationIndicator>();
        // Only the spinner sits under the inactive Indicator. The percentage text is a direct
        // child of LoadingIndicator and starts empty.
        indicator.indicator = Kit.Inactive(Kit.Ui("Indicator", loading.transform, 0f, 0f, 300f, 300f));
        indicator.spinner = Kit.Image("Spinner", indicator.indicator.transform, 0f, 40f, 160f, 160f).gameObject;
        indicator.percentageText = Kit.Text("Percentage", loading.transform, "", 0f, -100f, 200f, 60f);
        gm.loadingAnimationIndicator = indicator;
    }

    static GameObject Animation(string name, Transform parent)
    {
        // Every animation is a full-screen 1920 x 1080 object under its list's parent, and starts
        // inactive.
        return Kit.Inactive(Kit.Ui(name, parent, 0f, 0f, 1920f, 1080f));
    }

    static Image Plane(string name, Transform parent, float x, float y, float w, float h)
    {
        Image image = Kit.Image(name, parent, x, y, w, h);
        // Every plane is plain black; FadeToBlack then clears its alpha.
        image.color = Color.black;
        return image;
    }

    static GameObject BlackTriangle(Transform parent)
    {
        GameObject go = Animation("BlackTriangle", parent);
        BlackTriangleAnimation animation = go.AddComponent<BlackTriangleAnimation>();
        // Two 2400 x 2400 black planes are placed toward opposite corners of the screen.
        animation.plane1 = Plane("Triangle1", go.transform, -1845f, -1412f, 2400f, 2400f).gameObject;
        animation.plane2 = Plane("Triangle2", go.transform, 1850f, 1430f, 2400f, 2400f).gameObject;
        return go;
    }

    static GameObject FadeToBlack(Transform parent)
    {
        GameObject go = Animation("FadeToBlack", parent);
        FadeToBlackAnimation animation = go.AddComponent<FadeToBlackAnimation>();
        Image plane = Plane("Plane", go.transform, 0f, 0f, 1920f, 1080f);
        // Black with alpha 0, so the plane starts fully transparent.
        plane.color = new Color(0f, 0f, 0f, 0f);
        animation.plane = plane.rectTransform;
        return go;
    }

    static GameObject Badge(Transform parent)
    {
        GameObject go = Animation("Badge", parent);
        BadgeAnimation animation = go.AddComponent<BadgeAnimation>();
        animation.LeftPanel = Plane("LeftPanel", go.transform, 0f, 0f, 1920f, 1080f);
        animation.RightPanel = Plane("RightPanel", go.transform, 0f, 0f, 1920f, 1080f);
        animation.badgeImage = Kit.Image("Badge", go.transform, 0f, 0f, 500f, 500f, "Badge back plate 0");
        animation.badge = animation.badgeImage.gameObject;
        // The badge starts at scale zero, and its first sprite is "Badge back plate 0".
        animation.badge.transform.localScale = Vector3.zero;
        animation.BackPlateFrames = Kit.Sprites("Badge back plate", 4);
        animation.AlfieFrames = Kit.Sprites("Badge Alfie", 4);
        animation.LucyFrames = Kit.Sprites("Badge Lucy", 4);
        // Characters = 2 matches the two character frame sets and the two frame colours, with four
        // frames per set from Kit.Sprites.
        animation.Characters = 2;
        animation.frameColours = new Color[] { new Color(0.2f, 0.5f, 0.9f), new Color(0.9f, 0.4f, 0.6f) };
        return go;
    }

    static GameObject Rays(Transform parent)
    {
        GameObject go = Animation("Rays", parent);
        go.AddComponent<RaysAnimation>();
        // One inactive 10 x 10 Beam holding a single 1200 x 40 Ray. RaysAnimation gets no
        // references here.
        GameObject beam = Kit.Inactive(Kit.Ui("Beam", go.transform, 0f, 0f, 10f, 10f));
        Kit.Image("Ray", beam.transform, 0f, 0f, 1200f, 40f);
        return go;
    }

    static GameObject Circles(Transform parent)
    {
        GameObject go = Animation("Circles", parent);
        CirclesAnimation animation = go.AddComponent<CirclesAnimation>();
        animation.tweeentype = LeanTweenType.easeInCubic;
        animation.c1 = Plane("Circle1", go.transform, 0f, 0f, 300f, 300f).gameObject;
        // Circle1 is black and starts at 0.01 scale and Circle2 at 0.2. Circle3 and Circle4 keep
        // full scale.
        animation.c1.transform.localScale = Vector3.one * 0.01f;
        animation.c2 = Kit.Image("Circle2", go.transform, 0f, 0f, 300f, 300f).gameObject;
        animation.c2.transform.localScale = Vector3.one * 0.2f;
        animation.c3 = Kit.Image("Circle3", go.transform, 0f, 0f, 400f, 400f).gameObject;
        animation.c4 = Kit.Image("Circle4", go.transform, 0f, 0f, 500f, 500f).gameObject;
        return go;
    }

    static GameObject Curtains(Transform parent)
    {
        GameObject go = Animation("Curtains", parent);
        CurtainsAnimation animation = go.AddComponent<CurtainsAnimation>();
        animation.tweeentype = LeanTweenType.easeOutCubic;
        animation.tweeentype2 = LeanTweenType.easeInCubic;
        // Each curtain is 1100 wide and centred at x ±2000, spanning 1450 to 2550 from the centre,
        // which lies wholly past the screen's ±960 edge.
        animation.plane1 = Kit.Image("LeftCurtain", go.transform, -2000f, 93f, 1100f, 1300f).gameObject;
        animation.plane2 = Kit.Image("RightCurtain", go.transform, 2000f, 93f, 1100f, 1300f).gameObject;
        return go;
    }

    static GameObject Clouds(Transform parent)
    {
        GameObject go = Animation("Clouds", parent);
        CloudsAnimation animation = go.AddComponent<CloudsAnimation>();
        animation.myAnimator = go.AddComponent<Animator>();
        Kit.Image("Clouds", go.transform, 0f, 0f, 1920f, 1080f);
        return go;
    }

    static GameObject BookTypeSwitch(Transform parent, GameMaster gm)
    {
        GameObject go = Animation("BookTypeSwitch", parent);
        BookTypeSwitchAnimation animation = go.AddComponent<BookTypeSwitchAnimation>();
        animation.gameMaster = gm;
        animation.planes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Plane i goes left for even i and right for odd i, and on top for i < 2. This gives
            // (-480, 270), (480, 270), (-480, -270) and (480, -270), the four screen quarters.
            animation.planes[i] = Kit.Image("Plane" + i, go.transform, i % 2 == 0 ? -480f : 480f, i < 2 ? 270f : -270f, 960f, 540f).gameObject;
            // Even planes turn 90 degrees and odd planes -90.
            animation.planes[i].transform.localEulerAngles = new Vector3(0f, 0f, i % 2 == 0 ? 90f : -90f);
        }
        GameObject book = new GameObject("BookCover");
        book.transform.SetParent(go.transform, false);
        animation.bookCoverRenderer = book.AddComponent<MeshRenderer>();
        // Both covers are Standard-shader materials told apart only by their names here.
        animation.coursebookMaterial = new Material(Shader.Find("Standard"));
        animation.coursebookMaterial.name = "Coursebook cover";
        animation.workbookMaterial = new Material(Shader.Find("Standard"));
        animation.workbookMaterial.name = "Activity Book cover";
        return go;
    }

    // ---- the cursor (CursorControllerStatic reaches it): child 0 holds the cursor (0) and the paint brush (1) ----

    static CursorControllerUI BuildCursor()
    {
        Canvas canvas = Kit.Canvas("Cursor_canvas", 200);
        GameObject go = canvas.gameObject;
        CursorControllerUI cursor = go.AddComponent<CursorControllerUI>();
        GameObject target = Kit.Ui("Target", go.transform, 0f, 0f, 10f, 10f);
        RectTransform targetRect = (RectTransform)target.transform;
        // With both anchors at the canvas's bottom-left corner, the target's anchoredPosition
        // counts from that corner, as screen positions do.
        targetRect.anchorMin = Vector2.zero;
        targetRect.anchorMax = Vector2.zero;
        cursor.targetRect = targetRect;
        GameObject cool = Kit.Ui("Cursor", target.transform, 0f, 0f, 40f, 40f);
        cursor.cursorRect = (RectTransform)cool.transform;
        GameObject holder = Kit.Ui("CursorHolder", cool.transform, 0f, 0f, 40f, 40f);
        cursor.cursorImage = Kit.Image("CursorImage", holder.transform, 0f, 0f, 40f, 40f, "Cursor airplanes");
        cursor.cursorImage.raycastTarget = false;
        Kit.Inactive(Kit.Ui("Particles", cursor.cursorImage.transform, 0f, 0f, 40f, 40f));
        // The brush starts inactive, so the cursor image is what shows at first.
        GameObject brush = Kit.Inactive(Kit.Ui("Brush", target.transform, 0f, 0f, 80f, 80f));
        cursor.brushRect = (RectTransform)brush.transform;
        cursor.brushTipImage = Kit.Image("BrushTip", brush.transform, 0f, -30f, 20f, 20f);
        cursor.hairImage = Kit.Image("Hair", brush.transform, 0f, 0f, 60f, 60f, "Brush normal");
        cursor.faceImage = Kit.Image("Face", brush.transform, 0f, 10f, 40f, 40f, "Brush face idle");
        // GetComponentsInChildren(true) also returns components on inactive objects. Without true,
        // nothing under the inactive brush would be found and its images would keep taking
        // raycasts.
        foreach (Image image in brush.GetComponentsInChildren<Image>(true))
        {
            image.raycastTarget = false;
        }
        Kit.Ui("Trail", go.transform, 0f, 0f, 10f, 10f);
        // The cursor blobs come from CircleAndColourPages before the cursor sprites are assigned.
        CircleAndColourPages.CursorBlobs(cursor);
        // The starting cursor sprite "Cursor airplanes" is the same one given to the cursor image
        // above.
        cursor.selectedCursor = Kit.Sprite("Cursor airplanes");
        cursor.handCursor = Kit.Sprite("Cursor hand");
        cursor.handDragCursor = Kit.Sprite("Cursor drag hand");
        cursor.pen = Kit.Sprite("Cursor pen");
        cursor.marker = Kit.Sprite("Cursor marker");
        cursor.text = Kit.Sprite("Cursor text");
        cursor.eraser = Kit.Sprite("Cursor eraser");
        cursor.magnifier = Kit.Sprite("Cursor magnifier");
        cursor.peek = Kit.Sprite("Cursor peek");
        cursor.hide = Kit.Sprite("Cursor hide");
        cursor.earth = Kit.Sprite("Cursor earth");
        cursor.normalBrush = Kit.Sprite("Brush normal");
        cursor.squishedBrush = Kit.Sprite("Brush squished");
        cursor.brushFaceIdle = Kit.Sprite("Brush face idle");
        cursor.brushFaceSqueezed = Kit.Sprite("Brush face squeezed");
        return cursor;
    }
}

// Stands where the start of the program opened the main menu (build index 2) beside the UI scene: BookNavigation
// takes it as the loaded page until GameMaster loads another.
public class MainMenuAtStart : MonoBehaviour
{
    public void Start()
    {
        // Clearing the path first means no module path stays recorded from before the menu loads.
        BookNavigation.LoadedModulePath = null;
        // Additive loading keeps this UI scene loaded beside build index 2.
        SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive);
    }
}
