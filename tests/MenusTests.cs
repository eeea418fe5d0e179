/*
 * Drives the program through text commands run by a Commands object (load, wait, click, hover,
 * mouse) and checks scene objects found by their hierarchy path. It covers the main menu's town
 * items, tent, drone and balloon, the games menu and its tiles, the lesson index tabs and stamping
 * hand, and the posters page. Every test begins with StartUp and then relies on timed waits, so
 * each wait length decides which stage of an animation an assertion sees. Open instead loads a
 * page and polls Loaded, so the waits that follow it count from the moment the scene exists.
 */
using Coffee.UIEffects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu, the games menu, the lesson index (and the posters' slapping hand), from the start.
public class MenusTests
{
    /// <summary>
    /// Path prefixes end with a slash so that a child name can be appended directly, as in Town +
    /// "Sign"; Tent has no slash because it is always used whole.
    /// </summary>
    const string Town = "Level2/Town/";
    const string Tent = "Level1/MainMenuEnviroment/LargeTent";
    const string Menu = "Game_canvas/Page/Inside/Menu/";
    /// <summary>
    /// Scene asset path of the first coursebook lesson index, passed to load and to Open by several
    /// lesson-index tests.
    /// </summary>
    const string CourseLesson1 = "Assets/Scenes/Prejunior/Coursebook/Unit 1/Lesson 1/Lesson 1.unity";

    // Loads a page as the program does and runs until its scene is there (its objects awake and started).
    static void Open(Commands commands, string path)
    {
        commands.Run("load " + path);
        // Polls in 0.05 s steps at most 100 times, so it stops after about 5 s of simulated time
        // without failing; a scene that never loaded is caught by the calling test's later
        // assertions.
        for (int i = 0; i < 100 && !Loaded(path); i++)
        {
            commands.Run("wait 0.05");
        }
    }

    static float Y(string path)
    {
        // Commands.Find returns null for a missing path elsewhere in these tests, so here a wrong
        // path throws on .transform instead of yielding a height.
        return Commands.Find(path).transform.position.y;
    }

    // ---- main menu ----

    [Fact]
    public void TentOpensItsLessonButtonsThatLoadTheirPagesBehindCurtains()
    {
        Commands commands = StartUp();
        // the eyes above the tent look down at the mouse below them
        commands.Run("mouse 960 20", "wait 0.2");
        // The eye must sit more than 0.15 units below its rotator, which shows it has turned
        // toward a pointer placed at y 20, near the bottom of the screen.
        Assert.True(Y("Main Camera/Eyes/Left/LeftRotator/Eye") < Y("Main Camera/Eyes/Left/LeftRotator") - 0.15f);
        // Hover comes before click, as with a real pointer; the 4 s wait lets the tent open and
        // the outside environment be switched off.
        commands.Run("hover " + Tent, "click " + Tent, "wait 4");
        Assert.True(Active("InsideTent/LessonButtons"));
        Assert.False(Active("Level1/MainMenuEnviroment"));
        commands.Run("hover InsideTent/LessonButtons/CB Lesson 2", "wait 0.5");
        // Lights is checked through its parent's name, so this passes only if hovering moved the
        // lights under the hovered lesson button.
        Assert.Equal("CB Lesson 2", Commands.Find("InsideTent/LessonButtons/CB Lesson 2/Lights").transform.parent.name);
        commands.Run("click InsideTent/LessonButtons/CB Lesson 2", "wait 0.5");
        // Half a second after the click, the running scene transition already uses the Curtains
        // animator; the following 3 s let the lesson load and the main menu unload.
        Assert.Equal("Curtains", UnityEngine.Object.FindObjectOfType<SceneTransition>().animator.name);
        commands.Run("wait 3");
        Assert.True(Loaded("Assets/Scenes/Prejunior/Coursebook/Unit 1/Lesson 2/Lesson 2.unity"));
        Assert.False(Loaded(BuildList.MainMenu));
    }

    [Fact]
    public void TownItemsOpenTheirPagesAndTheSignLeavesTheMenuFree()
    {
        Commands commands = StartUp();
        // The Sign is clicked first and the carousel click after it must still be accepted; the
        // phonics scene name appearing in the printed log shows the load happened.
        commands.Run("click " + Town + "Sign", "wait 1", "click " + Town + "Carousel", "wait 3");
        Assert.Contains(MainMenuScene.Phonics, Printed());

        // Each town item gets a fresh StartUp, so one item's page load cannot affect the next
        // click.
        commands = StartUp();
        commands.Run("click " + Town + "Cart", "wait 3");
        Assert.True(Loaded(FlashcardScenes.Browser));
        commands = StartUp();
        commands.Run("click " + Town + "Box", "wait 3");
        Assert.True(Loaded(MenuScenes.Posters));
        commands = StartUp();
        commands.Run("click " + Town + "SmallTent", "wait 3");
        Assert.True(Loaded(MenuScenes.Games));
    }

    [Fact]
    public void DroneFliesToTheVideosAndBackAndTheMenuWaitsMeanwhile()
    {
        Commands commands = StartUp();
        // While the drone trip runs, the SmallTent click must be ignored, so after 7 s the games
        // menu has still not loaded.
        commands.Run("click Drone", "wait 1", "click " + Town + "SmallTent", "wait 7");
        Assert.False(Loaded(MenuScenes.Games));
        // The whole Level1 environment is shifted to x -19.1 to show the video area; the third
        // argument compares to two decimal places.
        Assert.Equal(-19.1f, Commands.Find("Level1").transform.position.x, 2);
        Assert.True(Active("Game_canvas/Page/VideoBoards"));
        Assert.False(Active("Drone"));
        commands.Run("click Level1/VideoArea/VideoBackButton", "wait 8");
        Assert.Equal(0f, Commands.Find("Level1").transform.position.x, 2);
        Assert.False(Active("Game_canvas/Page/VideoBoards"));
        Assert.True(Active("Drone"));
        // After the round trip the manager's control lock is released, so the menu takes clicks
        // again.
        Assert.False(UnityEngine.Object.FindObjectOfType<MainMenuManager>().lockAllControls);
    }

    [Fact]
    public void BalloonFliesToTheCelebrationsAndBackAndStopsOnHoverOnlyUpThere()
    {
        Commands commands = StartUp();
        // On the ground the balloon keeps moving while hovered, so two readings taken 0.5 s apart
        // differ.
        commands.Run("hover Balloon", "wait 0.5");
        float y = Y("Balloon");
        commands.Run("wait 0.5");
        Assert.NotEqual(y, Y("Balloon"));

        // After the 8 s flight the camera rests at height 10.8, the celebrations view, and its
        // back button is shown.
        commands.Run("click Balloon", "wait 8");
        Assert.Equal(10.8f, Y("Main Camera"), 2);
        Assert.True(Active("CelebrationsEnviroment/CelebrationsBackButton"));
        // The pointer is moved away first so the following hover is a fresh enter; up there the
        // hover freezes the balloon, so its height is unchanged 0.5 s later.
        commands.Run("mouse 960 100", "wait 0.2", "hover Balloon", "wait 0.5");
        y = Y("Balloon");
        commands.Run("wait 0.5");
        Assert.Equal(y, Y("Balloon"));
        // A height above 13 shows the frozen reading was taken with the balloon up in the
        // celebrations view, not on the ground.
        Assert.True(y > 13f);

        commands.Run("click CelebrationsEnviroment/CelebrationsBackButton", "wait 8");
        Assert.Equal(0f, Y("Main Camera"), 2);
        Assert.False(Active("CelebrationsEnviroment"));
        // Below 4, the balloon has come back down with the camera.
        Assert.True(Y("Balloon") < 4f);
    }

    [Fact]
    public void GoingUpFromALessonIndexOpensTheTentStraightAndItsExitLeadsOut()
    {
        Commands commands = StartUp();
        // Up from the lesson index returns to the main menu with the tent already open and the
        // drone hidden.
        commands.Run("load " + CourseLesson1, "wait 3", "click " + Toolbar + "Up", "wait 3");
        Assert.True(Loaded(BuildList.MainMenu));
        Assert.True(Active("InsideTent/LessonButtons/CB Unit 1"));
        Assert.False(Active("Drone"));
        // The unit button is at its resting local position, 1.36 up, not partway through an
        // animation.
        Assert.Equal(new Vector3(0f, 1.36f, 0f), Commands.Find("InsideTent/LessonButtons/CB Unit 1").transform.localPosition);
        commands.Run("click InsideTent/Exit", "wait 3");
        Assert.False(Active("InsideTent"));
        // Leaving through the exit restores the outside environment to full scale and brings the
        // drone back.
        Assert.Equal(Vector3.one, Commands.Find("Level1/MainMenuEnviroment").transform.localScale);
        Assert.True(Active("Drone"));
    }

    // ---- games menu ----

    [Fact]
    public void GameTileShinesAndLoadsItsGameInGameModeAndBackReturns()
    {
        Commands commands = StartUp();
        // 8 s lets the games tent settle before its entrance is clicked; the 2 s after the click
        // let the inside canvas group reach full alpha.
        commands.Run("click " + Town + "SmallTent", "wait 8", "click Game_canvas/Page/Outside/TentEntrance", "wait 2");
        Assert.Equal(1f, Get<CanvasGroup>("Game_canvas/Page/Inside").alpha);
        commands.Run("hover " + Menu + "Spot It/Button", "wait 0.5");
        // Hovering scales the tile to 1.2 and drives its UIShiny effect factor past 0.4.
        Assert.Equal(Vector3.one * 1.2f, Commands.Find(Menu + "Spot It/Button").transform.localScale);
        Assert.True(Get<UIShiny>(Menu + "Spot It/Button").effectFactor > 0.4f);
        commands.Run("click " + Menu + "Spot It/Button", "wait 3");
        // The game mode flag is static on BookNavigation, so it survives scene loads and is
        // checked again after going back to the main menu.
        Assert.True(BookNavigation.isGameMode);
        Assert.True(Loaded(GameScenes.SpotIt));
        Assert.True(Active("Header_canvas/HeaderMode/GameHeader"));

        commands.Run("click Game_canvas/BackToGames", "wait 4");
        Assert.True(Loaded(MenuScenes.Games));
        // Coming back from a game, the menu opens with its title already at height 960, compared
        // to whole units.
        Assert.Equal(960f, Y("Game_canvas/Page/Inside/Title"), 0);
        commands.Run("click Game_canvas/Page/Inside/BackToMainMenu", "wait 3");
        Assert.False(BookNavigation.isGameMode);
        Assert.True(Loaded(BuildList.MainMenu));
    }

    [Fact]
    public void IntroTileRestartsTheProgramAndTheBookOpensAgain()
    {
        Commands commands = StartUp();
        commands.Run("click " + Town + "SmallTent", "wait 8", "click Game_canvas/Page/Outside/TentEntrance", "wait 2");
        // The Intro tile restarts the program; 12 s lets the intro finish before the tent and its
        // first lesson are opened again.
        commands.Run("click Game_canvas/Page/Inside/Intro", "wait 12", "click " + Tent, "wait 4", "click InsideTent/LessonButtons/CB Lesson 1", "wait 4");
        commands.Run("click Game_canvas/Page/Lessons/Lesson 1/Task 1", "wait 4");
        // Loading Task 1 from the reopened lesson index shows that book navigation still works
        // after the restart.
        Assert.True(Loaded(BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Task 1")));
    }

    [Fact]
    public void GamesMenuOpensSlowlyTheFirstTime()
    {
        Commands commands = StartUp();
        Open(commands, MenuScenes.Games);
        commands.Run("wait 3");
        // At 3 s the title is still above 1100 and the camera somewhere between z -29 and -11; by
        // 7 s the camera is at -10 and the title has come down.
        Assert.True(Y("Game_canvas/Page/Inside/Title") > 1100f);
        Assert.InRange(Commands.Find("Main Camera").transform.position.z, -29f, -11f);
        commands.Run("wait 4");
        Assert.Equal(-10f, Commands.Find("Main Camera").transform.position.z, 2);
        Assert.True(Y("Game_canvas/Page/Inside/Title") < 1100f);
    }

    // ---- lesson index ----

    [Fact]
    public void LessonTabsSwitchTheLessonPagesAndTheStarsFollow()
    {
        Commands commands = StartUp();
        commands.Run("load " + CourseLesson1, "wait 3");
        Assert.True(Active("Game_canvas/Page/Lessons/Lesson 1/Task 1"));
        // 0.1 s after the click the tab is grey, and in that state a second click on it is
        // refused.
        commands.Run("click Game_canvas/Page/Tabs/Lesson 3", "wait 0.1");
        Assert.Equal(Color.gray, Get<Image>("Game_canvas/Page/Tabs/Lesson 3").color);
        // Commands.Run returns text that reports a refused click; it is checked by substring.
        Assert.Contains("refused", commands.Run("click Game_canvas/Page/Tabs/Lesson 3"));
        commands.Run("wait 1.5");
        Assert.False(Active("Game_canvas/Page/Lessons/Lesson 1"));
        Assert.True(Active("Game_canvas/Page/Lessons/Lesson 3"));
        // After the 1.5 s change the stars' underscore stands under the third tab, at x 1360.
        Assert.Equal(1360f, Commands.Find("Game_canvas/Page/Stars/UnderScore").transform.position.x, 0);
    }

    [Fact]
    public void LessonIndexReopensTheLastLessonsTab()
    {
        Commands commands = StartUp();
        commands.Run("load " + BuildList.BookPage("Coursebook", "Unit 1/Unit 1"), "wait 3", "click LessonTabs/Lesson 2", "wait 3");
        Assert.True(Active("Game_canvas/Page/Lessons/Lesson 2"));
        Assert.False(Active("Game_canvas/Page/Lessons/Lesson 1"));
        // Opening the unit index directly, not by going up from a task, leaves the last task's
        // lesson index at -1.
        Assert.Equal(-1, BookNavigation.lessonIndexOfLastTask);

        // Going up from Task 1 of Lesson 1 selects Lesson 1's tab, overriding the Lesson 2 tab
        // that was open before.
        commands.Run("load " + BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Task 1"), "wait 3", "click " + Toolbar + "Up", "wait 3");
        Assert.True(Active("Game_canvas/Page/Lessons/Lesson 1/Task 1"));
        Assert.False(Active("Game_canvas/Page/Lessons/Lesson 2"));
    }

    [Fact]
    public void StampingHandStampsTheTaskDotsAndStopsOnATabChange()
    {
        Commands commands = StartUp();
        // Open waits for the scene, so the 3 s here and the 1.3 s below time the hand's run from
        // the load itself.
        Open(commands, CourseLesson1);
        commands.Run("wait 3");
        Assert.Contains("audio: play Stamp", Printed());
        Assert.True(Get<Image>("Game_canvas/Page/Lessons/Lesson 1/Task 1/Dot").enabled);
        Assert.False(Active("Game_canvas/Page/StampingHand"));

        commands = StartUp();
        Open(commands, CourseLesson1);
        // At 1.3 s the hand is still out; switching tabs then stops it before any stamp sound is
        // printed.
        commands.Run("wait 1.3");
        Assert.True(Active("Game_canvas/Page/StampingHand"));
        commands.Run("click Game_canvas/Page/Tabs/Lesson 2", "wait 2");
        Assert.DoesNotContain("audio: play Stamp", Printed());
        Assert.False(Active("Game_canvas/Page/StampingHand"));

        commands = StartUp();
        // On a workbook lesson page the dot is shown without the hand ever being printed.
        commands.Run("load " + BuildList.BookPage("Workbook", "Unit 1/Lesson 1/Lesson 1"), "wait 4");
        Assert.DoesNotContain("StampingHand", Printed());
        Assert.True(Get<Image>("Game_canvas/Page/Task 1/Dot").enabled);
    }

    [Fact]
    public void SlappingHandRevealsEachPosterTabAndPostersGrowOnHover()
    {
        Commands commands = StartUp();
        Open(commands, MenuScenes.Posters);
        commands.Run("wait 1");
        // One second in, the hand has revealed only part of the first group: between 1 and 8 of
        // its children are still inactive.
        Assert.InRange(Commands.Find("Game_canvas/Page/PosterGroup0").transform.childCount - CountActive("Game_canvas/Page/PosterGroup0"), 1, 8);
        commands.Run("wait 4");
        // After 5 s all nine posters of the group are shown, and the tab already open refuses a
        // click.
        Assert.Equal(9, CountActive("Game_canvas/Page/PosterGroup0"));
        Assert.Contains("refused", commands.Run("click Game_canvas/Page/Tabs/Posters 1"));
        commands.Run("click Game_canvas/Page/Tabs/Posters 2", "wait 1");
        Assert.False(Active("Game_canvas/Page/PosterGroup0"));
        Assert.InRange(CountActive("Game_canvas/Page/PosterGroup1"), 1, 8);
        // The poster path contains a space, so it is quoted in the command.
        commands.Run("wait 4", "hover \"Game_canvas/Page/PosterGroup1/Poster 12\"", "wait 0.5");
        Assert.Equal(9, CountActive("Game_canvas/Page/PosterGroup1"));
        // The hovered poster grows to 1.6 while another poster of the same group shrinks to 0.2.
        Assert.Equal(1.6f, Commands.Find("Game_canvas/Page/PosterGroup1/Poster 12").transform.localScale.x, 2);
        Assert.Equal(0.2f, Commands.Find("Game_canvas/Page/PosterGroup1/Poster 10").transform.localScale.x, 2);
    }

    static int CountActive(string path)
    {
        int count = 0;
        // Counts only direct children whose own active flag is set, whatever the parent's state;
        // grandchildren are not counted.
        foreach (Transform child in Commands.Find(path).transform)
        {
            count += child.gameObject.activeSelf ? 1 : 0;
        }
        return count;
    }
}
