/*
 * Tests settings, the audio player and its speakers, the classroom timer, and the music buttons,
 * driving the program through Commands. Assertions read scene objects, PlayerPrefs and component
 * fields. The settings tests move the panel's sliders with SetSlider drags and then call Restart
 * to see the values read back. The other tests open a page with StartAt and check sprites, texts
 * and AudioSource state after timed waits, marking a point in the printed log by its length where
 * only later output matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Settings, the audio player and the speakers, the classroom timer, the music button: the UI scene's
// panels and the pages of Player/Scenes/SettingsAudioTimer.cs, driven through the Player's commands.
public class SettingsAudioTimerTests
{
    /// <summary>
    /// Path prefixes ending in a slash; TimerButton is a whole click command.
    /// </summary>
    const string Panel = "Settings_canvas/SettingsPanel/";
    const string Player = "AudioPlayer_canvas/AudioPlayer/";
    const string Content = "Game_canvas/Page/ZoomArea/Content/";
    const string Clock = "Timer_canvas/TimerPanel/Clock/";
    const string TimerButton = "click " + Toolbar + "TimerSocket/Timer";

    // The slider's handle dragged to screen x (the settings panel open; its sliders span 740 to 1140).
    static string SetSlider(string name, float x, float y)
    {
        // The handle path is quoted because setting names contain spaces; with sliders spanning
        // 740 to 1140, x 940 is the middle and 1140 the right end.
        return "drag \"" + Panel + name + "/Slider/Handle Slide Area/Handle\" " + x + " " + y;
    }

    // ---- settings ----

    [Fact]
    public void SettingsAreKeptReadBackOnTheNextStartAndAppliedToPages()
    {
        Commands commands = StartUp();
        // The Drag choice is clicked, Volume dragged to the middle (saved as 50) and Pitch to the
        // right end (saved as 200); Close then hides the settings canvas.
        commands.Run("click UI_canvas/SettingsButton", "wait 1", "click " + Panel + "DragAndDrop/Drag",
            SetSlider("Volume", 940f, 540f), SetSlider("Pitch", 1140f, 430f), SetSlider("Scroll speed", 1140f, 650f), "click " + Panel + "Close", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("TapTap"));
        Assert.Equal(50, PlayerPrefs.GetInt("Volume"));
        Assert.Equal(200, PlayerPrefs.GetInt("Pitch"));
        Assert.False(Get<Canvas>("Settings_canvas").enabled);

        // After Restart, the panel and the master audio source show the saved values: volume 50
        // becomes 0.5.
        commands = Restart();
        Assert.Equal(new Color(0.56f, 1f, 0.33f, 1f), Get<Image>(Panel + "DragAndDrop/Drag").color);
        Assert.Equal("50", Text(Panel + "Volume/Value/Text"));
        Assert.Equal(0.5f, Master().audioSource.volume);

        // The page opened afterwards plays at the saved volume and pitch: its first 3 s part, at twice the speed, is over within 2.3 s.
        commands.Run("load " + SettingsAudioTimer.SpeakersPath, "wait 3", "click " + Player + "PlayStop", "wait 0.1");
        // The page's own source also plays at 0.5, the saved volume of 50 out of 100.
        AudioSource page = Get<AudioSource>("PageManager/Module");
        Assert.Equal(0.5f, page.volume);
        Assert.True(page.isPlaying);
        commands.Run("wait 2.3");
        Assert.False(page.isPlaying);
        // Scroll speed dragged to the right end gives the page's scroll view a sensitivity of 100.
        Assert.Equal(100f, Get<ScrollRect>(Content + "ScrollArea/ScrollView").scrollSensitivity);
        commands.Run("load " + DragAndDropPages.Folder + "GapFill.unity", "wait 3");
        // The saved drag choice reaches drag-and-drop pages, where isTapTap is false.
        Assert.False(Get<DragAndDropLogic>("PageManager/Module").isTapTap);
    }

    // The slip: Restore defaults stored the toolbar as shown but set its toggle up as minimised.
    [Fact]
    public void RestoreDefaultsShowsTheToolbarAndPutsTheValuesBack()
    {
        Commands commands = StartUp();
        // The toolbar is minimised, the Drag choice clicked and the cursor enlarged to the right
        // end, width 100.
        commands.Run("click UI_canvas/SettingsButton", "wait 1", "click \"" + Panel + "Minimise toolbar/Toggle\"",
            "click " + Panel + "DragAndDrop/Drag", SetSlider("Cursor size", 1140f, 320f));
        Assert.Equal(100f, Master().GetComponent<SettingsManager>().cursorControllerUI.cursorRect.sizeDelta.x);
        commands.Run("click " + Panel + "RestoreDefaults");
        // Restore defaults writes 0 for the minimised flag, marks the panel visible, shows the
        // toggle off, whitens the Drag choice and sets the cursor back to 40.
        Assert.Equal(0, PlayerPrefs.GetInt("WhiteboardToolBarMinimized"));
        Assert.True(Master().isWhiteboardPanelSelectedToBeVisible);
        Assert.Equal("Toggle off", Get<RawImage>(Panel + "Minimise toolbar/Toggle").texture.name);
        Assert.Equal(Color.white, Get<Image>(Panel + "DragAndDrop/Drag").color);
        Assert.Equal("40", Text(Panel + "Cursor size/Value/Text"));
        Assert.Equal(40f, Master().GetComponent<SettingsManager>().cursorControllerUI.cursorRect.sizeDelta.x);
        // -1 as the default tells a missing key apart from a stored value, so 0 here means the key
        // was written.
        Assert.Equal(0, PlayerPrefs.GetInt("TapTap", -1));
    }

    // ---- audio player and speakers ----

    [Fact]
    public void AudioPlayerPlaysThePagesTracksItsBarFollowsAndAClickOnTheBarSeeks()
    {
        // StartAt opens the program at the speakers page, where the audio player canvas is shown.
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        Assert.True(Get<Canvas>("AudioPlayer_canvas").enabled);
        commands.Run("click " + Player + "PlayStop", "wait 1.5");
        Assert.Contains("audio: play Song part 1", Printed());
        Assert.Equal("Stop", SpriteOf(Player + "PlayStop"));
        // After 1.5 s of a 3 s first part the bar is at half, compared to one decimal place.
        Assert.Equal(0.5f, Get<Slider>(Player + "ProgressBar/Slider").value, 1);
        // After Next, a press at x 1146 on the bar seeks: 62 percent of the 48 s track is 29.76 s,
        // compared to whole seconds.
        commands.Run("click " + Player + "Morph/Next", "wait 0.5", "mouse 1146 980", "press", "release");
        AudioSource track = Get<AudioSource>("PageManager/Module");
        Assert.Equal("Octopus and oranges", track.clip.name);
        Assert.Equal(0.62f * 48f, track.time, 0);
        // The orange glow comes on only when playback reaches it, within the next 2.5 s.
        Assert.False(Get<Image>(Content + "Orange 1 glow").enabled);
        commands.Run("wait 2.5");
        Assert.True(Get<Image>(Content + "Orange 1 glow").enabled);
        commands.Run("click " + Player + "Morph/Pause", "wait 1");
        Assert.Equal("Resume", SpriteOf(Player + "Morph/Pause"));
        Assert.False(track.isPlaying);
        // Stop sets the bar back to 0 and removes the pause control.
        commands.Run("click " + Player + "PlayStop");
        Assert.Equal("Play", SpriteOf(Player + "PlayStop"));
        Assert.Equal(0f, Get<Slider>(Player + "ProgressBar/Slider").value);
        Assert.Null(Commands.Find(Player + "Morph/Pause"));
    }

    // A speaker plays its part and dances to it (loud, its belly swells), then sleeps; a second click stops it.
    [Fact]
    public void SpeakerDancesWhileItsPartPlaysAndASecondClickStopsIt()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        string speaker = Content + "Speaker 3";
        commands.Run("click \"" + speaker + "\"");
        // The speaker's sprite and belly scale are sampled every 0.1 s for 2 s, keeping whether it
        // was ever loud and the largest belly scale seen.
        bool loud = false;
        float belly = 1f;
        for (int i = 0; i < 20; i++)
        {
            commands.Run("wait 0.1");
            loud |= SpriteOf(speaker) == "Speaker loud";
            belly = Mathf.Max(belly, Commands.Find(speaker + "/Belly").transform.localScale.x);
        }
        Assert.True(loud);
        Assert.True(belly > 1.2f);
        Assert.Equal("Stop", SpriteOf(Player + "PlayStop"));
        commands.Run("wait 2");
        Assert.Equal("Speaker sleeping", SpriteOf(speaker));
        Assert.Equal("Play", SpriteOf(Player + "PlayStop"));
        // Two clicks in a row start and then stop the part, leaving nothing playing and the player
        // showing Play.
        commands.Run("click \"" + speaker + "\"", "click \"" + speaker + "\"");
        Assert.False(Get<AudioSource>("PageManager/Module").isPlaying);
        Assert.Equal("Play", SpriteOf(Player + "PlayStop"));
    }

    // The slip: under an SAMaster a speaker had no master and threw. Play All plays the parts in turn while the arrow
    // points at the first speaker; the word plays its own sound once.
    [Fact]
    public void SpeakersUnderAnSAMasterPlayAndPlayAllPlaysThemInTurn()
    {
        Commands commands = StartAt(SettingsAudioTimer.PlayAllPath);
        // On this page the audio player canvas stays hidden.
        Assert.False(Get<Canvas>("AudioPlayer_canvas").enabled);
        commands.Run("click \"" + Content + "Speaker 2\"", "wait 0.5");
        Assert.Equal("Speaker orange", SpriteOf(Content + "Speaker 2"));
        Assert.Contains("audio: play Goodbye", Printed());
        commands.Run("wait 2", "click " + Content + "PlayAll", "wait 1.5");
        // The log's length here marks where the later substring checks start.
        int before = Printed().Length;
        Assert.Equal("Stop", Text(Content + "PlayAll/Text"));
        Assert.Equal("Speaker orange", SpriteOf(Content + "Speaker 1"));
        // While Play All runs, the arrow points at the first speaker at height 690.
        Assert.Equal(690f, Commands.Find(Content + "Arrow").transform.position.y);
        commands.Run("wait 5");
        Assert.Equal("Play All", Text(Content + "PlayAll/Text"));
        Assert.Equal("Speaker blue", SpriteOf(Content + "Speaker 1"));
        // The log since Play All began must hold Hello stopping and Goodbye playing.
        Assert.Contains("audio: stop Hello", Printed().Substring(before));
        Assert.Contains("audio: play Goodbye", Printed().Substring(before));
        // When Play All ends the arrow is back at (260, 240).
        Assert.Equal(new Vector3(260f, 240f, 0f), Commands.Find(Content + "Arrow").transform.position);
        // A word turns orange while its own sound plays and blue once that sound stops, after 1.2
        // s.
        commands.Run("click " + Content + "Apple");
        Assert.Equal("Word orange", SpriteOf(Content + "Apple"));
        commands.Run("wait 1.2");
        Assert.Contains("audio: stop Apple", Printed());
        Assert.Equal("Word blue", SpriteOf(Content + "Apple"));

        // Speaker 1 stopped by a second press, then Play All started: a press on Speaker 1 plays its part again.
        commands.Run("click \"" + Content + "Speaker 1\"", "click \"" + Content + "Speaker 1\"", "click " + Content + "PlayAll", "wait 0.5",
            "click \"" + Content + "Speaker 1\"", "wait 0.5");
        Assert.True(Get<AudioSource>("PageManager/Module").isPlaying);
        Assert.Equal("Speaker orange", SpriteOf(Content + "Speaker 1"));

        // Play All pressed again in the gap after its first part stops it: no part follows.
        commands.Run("wait 2", "click " + Content + "PlayAll", "wait 2.5", "click " + Content + "PlayAll");
        before = Printed().Length;
        Assert.Equal("Play All", Text(Content + "PlayAll/Text"));
        commands.Run("wait 3");
        // Nothing is played in the 3 s after the stop.
        Assert.DoesNotContain("audio: play", Printed().Substring(before));
        Assert.Equal("Play All", Text(Content + "PlayAll/Text"));
    }

    // The slip: the panel took its drag offset from the handle, so it jumped by the handle's place on it.
    [Fact]
    public void AudioPlayerDragsByItsHandle()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        // The handle's position before the drag is where the drag path starts.
        Vector3 grabbed = Commands.Find(Player + "Grip/Handle").transform.position;
        commands.Run("drag " + Player + "Grip/Handle 960 600", "wait 0.2");
        Vector3 moved = Commands.Find(Player + "Grip/Handle").transform.position;
        // The handle ends one step short of the drop point: with the path from its grab height to
        // 600 cut into DragSteps equal steps, from 700 with 10 steps it rests at 610.
        float firstStep = (grabbed.y - 600f) / Commands.DragSteps;
        Assert.Equal(600f + firstStep, moved.y, 1);
        // The panel must sit exactly 75 below the handle after the move.
        Assert.Equal(moved.y - 75f, Commands.Find(Player).transform.position.y, 1);
    }

    // The info bubble shows on hover on the pages under build index 41 only.
    [Fact]
    public void InfoBubbleShowsOnlyOnTheFirstPages()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        // The speakers page's build index is at least 41, so hovering shows no bubble.
        Assert.True(SceneUtility.GetBuildIndexByScenePath(SettingsAudioTimer.SpeakersPath) >= 41);
        commands.Run("hover " + Player + "Info", "wait 1");
        Assert.Null(Commands.Find(Player + "Info/InfoBubble"));

        // Reset comes first, then only four scenes are registered and scene 0 is loaded directly,
        // so the speakers page is reached with load 3 instead of its path.
        Reset();
        StandIn.RegisterScene(BuildList.Intro, IntroScene.Build);
        StandIn.RegisterScene(BuildList.UI, UIScene.Build);
        StandIn.RegisterScene(BuildList.MainMenu, MainMenuScene.Build);
        StandIn.RegisterScene(SettingsAudioTimer.SpeakersPath, SettingsAudioTimer.Speakers);
        SceneManager.LoadScene(0);
        commands = new Commands();
        // 12 s lets the intro pass before the page is loaded by index.
        commands.Run("wait 12", "load 3", "wait 3", "hover " + Player + "Info", "wait 1");
        Assert.NotNull(Commands.Find(Player + "Info/InfoBubble"));
        commands.Run("wait 4");
        // Four seconds on, the bubble still exists but has shrunk to zero width.
        Assert.Equal(0f, Commands.Find(Player + "Info/InfoBubble").transform.localScale.x);
    }

    // ---- classroom timer ----

    [Fact]
    public void TimerCountsDownPausesAndAtZeroShakesAndSounds()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        commands.Run(TimerButton, "wait 1");
        Assert.True(Get<Canvas>("Timer_canvas").enabled);
        // With no time set, Start is refused.
        Assert.Contains("refused", commands.Run("click Timer_canvas/TimerPanel/Start"));
        // A single drag of the seconds to y 900 sets 03.
        commands.Run("drag " + Clock + "Seconds 960 900");
        Assert.Equal("03", Text(Clock + "Seconds"));
        commands.Run("click Timer_canvas/TimerPanel/Start", "wait 1.1");
        Assert.Equal("Pause", Text("Timer_canvas/TimerPanel/Start/Text"));
        Assert.Equal("01", Text(Clock + "Seconds"));
        // Pausing holds the clock at 01 through 3 s and relabels the button Continue.
        commands.Run("click Timer_canvas/TimerPanel/Start", "wait 3");
        Assert.Equal("Continue", Text("Timer_canvas/TimerPanel/Start/Text"));
        Assert.Equal("01", Text(Clock + "Seconds"));
        // Resumed, it reaches 00 within 1.5 s, relabels the button Start, plays the sound and
        // turns the minutes around y; 2.5 s later they are straight again.
        commands.Run("click Timer_canvas/TimerPanel/Start", "wait 1.5");
        Assert.Equal("00", Text(Clock + "Seconds"));
        Assert.Equal("Start", Text("Timer_canvas/TimerPanel/Start/Text"));
        Assert.Contains("audio: play Time is up", Printed());
        Assert.NotEqual(0f, Commands.Find(Clock + "Minutes").transform.eulerAngles.y);
        // At zero, Start takes no raycasts.
        Assert.False(Get<Image>("Timer_canvas/TimerPanel/Start").raycastTarget);
        commands.Run("wait 2.5");
        Assert.Equal(0f, Commands.Find(Clock + "Minutes").transform.eulerAngles.y);
    }

    // The slip: seconds could be dragged up to 60. Minutes stop at 0; Reset clears the time.
    [Fact]
    public void TimeIsSetWithinItsLimitsAndResets()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        // Dragging the minutes down to y 100 keeps them at 00.
        commands.Run(TimerButton, "wait 1", "drag " + Clock + "Minutes 810 100");
        Assert.Equal("00", Text(Clock + "Minutes"));
        // Twenty drags of the seconds stop at 59.
        for (int i = 0; i < 20; i++)
        {
            commands.Run("drag " + Clock + "Seconds 960 900");
        }
        Assert.Equal("59", Text(Clock + "Seconds"));
        commands.Run("drag " + Clock + "Minutes 810 900");
        Assert.NotEqual("00", Text(Clock + "Minutes"));
        commands.Run("click Timer_canvas/TimerPanel/Reset");
        Assert.Equal("00", Text(Clock + "Minutes"));
        Assert.Equal("00", Text(Clock + "Seconds"));
        // After Reset, the Reset button itself takes no raycasts.
        Assert.False(Get<Image>("Timer_canvas/TimerPanel/Reset").raycastTarget);
    }

    // A running timer closed docks its clock beside the toolbar's button and keeps counting; opened, it comes back.
    // The panel drags within the screen.
    [Fact]
    public void RunningTimerDocksIntoTheToolbarAndThePanelDrags()
    {
        Commands commands = StartAt(SettingsAudioTimer.SpeakersPath);
        // The second TimerButton click closes the panel while the timer runs.
        commands.Run(TimerButton, "wait 1", "drag " + Clock + "Minutes 810 900", "click Timer_canvas/TimerPanel/Start", TimerButton, "wait 1.5");
        Transform clock = Commands.Find(Toolbar + "TimerSocket/ClockDock/Clock").transform;
        Assert.False(Get<Canvas>("Timer_canvas").enabled);
        // The clock dock's grandparent widens to 406 to hold the docked clock.
        Assert.Equal(406f, ((RectTransform)clock.parent.parent).sizeDelta.x);
        commands.Run(TimerButton, "wait 1.5");
        // Reopened, the same clock Transform is back under TimerPanel, showing 02 minutes.
        Assert.Equal("TimerPanel", clock.parent.name);
        Assert.True(Get<Canvas>("Timer_canvas").enabled);
        Assert.Equal("02", Text(Clock + "Minutes"));
        // Dragged to (400, 300) the panel rests at (100, 300); dragged to the origin it rests at
        // (0, 200).
        commands.Run("drag Timer_canvas/TimerPanel 400 300");
        Assert.Equal(new Vector3(100f, 300f, 0f), Commands.Find("Timer_canvas/TimerPanel").transform.position);
        commands.Run("drag Timer_canvas/TimerPanel 0 0");
        Assert.Equal(new Vector3(0f, 200f, 0f), Commands.Find("Timer_canvas/TimerPanel").transform.position);
    }

    // ---- music button ----

    [Fact]
    public void MusicButtonPausesAndResumesTheGamesMusicAndTheGamesEndStopsIt()
    {
        Commands commands = StartAt(GameScenes.SnakesAndLadders);
        // One team is chosen and the game started; 4 s lets its music begin.
        commands.Run("click Game_canvas/SelectPlayers/TeamNumbers/1", "click Game_canvas/SelectPlayers/Start", "wait 4");
        AudioSource music = Get<AudioSource>("Game_canvas/MusicButton");
        Assert.True(music.isPlaying);
        commands.Run("click Game_canvas/MusicButton");
        Assert.False(music.isPlaying);
        Assert.Equal("Music off", SpriteOf("Game_canvas/MusicButton"));
        commands.Run("click Game_canvas/MusicButton");
        Assert.True(music.isPlaying);
        Assert.Equal("Music on", SpriteOf("Game_canvas/MusicButton"));
        // Dice results go straight to the manager's method through call, each followed by 8 s and
        // a click on the question's OK.
        string roll = "call Game_canvas/Board SnakesAndLaddersManager ReceiveDiceOrCoinResult ";
        foreach (int value in new[] { 5, 4, 6, 4, 3 })
        {
            commands.Run(roll + value, "wait 8", "click Game_canvas/Board/Question/OK");
        }
        // Only the log after the last time the music started is searched, so it is the game's end
        // that must pause it.
        Assert.Contains("audio: pause Game music", Printed().Substring(Printed().LastIndexOf("audio: play Game music")));
        // At the end the music button is destroyed.
        Assert.Null(Commands.Find("Game_canvas/MusicButton"));
    }

    [Fact]
    public void MusicControllerPausesAndResumesTheSong()
    {
        Commands commands = StartAt(SettingsAudioTimer.SingAlongPath);
        // The song's source is on Game_canvas itself.
        AudioSource song = Get<AudioSource>("Game_canvas");
        Assert.True(song.isPlaying);
        commands.Run("click Game_canvas/MusicButton", "wait 1");
        Assert.False(song.isPlaying);
        float time = song.time;
        commands.Run("click Game_canvas/MusicButton", "wait 1");
        Assert.True(song.isPlaying);
        // After resuming, the song's time is more than a second past the paused time, so it went
        // on from where it stopped.
        Assert.True(song.time > time + 1f);
    }
}
