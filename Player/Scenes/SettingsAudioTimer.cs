using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The settings panel, the audio player's bar and handle, the classroom timer (all three in the UI scene,
// called from UIScene), and the pages they serve: a page with the audio player (SAMasterPrejunior, dancing
// speakers, the octopus-and-oranges glows) and a page with speakers and Play All (SAMaster, arrow, one-shot word);
// A sing-along game with its music button (MusicController).
public static class SettingsAudioTimer
{
    /// <summary>
    /// These paths are the registry keys. Each must equal the path its scene is opened with.
    /// </summary>
    public const string SpeakersPath = "Assets/Scenes/Prejunior/Tasks/Speakers.unity";
    public const string PlayAllPath = "Assets/Scenes/Prejunior/Tasks/PlayAll.unity";
    public const string SingAlongPath = "Assets/Scenes/Prejunior/Games/Sing Along.unity";

    public static void Register()
    {
        StandIn.RegisterScene(SpeakersPath, Speakers);
        StandIn.RegisterScene(PlayAllPath, PlayAll);
        StandIn.RegisterScene(SingAlongPath, SingAlong);
    }

    // ---- the gear on the UI canvas opens Settings_canvas (child 0 the block, child 1 the panel) ----

    public static void Settings(SettingsManager settings, Transform uiCanvas)
    {
        Canvas canvas = Kit.Canvas("Settings_canvas", 40);
        // Disabled, so nothing on this canvas shows or takes clicks until it is enabled.
        canvas.enabled = false;
        // Created first so it is child 0. It is full-screen and transparent.
        Image block = Kit.Image("Block", canvas.transform, 0f, 0f, 1920f, 1080f);
        block.color = new Color(0f, 0f, 0f, 0f);
        settings.BlockPanel = block.rectTransform;
        // Centred at x 1790 with width 800, its left edge is at 1390, past the right edge (960) of
        // the 1920-wide block.
        Transform panel = Kit.Image("SettingsPanel", canvas.transform, 1790f, 0f, 800f, 900f).transform;
        settings.SettingsPanel = panel.gameObject;
        // The gear goes on the UI canvas, not this one, so it stays reachable while this canvas is
        // disabled.
        Kit.Button("SettingsButton", uiCanvas, 900f, 480f, 80f, 80f, settings.TurnOnSettings);

        GameObject modes = Kit.Ui("DragAndDrop", panel, 0f, 320f, 600f, 80f);
        MultipleButtonController tapTap = modes.AddComponent<MultipleButtonController>();
        tapTap.buttons = new Image[2];
        string[] names = { "Tap-tap", "Drag" };
        for (int i = 0; i < 2; i++)
        {
            tapTap.buttons[i] = Kit.Image(names[i], modes.transform, -150f + 300f * i, 0f, 260f, 80f);
            tapTap.buttons[i].gameObject.AddComponent<MultipleButtonRequest>();
            Kit.Text("Text", tapTap.buttons[i].transform, names[i], 0f, 0f, 240f, 70f);
        }
        // Only button 0, Tap-tap, gets the highlight; Drag keeps the plain image colour.
        tapTap.buttons[0].color = new Color(0.56f, 1f, 0.33f, 1f);
        settings.tapTapUIController = tapTap;

        TMP_Text label = Kit.Text("Minimise toolbar", panel, "Minimise the whiteboard toolbar", -60f, 220f, 600f, 70f);
        RawImage toggleImage = Kit.Ui("Toggle", label.transform, 360f, 0f, 100f, 60f).AddComponent<RawImage>();
        ToggleOnOff toggle = toggleImage.gameObject.AddComponent<ToggleOnOff>();
        toggle.ToggleOn = Texture("Toggle on");
        toggle.ToggleOff = Texture("Toggle off");
        toggle.whiteboardToolBarMinimizedSetting = IWBSettings.WhiteboardMenuMinimized;
        toggle.SetUp(1);
        settings.WhiteboardToolbarToggleOnOff = toggle;

        // The arguments after the setting are minimum, maximum and starting value. The rows are
        // 110 apart, from y 110 down to -220.
        settings.scrollSpeedController = SettingSlider("Scroll speed", panel, 110f, IWBSettings.ScrollSpeed, 1f, 100f, 20f);
        settings.volumeController = SettingSlider("Volume", panel, 0f, IWBSettings.Volume, 0f, 100f, 100f);
        settings.pitchController = SettingSlider("Pitch", panel, -110f, IWBSettings.Pitch, 10f, 200f, 100f);
        settings.cursorSizeController = SettingSlider("Cursor size", panel, -220f, IWBSettings.CursorSize, 20f, 100f, 40f);

        Kit.Text("Text", Kit.Button("RestoreDefaults", panel, -180f, -360f, 300f, 80f, settings.RestoreDefaultValues).transform, "Restore defaults", 0f, 0f, 280f, 70f);
        Kit.Text("Text", Kit.Button("Close", panel, 180f, -360f, 300f, 80f, settings.TurnOffSettings).transform, "Close", 0f, 0f, 280f, 70f);
    }

    static Texture2D Texture(string name)
    {
        Texture2D texture = new Texture2D(4, 4);
        texture.name = name;
        return texture;
    }

    // The label holds the SliderController: child 0 the slider (its value change wired to ValueChanged), child 1 the
    // value box with its text.
    static SliderController SettingSlider(string name, Transform panel, float y, IWBSettings setting, float min, float max, float value)
    {
        TMP_Text label = Kit.Text(name, panel, name, -250f, y, 250f, 70f);
        SliderController controller = label.gameObject.AddComponent<SliderController>();
        controller.ScrollSpeedSetting = setting;
        Slider slider = NewSlider(label.transform, 300f, 400f);
        slider.minValue = min;
        slider.maxValue = max;
        slider.wholeNumbers = true;
        // Set before the listener is added, so the starting value does not call ValueChanged.
        slider.value = value;
        // v is ignored; ValueChanged is handed the slider itself.
        slider.onValueChanged.AddListener(v => controller.ValueChanged(slider));
        // The box is written once with the starting value, so 20f prints "20".
        Kit.Text("Text", Kit.Image("Value", label.transform, 570f, 0f, 100f, 60f).transform, value.ToString(), 0f, 0f, 90f, 50f);
        return controller;
    }

    // A slider as Unity makes it: child 0 the background, 1 the fill area, 2 the handle slide area; its pivot on its
    // left edge (the stand-in places children from their parent's pivot, so they stand at its middle).
    static Slider NewSlider(Transform parent, float x, float width)
    {
        // Placed at x - width/2 and then given a left pivot, so the left edge lands there and the
        // middle at x. For x 300 and width 400, the slider spans 100 to 500.
        GameObject go = Kit.Ui("Slider", parent, x - width / 2f, 0f, width, 40f);
        ((RectTransform)go.transform).pivot = new Vector2(0f, 0.5f);
        // width/2 from a left pivot is the slider's middle.
        Kit.Image("Background", go.transform, width / 2f, 0f, width, 20f);
        GameObject fillArea = Kit.Ui("Fill Area", go.transform, width / 2f, 0f, width, 20f);
        GameObject handleArea = Kit.Ui("Handle Slide Area", go.transform, width / 2f, 0f, width, 40f);
        Slider slider = go.AddComponent<Slider>();
        slider.fillRect = Kit.Image("Fill", fillArea.transform, 0f, 0f, width, 20f).rectTransform;
        slider.handleRect = Kit.Image("Handle", handleArea.transform, 0f, 0f, 30f, 40f).rectTransform;
        return slider;
    }

    // ---- the audio player's bar starts off; its pointer events seek; the grip's handle drags the player ----

    public static void AudioPlayer(AudioProgressBar bar, GameObject player)
    {
        RectTransform sliderRect = (RectTransform)bar.slider.transform;
        sliderRect.pivot = new Vector2(0f, 0.5f);
        // A left pivot moved back by half the width keeps the bar centred on 0: a bar 600 wide
        // gets -300.
        sliderRect.anchoredPosition = new Vector2(-sliderRect.sizeDelta.x / 2f, 0f);
        // Assumes the first three children are background, fill area and handle area, as NewSlider
        // makes them. Each is set back to the bar's middle.
        for (int i = 0; i < 3; i++)
        {
            ((RectTransform)sliderRect.GetChild(i)).anchoredPosition = new Vector2(sliderRect.sizeDelta.x / 2f, 0f);
        }
        GameObject background = sliderRect.GetChild(0).gameObject;
        background.GetComponent<Image>().raycastTarget = false;
        sliderRect.GetChild(1).gameObject.SetActive(false);
        sliderRect.GetChild(2).gameObject.SetActive(false);
        // Not interactable, so the Slider does not move its own value. Seeking goes through the
        // triggers below.
        bar.slider.interactable = false;
        On(bar.slider.gameObject, EventTriggerType.PointerDown, bar.PointerDownOnSlider);
        On(bar.slider.gameObject, EventTriggerType.PointerUp, bar.PointerUpOnSlider);
        On(background, EventTriggerType.PointerDown, bar.SliderBackgroundPointerDown);

        GameObject grip = Kit.Ui("Grip", player.transform, 0f, 75f, 600f, 30f);
        Kit.Image("Handle", grip.transform, 0f, 0f, 120f, 30f).gameObject.AddComponent<DraggableAudioPanel>();
    }

    // An event wired in the editor through an EventTrigger.
    static void On(GameObject go, EventTriggerType type, UnityAction action)
    {
        // Reuses an existing EventTrigger, so repeated On calls on one object add entries to the
        // same component.
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<EventTrigger>();
        }
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
        // The event data is dropped, since action takes none.
        entry.callback.AddListener(data => action());
        trigger.triggers.Add(entry);
    }

    // ---- the timer canvas: child 0 the panel (DraggablePanel) holding the clock (child 0 minutes, 1 seconds,
    // dragged up or down to set), Start, Reset and Close; the clock docks beside the toolbar's timer button ----

    public static void Timer(GameMaster gm, Canvas canvas)
    {
        Timer timer = canvas.gameObject.AddComponent<Timer>();
        timer.gameMaster = gm;
        timer.timerCanvas = canvas;
        AudioSource source = canvas.gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        timer.TimeIsUpSound = Kit.Clip("Time is up", 2f);
        timer.cursorTexture = Texture("Cursor up down");
        timer.transitionTime = 1f;
        timer.easeTypeIN = LeanTweenType.easeInBack;
        timer.easeTypeOUT = LeanTweenType.easeOutBack;

        Image panel = Kit.Image("TimerPanel", canvas.transform, -300f, 0f, 600f, 400f);
        // With a left pivot at x -300, the 600-wide panel spans -300 to 300. Its children's x
        // counts from its left edge: Start at 450, Close at 570.
        panel.rectTransform.pivot = new Vector2(0f, 0.5f);
        panel.gameObject.AddComponent<DraggablePanel>();
        timer.minutesSecondsOBJ = Kit.Ui("Clock", panel.transform, 0f, 0f, 300f, 120f);
        timer.minutesSecondsOBJ.transform.localPosition = new Vector3(150f, 147f, 0f);
        // Minutes and seconds sit 76 on either side of the clock's middle, each scaled 1.2.
        timer.timerTextMinutes = Digits("Minutes", timer, -76f, true);
        timer.timerTextSeconds = Digits("Seconds", timer, 76f, false);

        Button start = Kit.Button("Start", panel.transform, 450f, 40f, 220f, 80f, timer.StartTimer);
        timer.StartButton = start.image;
        // Start, and Reset below, start out taking no clicks.
        timer.StartButton.raycastTarget = false;
        timer.StartButtonText = Kit.Text("Text", start.transform, "Start", 0f, 0f, 200f, 70f);
        timer.ResetButton = Kit.Button("Reset", panel.transform, 450f, -60f, 220f, 80f, timer.ResetTimer).image;
        timer.ResetButton.raycastTarget = false;
        Kit.Text("Text", timer.ResetButton.transform, "Reset", 0f, 0f, 200f, 70f);
        Kit.Button("Close", panel.transform, 570f, 170f, 50f, 50f, timer.ClosePanel);

        // the timer button's child 2 is its face; the clock docks in the socket beside it
        Kit.Image("Face", gm.timerButton.transform, 0f, 0f, 110f, 110f);
        // A sibling of the timer button, 100 right of their parent's pivot, not a child of the
        // button.
        timer.ToolBarReferencePoint = Kit.Ui("ClockDock", gm.timerButton.transform.parent, 100f, 0f, 180f, 100f);
    }

    static TMP_Text Digits(string name, Timer timer, float x, bool minutes)
    {
        TMP_Text text = Kit.Text(name, timer.minutesSecondsOBJ.transform, "00", 0f, 0f, 140f, 120f);
        text.transform.localPosition = new Vector3(x, 0f, 0f);
        text.transform.localScale = Vector3.one * 1.2f;
        // Turned on so the EventTrigger entries below receive pointer events.
        text.raycastTarget = true;
        On(text.gameObject, EventTriggerType.PointerDown, timer.Clicked);
        // Each digit passes its own flag, so drags on minutes and on seconds are told apart.
        On(text.gameObject, EventTriggerType.Drag, () => timer.TimeDrag(minutes));
        On(text.gameObject, EventTriggerType.PointerUp, timer.MouseReleased);
        On(text.gameObject, EventTriggerType.PointerEnter, timer.CursorEntered);
        On(text.gameObject, EventTriggerType.PointerExit, timer.CursorExit);
        return text;
    }

    // ---- the audio player's pages ----

    // A task page whose module (StaticDisplayLogic) has an AudioSource and the links to its scroll area (child 0 the
    // scroll view), where the settings reach the page.
    static Page TaskPage(string title, string instruction)
    {
        Page page = Page.CoursebookTask(title);
        page.module.AddComponent<StaticDisplayLogic>();
        // playOnAwake is off, so the page is silent on load.
        page.module.AddComponent<AudioSource>().playOnAwake = false;
        ShowMoreGrammarReferenceVideoLinks links = page.module.AddComponent<ShowMoreGrammarReferenceVideoLinks>();
        GameObject area = Kit.Ui("ScrollArea", page.content, 0f, 380f, 1600f, 100f);
        links.ScrollAreaRect = (RectTransform)area.transform;
        GameObject view = Kit.Ui("ScrollView", area.transform, 0f, 0f, 1600f, 100f);
        view.AddComponent<ScrollRect>().content = (RectTransform)Kit.Text("Text", view.transform, instruction, 0f, 0f, 1500f, 80f).transform;
        return page;
    }

    // A clip with a voice in it: loud for the first 0.7 s of each second, quiet for the rest.
    static AudioClip Voice(string name, float seconds)
    {
        int rate = 1000;
        // Mono at 1000 samples a second. The (int) cast truncates, so 2.5 s gives 2500 samples.
        AudioClip clip = AudioClip.Create(name, (int)(seconds * rate), 1, rate, false);
        float[] data = new float[clip.samples];
        for (int i = 0; i < data.Length; i++)
        {
            // The first 700 samples of every 1000 alternate between +0.3 and -0.3, and the other
            // 300 are 0. A 3 s clip has 2100 loud samples.
            data[i] = i % rate < 700 ? (i % 2 == 0 ? 0.3f : -0.3f) : 0f;
        }
        clip.SetData(data, 0);
        return clip;
    }

    // The audio player's page: three dancing speakers for the song's three parts; the second part (the octopus and the
    // oranges) lights the glows on its timings.
    public static void Speakers()
    {
        Page page = TaskPage("Listen and sing", "Listen to the song. Point to the octopus and the oranges.");
        SAMasterPrejunior master = page.module.AddComponent<SAMasterPrejunior>();
        // Clip i goes with the speaker whose ID is i. The middle clip, 48 s long, is the
        // octopus-and-oranges part.
        master.audioClipsSA = new[] { Voice("Song part 1", 3f), Voice("Octopus and oranges", 48f), Voice("Song part 3", 3f) };
        master.SAbuttons = new SAButton[3];
        master.playAllTimeGap = 2f;
        for (int i = 0; i < 3; i++)
        {
            Image image = Kit.Image("Speaker " + (i + 1), page.content, -300f + 300f * i, 150f, 120f, 120f, "Speaker sleeping");
            Kit.Image("Belly", image.transform, 0f, -20f, 60f, 60f);
            SAButton button = image.gameObject.AddComponent<SAButton>();
            // ID is the index into both audioClipsSA and SAbuttons.
            button.ID = i;
            button.Blue = Kit.Sprite("Speaker blue");
            button.Orange = Kit.Sprite("Speaker orange");
            master.SAbuttons[i] = button;
            DancingSpeakerController dancing = image.gameObject.AddComponent<DancingSpeakerController>();
            dancing.sleeping = Kit.Sprite("Speaker sleeping");
            dancing.idle = Kit.Sprite("Speaker idle");
            dancing.loud = Kit.Sprite("Speaker loud");
        }
        SpecialGlowOctapusAndOranges glow = page.module.AddComponent<SpecialGlowOctapusAndOranges>();
        string[] glows = { "Octopus", "Orange 1", "Orange 2", "Orange 3" };
        glow.glowImages = new Image[glows.Length];
        for (int i = 0; i < glows.Length; i++)
        {
            glow.glowImages[i] = Kit.Image(glows[i] + " glow", page.content, -450f + 300f * i, -200f, 200f, 200f);
            // The glows start disabled, four in a row from x -450 to 450.
            glow.glowImages[i].enabled = false;
        }
    }

    // Speakers under an SAMaster, Play All (the arrow points at the first speaker while it plays) and a word that plays
    // its own sound once.
    public static void PlayAll()
    {
        Page page = TaskPage("Listen and repeat", "Listen and repeat the words.");
        SAMaster master = page.module.AddComponent<SAMaster>();
        master.mainTrack = Kit.Clip("Listen and repeat", 6f);
        // List order is the ID order: Hello is 0, Goodbye is 1.
        master.audioClipsSA.Add(Kit.Clip("Hello", 2f));
        master.audioClipsSA.Add(Kit.Clip("Goodbye", 2f));
        master.TweenSpeakersScale = true;
        master.playAllTimeGap = 1f;
        for (int i = 0; i < 2; i++)
        {
            SAButton button = Kit.Image("Speaker " + (i + 1), page.content, -300f + 300f * i, 150f, 120f, 120f, "Speaker blue").gameObject.AddComponent<SAButton>();
            button.ID = i;
            button.Blue = Kit.Sprite("Speaker blue");
            button.Orange = Kit.Sprite("Speaker orange");
            master.SAbuttons.Add(button);
        }
        ArrowCommands arrow = Kit.Image("Arrow", page.content, -700f, -300f, 100f, 60f).gameObject.AddComponent<ArrowCommands>();
        // The arrow uses the module's AudioSource, the one TaskPage added.
        arrow.audioSource = page.module.GetComponent<AudioSource>();
        // This listener only moves the arrow. master.SAbuttons[0] is read at click time, not when
        // the lambda is built.
        Button playAll = Kit.Button("PlayAll", page.content, 450f, 150f, 240f, 100f, () => arrow.GoToTarget(master.SAbuttons[0].transform));
        playAll.gameObject.AddComponent<PlayAllSAButton>().master = master;
        master.PlayAllText = Kit.Text("Text", playAll.transform, "Play All", 0f, 0f, 220f, 90f);

        Image word = Kit.Image("Apple", page.content, 0f, -150f, 200f, 100f, "Word blue");
        PlayMeOneShot oneShot = word.gameObject.AddComponent<PlayMeOneShot>();
        oneShot.myAudioSourse = word.gameObject.AddComponent<AudioSource>();
        // Off, so the word does not play on load.
        oneShot.myAudioSourse.playOnAwake = false;
        oneShot.myClip = Kit.Clip("Apple", 1f);
        oneShot.Blue = Kit.Sprite("Word blue");
        oneShot.Orange = Kit.Sprite("Word orange");
    }

    // ---- a game whose song a music button (MusicController) pauses and resumes ----

    public static void SingAlong()
    {
        Page page = Page.Display("Sing along");
        page.GameModeHeader("Sing along");
        AudioSource song = page.gameCanvas.gameObject.AddComponent<AudioSource>();
        song.clip = Kit.Clip("Sing along song", 90f);
        // Looping, so the song starts over when it ends.
        song.loop = true;
        MusicController music = page.gameCanvas.gameObject.AddComponent<MusicController>();
        music.audioSource = song;
        // The button sits on the game canvas rather than the page area.
        Kit.Button("MusicButton", page.gameCanvas.transform, 860f, 460f, 100f, 100f, music.MusicButtonPressed);
        Kit.Text("Words", page.area, "Row, row, row your boat", 0f, 0f, 1200f, 100f);
    }
}
