using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

// The main menu's video cinema that the drone flies to (built into the main menu by MainMenuScene.VideoBoards),
// and a plain page with two pictures that open in the pop-up window and the credits panel.
public static class VideoAndPopUps
{
    public const string PopUps = "Assets/Scenes/Prejunior/Pop-ups.unity";

    // The cinema's videos: a title, its placeholder clip of (seconds) length and its separate sound track.
    public static readonly string[] Titles = { "Hello song", "Colours", "Numbers", "Animals", "The alphabet", "Goodbye song" };
    /// <summary>
    /// Read by the index of Titles in the loop below, so Titles, Seconds and Speeds must keep the
    /// same length; a shorter array throws there.
    /// </summary>
    static readonly float[] Seconds = { 8f, 6f, 10f, 7f, 9f, 5f };
    /// <summary>
    /// One flag per video, handed to the selector as showVideoSpeedControls.
    /// </summary>
    static readonly bool[] Speeds = { true, false, true, false, true, false };
    public static readonly float[] SpeedValues = { 0.5f, 0.75f, 1f, 1.5f, 2f };

    public static void Register()
    {
        StandIn.RegisterScene(PopUps, BuildPopUps);
    }

    // The UI group the drone's flight slides in (child 0 the control panel, 1 the title, 2 the pages of video labels,
    // 3 the extra controls; MainMenuManager moves these four), holding the VideoManager and the VideoSelector; and the
    // board in the world whose wheel turns the pages of labels. Its positions count from the screen's bottom left, as
    // the VideoManager's do.
    public static void Cinema(Transform area, MainMenuManager manager)
    {
        // Inactive, so its components wake only when the group is switched on, after all the
        // wiring below.
        GameObject boards = Kit.Inactive(Low(Kit.Ui("VideoBoards", area, -960f, -540f, 1920f, 1080f)));
        // Setting a tag that is not in the project's tag list throws.
        boards.tag = "VideoManager";
        VideoManager video = boards.AddComponent<VideoManager>();
        VideoSelector selector = boards.AddComponent<VideoSelector>();
        manager.videoManager = video;
        video.MainScreenCinema = true;
        selector.videoManager = video;

        // The four children MainMenuManager moves are made first and in this order (panel, title,
        // labels, controls), so they are children 0 to 3. Anything created before them would shift
        // those indices. All four start at x 1920, the screen's right edge.
        Image panel = Kit.Image("Board", boards.transform, 1920f, 9f, 1425.78f, 250f);
        Low(panel.gameObject);
        video.videoPlayerPanel = panel.gameObject;
        selector.videoPlayerPanel = panel;
        // The plain sprite is kept beside the shadowed one, so the selector can swap between them.
        selector.panel = panel.sprite;
        selector.panelWithShadow = Kit.Sprite("Board with shadow");
        selector.titleText = Kit.Text("Title", boards.transform, "", 1920f, 1000f, 400f, 80f);
        Low(selector.titleText.gameObject);
        manager.videoLabels = (RectTransform)Low(Kit.Ui("VideoLabels", boards.transform, 1920f, 800f, 400f, 80f)).transform;
        Transform controls = Low(Kit.Ui("Controls", boards.transform, 1920f, 100f, 200f, 80f)).transform;

        Image black = Kit.Image("FullBlackBackground", boards.transform, 0f, 0f, 1920f, 1080f);
        Low(black.gameObject);
        black.color = Color.black;
        black.raycastTarget = false;
        video.fullBlackBackground = black;
        // Depth 0 means no depth buffer; a flat video target needs none.
        RenderTexture texture = new RenderTexture(1920, 1080, 0);
        texture.name = "VideoTexture";
        // 1425.78 by 801.98 is 16:9, as the 1920 by 1080 texture is, so the picture keeps its
        // shape. BlueScreen repeats this rectangle.
        RawImage screen = Low(Kit.Ui("VideoScreen", boards.transform, 415.1172f, 268f, 1425.78f, 801.98f)).AddComponent<RawImage>();
        screen.texture = texture;
        VideoPlayer player = screen.gameObject.AddComponent<VideoPlayer>();
        player.playOnAwake = false;
        player.targetTexture = texture;
        AudioSource sound = screen.gameObject.AddComponent<AudioSource>();
        sound.playOnAwake = false;
        screen.gameObject.AddComponent<Button>().onClick.AddListener(video.ScreenClicked);
        video.videoPlayer = player;
        video.audioSource = sound; // as the inspector holds it: the selector stops the video as the boards wake
        selector.videoPlayer = player;
        video.videoScreen = screen.rectTransform;
        GameObject frame = Low(Kit.Ui("ScreenFrame", boards.transform, 0f, 0f, 1920f, 1080f));
        video.blueScreen = (RectTransform)Low(Kit.Image("BlueScreen", frame.transform, 415.1172f, 268f, 1425.78f, 801.98f).gameObject).transform;
        Image display = Kit.Image("PlayPauseDisplay", boards.transform, 1128f, 669f, 200f, 200f);
        display.raycastTarget = false;
        video.playPauseDisplayImage = display;
        video.playDisplaySprite = Kit.Sprite("Play display");
        video.pauseDisplaySprite = Kit.Sprite("Pause display");

        // the control panel: the seek slider (its background takes a press anywhere on it), play/pause, stop, maximise,
        // the time played, the speeds and the volume
        Slider slider = Kit.Ui("Slider", panel.transform, 72f, 213.6f, 1088.7f, 60f).AddComponent<Slider>();
        ((RectTransform)slider.transform).pivot = new Vector2(0f, 0.5f);
        // 544.35 is half the 1088.7 slider width; the slider is pivoted at its left end.
        VideoSliderClicked background = Kit.Image("Background", slider.transform, 544.35f, 0f, 1088.7f, 20f).gameObject.AddComponent<VideoSliderClicked>();
        background.videoManager = video;
        background.sliderRect = (RectTransform)slider.transform;
        background.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
        background.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
        Image handle = Kit.Image("Handle", slider.transform, 0f, 0f, 30f, 30f);
        Kit.Image("Dot", handle.transform, 0f, 0f, 10f, 10f).raycastTarget = false;
        slider.targetGraphic = handle;
        slider.handleRect = handle.rectTransform;
        // Unity sends a pointer event to every handler on the object, so the Slider and this
        // trigger both get the press, the drag and the release.
        EventTrigger trigger = slider.gameObject.AddComponent<EventTrigger>();
        On(trigger, EventTriggerType.PointerDown, video.PointerDownOnSlider);
        On(trigger, EventTriggerType.Drag, video.SliderDragged);
        On(trigger, EventTriggerType.PointerUp, video.PointerUpOnSlider);
        video.slider = slider;
        // It is made after the slider, so it is drawn over it. Its clear colour hides it, but as a
        // raycast target it still takes presses. Centred at 616 and 1100 wide, it spans 66 to
        // 1166, covering the slider's 72 to 1160.7.
        video.SliderBlocker = Kit.Image("SliderBlocker", panel.transform, 616f, 213.6f, 1100f, 60f).gameObject;
        video.SliderBlocker.GetComponent<Image>().color = Color.clear;

        PlayPauseSendVideoMessage playPause = Pressable("PlayPause", panel.transform, 100f, 120f, "Play").AddComponent<PlayPauseSendVideoMessage>();
        playPause.button = playPause.gameObject;
        playPause.shadow = playPause.transform.GetChild(0).gameObject;
        playPause.buttonImage = playPause.GetComponent<Image>();
        playPause.playButton = Kit.Sprite("Play");
        playPause.pauseButton = Kit.Sprite("Pause");
        playPause.videoManager = video;
        video.playPauseButtonNormal = playPause;
        Message("Stop", panel.transform, 180f, 120f, VideoMessages.STOP);
        video.maximizeImage = Message("Maximize", panel.transform, 1300f, 120f, VideoMessages.MAXIMIZE).GetComponent<Image>();
        video.displayMinutes = Kit.Text("Minutes", panel.transform, "0", 1200f, 213.6f, 40f, 60f);
        video.displaySeconds = Kit.Text("Seconds", panel.transform, "00", 1250f, 213.6f, 60f, 60f);

        GameObject speeds = Kit.Ui("Speeds", panel.transform, 600f, 120f, 500f, 60f);
        ManagerForSpeedButtons speedButtons = speeds.AddComponent<ManagerForSpeedButtons>();
        speedButtons.videoManager = video;
        speedButtons.speedValues = SpeedValues;
        speedButtons.brownColor = new Color(0.5f, 0.3f, 0.1f, 1f);
        speedButtons.cyanColor = Color.cyan;
        for (int i = 0; i < SpeedValues.Length; i++)
        {
            // x runs from -200 to 200 in steps of 100, centring the five 80-wide buttons in the
            // 500-wide group.
            Image speed = Kit.Image("x" + SpeedValues[i], speeds.transform, -200f + 100f * i, 0f, 80f, 50f, "Speed");
            // Index 2 holds 1f, the normal speed, so that button starts cyan. Reordering
            // SpeedValues would move the highlight off normal speed.
            speed.color = i == 2 ? speedButtons.cyanColor : speedButtons.brownColor;
            speed.gameObject.AddComponent<VideoSpeedButton>();
        }
        selector.speedControls = speeds;
        selector.volumeControls = (RectTransform)Kit.Ui("Volume", panel.transform, 412.9f, -91f, 200f, 40f).transform;
        TextMeshProUGUI speedText = Kit.Text("Speed", boards.transform, "", 1128f, 1000f, 400f, 60f);
        // Alpha zero keeps the speed text invisible until its alpha is raised.
        speedText.color = new Color(1f, 1f, 1f, 0f);
        video.displaySpeed = speedText;

        // the maximised screen's own bar: play/pause and minimise (the slider moves in while it is up)
        GameObject full = Kit.Inactive(Low(Kit.Ui("FullScreenControls", boards.transform, 0f, 0f, 1920f, 120f)));
        video.fullScreenContolPanel = (RectTransform)full.transform;
        Image simpleImage = Kit.Image("PlayPause", full.transform, 40f, 25f, 50f, 50f, "Play");
        PlayPauseSendVideoMessageSimple simple = simpleImage.gameObject.AddComponent<PlayPauseSendVideoMessageSimple>();
        simple.buttonImage = simpleImage;
        simple.playButton = Kit.Sprite("Play");
        simple.pauseButton = Kit.Sprite("Pause");
        simple.videoManager = video;
        video.playPauseButtonMaximized = simple;
        // 1880 is 40 from the bar's 1920 end, mirroring play/pause at 40.
        Message("Minimize", full.transform, 1880f, 25f, VideoMessages.MINIMIZE);

        // the extra controls: a play/pause of textures
        RawImage raw = Kit.Ui("PlayPause", controls, 100f, 0f, 60f, 60f).AddComponent<RawImage>();
        PlayPauseButton rawButton = raw.gameObject.AddComponent<PlayPauseButton>();
        rawButton.videoManager = video;
        rawButton.play = Texture("Play");
        rawButton.pause = Texture("Pause");
        // It starts on the play texture, as the player does not play on wake.
        raw.texture = rawButton.play;

        // a page of labels per turn of the board's wheel (RotateVideoBoard turns through six), one video each; the
        // label's hit area finds the selector four parents up
        selector.videoReferences = new AssetReference[Titles.Length];
        selector.audioReferences = new AssetReference[Titles.Length];
        selector.showVideoSpeedControls = Speeds;
        for (int i = 0; i < Titles.Length; i++)
        {
            // The keys registered here must match the AssetReference keys set below character for
            // character.
            StandIn.RegisterAddressable("Videos/" + Titles[i], new VideoClip(Titles[i], Seconds[i], 30));
            AudioClip track = Kit.Clip(Titles[i] + " sound", Seconds[i]);
            StandIn.RegisterAddressable("Videos/" + Titles[i] + " sound", track);
            selector.videoTitles.Add(Titles[i]);
            selector.videoReferences[i] = new AssetReference("Videos/" + Titles[i]);
            selector.audioReferences[i] = new AssetReference("Videos/" + Titles[i] + " sound");
            GameObject page = Kit.Ui("Page " + i, manager.videoLabels, 200f, 0f, 400f, 80f);
            // Only the first page is active, matching the board's first sprite.
            page.SetActive(i == 0);
            TextMeshProUGUI label = Kit.Text("Label", page.transform, Titles[i], 0f, 0f, 400f, 80f);
            // The field is named by string, so a rename of videoIndex must be made here too. The
            // four parents up to the selector are Label, Page i, VideoLabels and VideoBoards.
            Kit.Set(Kit.Image("Hit", label.transform, 0f, 0f, 400f, 80f).gameObject.AddComponent<ClickableVideoLabel>(), "videoIndex", i);
        }

        AudioMixer mixer = new AudioMixer();
        mixer.name = "Video mixer";
        video.audioMixer = mixer;
        video.masterGroup = new AudioMixerGroup();
        video.masterGroup.name = "Pitch shifter";
        video.masterGroup.audioMixer = mixer;

        // the board in the world where the drone has gone (the video area comes to the screen's middle)
        Transform videoArea = manager.Level1.transform.GetChild(1);
        GameObject board = new GameObject("VideoBoard");
        board.transform.SetParent(videoArea, false);
        board.transform.localPosition = new Vector3(0f, 2.5f, 0f);
        board.AddComponent<BoxCollider2D>().size = new Vector2(6f, 2f);
        RotateVideoBoard rotate = board.AddComponent<RotateVideoBoard>();
        // One sprite per title, as there is one page of labels per title.
        rotate.boardSprites = Kit.Sprites("Video board", Titles.Length);
        board.AddComponent<SpriteRenderer>().sprite = rotate.boardSprites[0];
        rotate.videoLabels = manager.videoLabels;
        rotate.videoTitles.AddRange(Titles);
    }

    // pivoted at its bottom left corner, as the video screen's positions count
    static GameObject Low(GameObject go)
    {
        ((RectTransform)go.transform).pivot = Vector2.zero;
        return go;
    }

    static void On(EventTrigger trigger, EventTriggerType type, UnityAction action)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = type;
        // The event data is dropped, because the actions take no arguments.
        entry.callback.AddListener(data => action());
        trigger.triggers.Add(entry);
    }

    // a pressable button image with its shadow (child 0) that punches as it is pressed
    static GameObject Pressable(string name, Transform parent, float x, float y, string sprite)
    {
        GameObject go = Kit.Image(name, parent, x, y, 60f, 60f, sprite).gameObject;
        // This is child 0, which the callers read as the shadow. It sits 4 below the button and is
        // no raycast target, so presses land on the button.
        Kit.Image("Shadow", go.transform, 0f, -4f, 60f, 60f).raycastTarget = false;
        return go;
    }

    static GameObject Message(string name, Transform parent, float x, float y, VideoMessages message)
    {
        // The sprite takes the button's own name.
        GameObject go = Pressable(name, parent, x, y, name);
        SendMessageToMainVideoPlayer sender = go.AddComponent<SendMessageToMainVideoPlayer>();
        sender.videoMessage = message;
        sender.button = go;
        sender.shadow = go.transform.GetChild(0).gameObject;
        return go;
    }

    static Texture2D Texture(string name)
    {
        Texture2D texture = new Texture2D(4, 4);
        texture.name = name;
        return texture;
    }

    // ---- the pop-up pictures and the credits ----

    // Two pictures that open in the pop-up window (the second at a fixed offset) and the credits that slide in from
    // the right.
    static void BuildPopUps()
    {
        Page page = Page.Begin("Pictures and credits", false, false);
        page.module.AddComponent<ContentLogic>();
        GameObject popUp = Kit.Inactive(Kit.Ui("PopUp", page.area, 0f, 0f, 1920f, 1080f));
        CanvasPopUp canvasPopUp = popUp.AddComponent<CanvasPopUp>();
        Image picture = Kit.Image("Image", popUp.transform, 0f, 0f, 100f, 100f);
        picture.raycastTarget = false;
        // Made after the picture, so it is drawn over it; the close button rides on the frame.
        GameObject frame = Kit.Image("Frame", popUp.transform, 0f, 0f, 100f, 100f).gameObject;
        Kit.Button("Close", frame.transform, 0f, 0f, 28f, 28f, canvasPopUp.ShutDownPanel);
        string[] names = { "Park", "Beach" };
        Vector2[] sizes = { new Vector2(300f, 200f), new Vector2(200f, 300f) };
        for (int i = 0; i < names.Length; i++)
        {
            // x is -300 for the first picture and 300 for the second.
            Image button = Kit.Image("Picture " + (i + 1), page.area, -300f + 600f * i, 0f, 80f, 80f, "Picture button");
            button.color = new Color(0f, 0.4f, 0.8f, 1f);
            PopUpImage image = button.gameObject.AddComponent<PopUpImage>();
            image.PopUpImageController = popUp;
            image.popUpImage = picture;
            image.externalFrame = frame;
            image.GameCanvas = page.gameCanvas.transform;
            image.myEaseType = LeanTweenType.easeOutBack;
            image.fixedImagePosition = i == 0 ? Vector3.zero : new Vector3(-200f, 150f, 0f);
            // The texture has the size of the rect given to Sprite.Create, which must lie inside
            // the texture: Park is 300 by 200 (wide), Beach is 200 by 300 (tall).
            Texture2D texture = new Texture2D((int)sizes[i].x, (int)sizes[i].y);
            texture.name = names[i];
            image.myImage = UnityEngine.Sprite.Create(texture, new Rect(Vector2.zero, sizes[i]), new Vector2(0.5f, 0.5f));
            image.myImage.name = names[i];
        }
        // The pop-up was made before the picture buttons. Moving it last draws it above them and
        // lets it take presses first.
        popUp.transform.SetAsLastSibling();

        // the credits count from the screen's right edge: the black screen waits beyond it
        GameObject holder = Kit.Ui("Credits", page.area, 960f, 0f, 1920f, 1080f);
        ((RectTransform)holder.transform).pivot = new Vector2(1f, 0.5f);
        CreditsController credits = holder.AddComponent<CreditsController>();
        credits.easetype = LeanTweenType.easeOutCubic;
        // It starts Closed, matching the black screen waiting off-screen.
        credits.thisWindow = WindowState.Closed;
        RectTransform blackScreen = (RectTransform)Kit.Image("BlackScreen", holder.transform, 0f, 0f, 1000f, 1080f).transform;
        // With its left-edge pivot at the holder's right-edge pivot, the black screen starts
        // wholly beyond the right edge.
        blackScreen.pivot = new Vector2(0f, 0.5f);
        credits.BlackScreen = blackScreen;
        Kit.Button("CreditsButton", holder.transform, -100f, -480f, 160f, 60f, credits.CreditButtonPressed);
        credits.CreditsText = Kit.Text("CreditsText", blackScreen, "Pictures: A. Painter\nVideos: B. Filmer\nMusic: C. Singer", 500f, 0f, 800f, 600f).rectTransform;
    }
}
