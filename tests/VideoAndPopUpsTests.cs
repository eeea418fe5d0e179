/*
 * Exercises the main menu's video cinema and the pop-up scene by running text commands and then
 * checking objects found by hierarchy path. It also reads the VideoManager's player and audio
 * settings and the printed output. Cinema() is the shared route into the cinema: start, click the
 * drone and wait eight seconds for its flight. Label builds a quoted click on one label page, and
 * Player looks up the VideoManager's player again on each call. The pop-up tests open a separate
 * scene and follow picture selection and the credits' window states.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

// The video cinema the main menu's drone flies to, the pop-up pictures and the credits.
public class VideoAndPopUpsTests
{
    /// <summary>
    /// V is the prefix for the cinema's controls and labels. Board is the wheel-turned sprite that
    /// shows the current label page, and P is the page root in the pop-up scene.
    /// </summary>
    const string V = "Game_canvas/Page/VideoBoards/";
    const string Board = "Level1/VideoArea/VideoBoard";
    const string P = "Game_canvas/Page/";

    // From the start to the cinema: the drone's flight.
    static Commands Cinema()
    {
        Commands commands = StartUp();
        commands.Run("click Drone", "wait 8");
        return commands;
    }

    static string Label(int page)
    {
        // The label path contains a space ("Page 2"), so it is wrapped in quotes to keep it one
        // argument of the click command.
        return "click \"" + V + "VideoLabels/Page " + page + "/Label/Hit\"";
    }

    static VideoPlayer Player()
    {
        return UnityEngine.Object.FindObjectOfType<VideoManager>().videoPlayer;
    }

    // ---- video cinema ----

    [Fact]
    public void DroneOpensTheCinemaWhereAChosenVideoPlaysPausesSeeksAndStops()
    {
        Commands commands = Cinema();
        // Each scroll step of -1 moves one page down from page 0, and the 0.3 s waits sit between
        // steps. Two steps show "Video board 2".
        commands.Run("scroll " + Board + " -1", "wait 0.3", "scroll " + Board + " -1", "wait 0.3");
        Assert.Equal("Video board 2", Get<SpriteRenderer>(Board).sprite.name);
        commands.Run(Label(2), "wait 0.5", "click " + V + "Board/PlayPause", "wait 2.1");
        Assert.Equal("Numbers", Text(V + "Title"));
        Assert.Equal("02", Text(V + "Board/Seconds"));
        // After about two seconds of play the slider reads 0.2. That fits a clip of roughly ten
        // seconds, so the halfway press below lands near second five.
        Assert.Equal(0.2f, Get<Slider>(V + "Board/Slider").value, 1);
        // The video line is printed before the audio line, separated by a single newline.
        Assert.Contains("video: play Numbers\naudio: play Numbers sound", Printed());

        // paused, the slider's blocker takes the press; playing again, a press halfway along seeks there
        commands.Run("click " + V + "Board/PlayPause", "mouse 1060 222", "press", "release", "wait 1");
        // The press made while paused changed nothing: the player stays stopped and the button
        // still shows its Play sprite.
        Assert.False(Player().isPlaying);
        Assert.Equal("Play", SpriteOf(V + "Board/PlayPause"));
        // A click on the screen resumes play. The same press at 1060, 222 now seeks, and after 0.5
        // s the time lies between 5 and 6 seconds.
        commands.Run("click " + V + "VideoScreen", "mouse 1060 222", "press", "release", "wait 0.5");
        Assert.True(Player().isPlaying);
        Assert.InRange(Player().time, 5.0, 6.0);
        // Stop rewinds to zero, resets the seconds label to 00 and brings back the blue screen in
        // the frame.
        commands.Run("click " + V + "Board/Stop", "wait 0.5");
        Assert.False(Player().isPlaying);
        Assert.Equal(0.0, Player().time);
        Assert.Equal("00", Text(V + "Board/Seconds"));
        Assert.NotNull(Commands.Find(V + "ScreenFrame/BlueScreen"));
    }

    [Fact]
    public void LabelsShowTheirVideosSpeedsAndTheCinemaReopensOnTheFirstVideo()
    {
        Commands commands = Cinema();
        // Label 1 sits on page 1, so one scroll is needed first. Its video, Colours, has no Speeds
        // buttons and a board without shadow.
        commands.Run("scroll " + Board + " -1", "wait 0.3", Label(1), "wait 0.5");
        Assert.Equal("Colours", Player().clip.name);
        Assert.Null(Commands.Find(V + "Board/Speeds"));
        Assert.Equal("Board", SpriteOf(V + "Board"));
        // Numbers on page 2 brings the Speeds buttons and switches the board sprite to its
        // shadowed one.
        commands.Run("scroll " + Board + " -1", "wait 0.3", Label(2), "wait 0.5");
        Assert.NotNull(Commands.Find(V + "Board/Speeds"));
        Assert.Equal("Board with shadow", SpriteOf(V + "Board"));

        // the back sign blinks while the pointer is on it; back and again, the first video is loaded and the
        // label chosen before loads its own
        commands.Run("hover Level1/VideoArea/VideoBackButton", "wait 0.5");
        // While the pointer stays on the sign, its lights cycle, and Light 3 is found half a
        // second in.
        Assert.NotNull(Commands.Find("Level1/VideoArea/VideoBackButton/RightLights/Light 3"));
        commands.Run("leave Level1/VideoArea/VideoBackButton");
        // Once the pointer leaves, the blink stops with Light 0 not found.
        Assert.Null(Commands.Find("Level1/VideoArea/VideoBackButton/RightLights/Light 0"));
        // Back and the drone again each take an eight-second flight. After them the title shows
        // the first video, Hello song, whichever label was chosen before.
        commands.Run("click Level1/VideoArea/VideoBackButton", "wait 8", "click Drone", "wait 8");
        Assert.Equal("Hello song", Text(V + "Title"));
        commands.Run(Label(2), "wait 0.5");
        Assert.Equal("Numbers", Player().clip.name);
        Assert.Equal("Numbers", Text(V + "Title"));
    }

    [Fact]
    public void BoardWheelTurnsThroughItsSixPagesAndStopsAtBothEnds()
    {
        Commands commands = Cinema();
        commands.Run("scroll " + Board + " 1", "wait 0.3");
        Assert.NotNull(Commands.Find(V + "VideoLabels/Page 0"));
        // Seven downward scrolls are two more than the five steps from page 0 to page 5, so the
        // last ones test the lower stop. The single upward scroll before them tested the upper
        // stop.
        for (int i = 0; i < 7; i++)
        {
            commands.Run("scroll " + Board + " -1", "wait 0.3");
        }
        Assert.NotNull(Commands.Find(V + "VideoLabels/Page 5"));
        // Only one label page is active at a time.
        Assert.Equal(1, Commands.Find(V + "VideoLabels").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        Assert.Equal("Video board 5", Get<SpriteRenderer>(Board).sprite.name);
    }

    [Fact]
    public void SpeedsChangeRateAndPitchWithTheMixerCorrectingAllButNormal()
    {
        Commands commands = Cinema();
        VideoManager manager = UnityEngine.Object.FindObjectOfType<VideoManager>();
        // x2 doubles both the player's speed and the source's pitch. It then routes the source
        // through masterGroup, whose pitchBend of 0.5 halves that doubled pitch again: 2 × 0.5 =
        // 1.
        commands.Run("click " + V + "Board/PlayPause", "click " + V + "Board/Speeds/x2", "wait 0.5");
        Assert.Equal(2f, Player().playbackSpeed);
        Assert.Equal(2f, manager.audioSource.pitch);
        Assert.Equal("Speed: 2", Text(V + "Speed"));
        Assert.Same(manager.masterGroup, manager.audioSource.outputAudioMixerGroup);
        Assert.True(manager.audioMixer.GetFloat("pitchBend", out float bend) && bend == 0.5f);
        // Only the chosen speed button is tinted cyan.
        Assert.Equal(Color.cyan, Get<Image>(V + "Board/Speeds/x2").color);
        Assert.NotEqual(Color.cyan, Get<Image>(V + "Board/Speeds/x1").color);

        // Normal takes the source out of any mixer group, and within 3.5 s the speed label fades
        // to alpha 0.
        commands.Run("click " + V + "Board/Speeds/x1", "wait 3.5");
        Assert.Equal("Speed: Normal", Text(V + "Speed"));
        Assert.Null(manager.audioSource.outputAudioMixerGroup);
        Assert.Equal(0f, Get<TMP_Text>(V + "Speed").color.a, 2);
        // Picking Normal again while it is already chosen does not bring the faded label back.
        commands.Run("click " + V + "Board/Speeds/x1", "wait 0.5");
        Assert.Equal(0f, Get<TMP_Text>(V + "Speed").color.a, 2);
    }

    [Fact]
    public void TexturePlayPauseButtonPausesAPlayingVideo()
    {
        Commands commands = Cinema();
        commands.Run("click " + V + "Controls/PlayPause", "wait 1");
        Assert.True(Player().isPlaying);
        commands.Run("click " + V + "Controls/PlayPause", "wait 0.5");
        Assert.False(Player().isPlaying);
        // After pausing, this button's texture is the one named "Pause".
        Assert.Equal("Pause", Get<RawImage>(V + "Controls/PlayPause").texture.name);
    }

    [Fact]
    public void MaximisedScreenHidesItsBarWhenTheMouseRestsAndMinimisesBack()
    {
        Commands commands = Cinema();
        // Maximising hides the board and the frame, makes the screen 1080 tall and shows the
        // full-screen bar with its own slider.
        commands.Run("click " + V + "Board/PlayPause", "click " + V + "Board/Maximize", "wait 1.1");
        Assert.Null(Commands.Find(V + "Board"));
        Assert.Null(Commands.Find(V + "ScreenFrame"));
        Assert.Equal(1080f, ((RectTransform)Commands.Find(V + "VideoScreen").transform).sizeDelta.y, 1);
        Assert.NotNull(Commands.Find(V + "FullScreenControls/Slider"));
        // With the mouse still for 4.5 s, the bar folds to a y scale of 0; moving the mouse
        // restores it within half a second.
        commands.Run("wait 4.5");
        Assert.Equal(0f, Commands.Find(V + "FullScreenControls").transform.localScale.y, 2);
        commands.Run("mouse 500 500", "wait 0.5");
        Assert.Equal(1f, Commands.Find(V + "FullScreenControls").transform.localScale.y, 2);

        // Minimising returns the board's slider and the 801.98 height, and playback keeps running.
        commands.Run("click " + V + "FullScreenControls/Minimize", "wait 1");
        Assert.Null(Commands.Find(V + "FullScreenControls"));
        Assert.NotNull(Commands.Find(V + "Board/Slider"));
        Assert.Equal(801.98f, ((RectTransform)Commands.Find(V + "VideoScreen").transform).sizeDelta.y, 1);
        Assert.True(Player().isPlaying);
    }

    // ---- pop-up image and credits ----

    [Fact]
    public void PicturesOpenInThePopUpOneAfterTheOtherAndCloseByItsButton()
    {
        Commands commands = StartAt(VideoAndPopUps.PopUps);
        commands.Run("click \"" + P + "Picture 1\"", "wait 0.5");
        Assert.Equal("Park", SpriteOf(P + "PopUp/Image"));
        // The frame is 11 wider and 20 taller than the 300 × 200 image it holds.
        Assert.Equal(new Vector2(300f, 200f), ((RectTransform)Commands.Find(P + "PopUp/Image").transform).sizeDelta);
        Assert.Equal(new Vector2(311f, 220f), ((RectTransform)Commands.Find(P + "PopUp/Frame").transform).sizeDelta);
        commands.Run("click \"" + P + "Picture 2\"", "wait 0.5");
        Assert.Equal("Beach", SpriteOf(P + "PopUp/Image"));
        Assert.Equal(new Vector3(1060f, 690f, 0f), Commands.Find(P + "PopUp/Image").transform.position);
        // The open picture is tinted orange and the others blue, so opening Picture 2 returns
        // Picture 1 to blue.
        Assert.Equal(new Color(0f, 0.4f, 0.8f, 1f), Get<Image>(P + "Picture 1").color);
        Assert.Equal(new Color(0.96f, 0.529f, 0.1f, 1f), Get<Image>(P + "Picture 2").color);
        commands.Run("click " + P + "PopUp/Frame/Close", "wait 0.5");
        Assert.Null(Commands.Find(P + "PopUp"));
        Assert.Equal(new Color(0f, 0.4f, 0.8f, 1f), Get<Image>(P + "Picture 2").color);
        // With the pop-up gone, its Close button can no longer be clicked, so a second click is
        // refused.
        Assert.Contains("refused", commands.Run("click " + P + "PopUp/Frame/Close"));
    }

    [Fact]
    public void APictureClickedAgainClosesAndOpensOnTheNextClick()
    {
        Commands commands = StartAt(VideoAndPopUps.PopUps);
        // Clicking the open picture again closes the pop-up instead of reopening it.
        commands.Run("click \"" + P + "Picture 1\"", "wait 0.5", "click \"" + P + "Picture 1\"", "wait 0.5");
        Assert.Null(Commands.Find(P + "PopUp"));
        commands.Run("click \"" + P + "Picture 1\"", "wait 0.5");
        Assert.Equal("Park", SpriteOf(P + "PopUp/Image"));
    }

    [Fact]
    public void CreditsSlideInAndOutAndTurnBackWhenPressedMidway()
    {
        Commands commands = StartAt(VideoAndPopUps.PopUps);
        CreditsController credits = UnityEngine.Object.FindObjectOfType<CreditsController>();
        const string Button = "click " + P + "Credits/CreditsButton";
        commands.Run(Button, "wait 1");
        Assert.Equal(-1000f, credits.BlackScreen.anchoredPosition.x, 1);
        Assert.Equal(WindowState.Opened, credits.thisWindow);
        commands.Run(Button, "wait 1");
        Assert.Equal(0f, credits.BlackScreen.anchoredPosition.x, 1);
        Assert.Equal(WindowState.Closed, credits.thisWindow);
        // The first press starts opening from Closed, and the second, 0.3 s in, turns it to
        // Closing. A second later the black screen is back at x 0 and the state is Closed.
        commands.Run(Button, "wait 0.3", Button);
        Assert.Equal(WindowState.Closing, credits.thisWindow);
        commands.Run("wait 1");
        Assert.Equal(0f, credits.BlackScreen.anchoredPosition.x, 1);
        Assert.Equal(WindowState.Closed, credits.thisWindow);
    }
}
