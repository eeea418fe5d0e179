/*
 * Checks the app's opening and its book navigation by running text commands such as wait, click
 * and load against the running game. After each run it asserts on which scenes are loaded, on
 * fields of the object Master() returns and on printed output. The transition test seeds Unity's
 * random generator twice with the same value, so it can work out beforehand which enter animation
 * the transition will pick. The last test registers seven scene paths so that BookNavigation's
 * index look-ups can be checked against known positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The intro, the book's pages, the transitions; and BookNavigation's look-ups on a small build list.
public class StartTests
{
    [Fact]
    public void IntroPlaysItsLogoThenOpensTheUISceneAndTheMainMenu()
    {
        Commands commands = Start();
        commands.Run("wait 1");
        Assert.True(Loaded(BuildList.Intro));
        Assert.NotNull(Object.FindObjectOfType<TweenLogoAnimation>().LogoAnimationCoroutine);
        // One second plus eleven makes twelve in all, which covers the logo animation. By then the
        // intro scene is unloaded rather than left underneath, and both UI and MainMenu are
        // loaded.
        commands.Run("wait 11");
        Assert.False(Loaded(BuildList.Intro));
        Assert.True(Loaded(BuildList.UI));
        Assert.True(Loaded(BuildList.MainMenu));
        Assert.Contains("audio: play Intro music", Printed());
    }

    [Fact]
    public void AClickOnTheIntroSkipsToTheSameEnd()
    {
        Commands commands = Start();
        // The click comes one second in, and only three more seconds are waited, against twelve
        // without a click. The skip therefore reaches the same scenes much sooner.
        commands.Run("wait 1", "click Intro_canvas/IntroPage", "wait 3");
        Assert.False(Loaded(BuildList.Intro));
        Assert.True(Loaded(BuildList.UI));
        Assert.True(Loaded(BuildList.MainMenu));
    }

    [Fact]
    public void TheToolbarStepsThroughTheBookAndReachesThePagesModule()
    {
        Commands commands = StartAt(BuildList.BookPage("Coursebook", "Contents"));
        Assert.Equal(Modules.Contents, Master().moduleLogic.ReturnModuleType());
        Assert.False(Master().isSceneATask);
        // Three Next presses from Contents, each followed by a 3-second wait, land on Unit
        // 1/Lesson 1/Task 1. That page is flagged as a task, unlike Contents.
        commands.Run("click " + Toolbar + "Next", "wait 3", "click " + Toolbar + "Next", "wait 3", "click " + Toolbar + "Next", "wait 3");
        Assert.True(Loaded(BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Task 1")));
        Assert.True(Master().isSceneATask);
        // The expected text joins its two words with Environment.NewLine, so the exact string
        // depends on the platform's newline.
        Assert.Equal("Back to" + System.Environment.NewLine + "Lesson", Master().UpwardsInfo.text);

        commands.Run("click " + Toolbar + "ShowAllSocket/ShowAll", "wait 1");
        Assert.NotNull(Commands.Find("Game_canvas/Page/ZoomArea/Content/Answer 1"));
        // Reset takes away what ShowAll revealed, so Answer 1 can no longer be found.
        commands.Run("click " + Toolbar + "ResetSocket/Reset", "wait 3");
        Assert.Null(Commands.Find("Game_canvas/Page/ZoomArea/Content/Answer 1"));

        // Back from the task page goes to its lesson page, not to Contents.
        commands.Run("click " + Toolbar + "Back", "wait 3");
        Assert.True(Loaded(BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Lesson 1")));
        // BookType keeps the same unit and lesson path but switches the folder to Workbook.
        commands.Run("click " + Toolbar + "BookTypeSocket/BookType", "wait 4");
        Assert.True(Loaded(BuildList.BookPage("Workbook", "Unit 1/Lesson 1/Lesson 1")));
        Assert.False(Master().isBookTypeCourseBook);
        // Next and then Up, done from the Workbook lesson, bring it back to that same lesson.
        commands.Run("click " + Toolbar + "Next", "wait 3", "click " + Toolbar + "Up", "wait 3");
        Assert.True(Loaded(BuildList.BookPage("Workbook", "Unit 1/Lesson 1/Lesson 1")));
        commands.Run("click " + Toolbar + "Home", "wait 3");
        Assert.True(Loaded(BuildList.MainMenu));
        Assert.False(Master().isUIVisible);
    }

    [Fact]
    public void EachTransitionRunsForTheLengthItReportsWhileTheIndicatorCounts()
    {
        Commands commands = StartUp();
        SceneTransition transition = Object.FindObjectOfType<SceneTransition>();
        // Both loads alternate between two pages, so every pass is a real page change and one pass
        // is made per animation.
        for (int i = 0; i < transition.randomAnimations.Count; i++)
        {
            // The generator is seeded with i, one index is drawn, and it is seeded with i again.
            // This assumes the transition draws its own index with the same call after the same
            // seed, so the expected child is known in advance; for i = 0 both draws start from
            // seed 0.
            Random.InitState(i);
            int picked = Random.Range(0, transition.randomAnimations.Count);
            Random.InitState(i);
            float start = Time.time;
            commands.Run("load " + BuildList.BookPage("Coursebook", i % 2 == 0 ? "Contents" : "Unit 1/Unit 1"));
            Assert.Same(transition.transform.GetChild(0).GetChild(picked).gameObject, transition.animator);
            float length = transition.ReturnLengthOfEnterAnimation();
            while (!Master().LoadingPageComplete)
            {
                StandIn.Frame();
            }
            // The load may finish no sooner than the enter animation's reported length, and at
            // most 0.2 s after it.
            Assert.InRange(Time.time - start, length, length + 0.2f);
            commands.Run("wait 2");
        }
        // After all the loads have finished, the percentage label is left empty.
        Assert.Equal("", Master().loadingAnimationIndicator.percentageText.text);
    }

    [Fact]
    public void BookNavigationLooksUpNeighboursTheLessonAndTheOtherBook()
    {
        Reset();
        string[] paths =
        {
            "Assets/Scenes/Intro.unity", "Assets/Scenes/UI.unity", "Assets/Scenes/Menu.unity",
            "Assets/Scenes/Coursebook/Lesson 1.unity", "Assets/Scenes/Coursebook/Task 1.unity",
            "Assets/Scenes/Workbook/Lesson 1.unity", "Assets/Scenes/Workbook/Task 1.unity"
        };
        foreach (string path in paths)
        {
            // Every registered scene builds a PageManager whose TasksLessonPath is paths[3], the
            // Coursebook lesson, so loading index 4 gives a task that points up to index 3.
            StandIn.RegisterScene(path, () => new GameObject("PageManager").AddComponent<PageManager>().TasksLessonPath = paths[3]);
        }
        BookNavigation.LoadedModulePath = paths[2];
        // From the menu at index 2 there is no previous book page, so the result is -1; the next
        // page is index 3, the first book page.
        Assert.Equal(-1, BookNavigation.GetPreviousScene());
        Assert.Equal(3, BookNavigation.GetNextScene());
        BookNavigation.LoadedModulePath = paths[4];
        Assert.Equal(3, BookNavigation.GetPreviousScene());
        // From Coursebook Task 1 at index 4, the next index is 5, the Workbook lesson. The look-up
        // follows the build order even when that crosses from one book into the other.
        Assert.Equal(5, BookNavigation.GetNextScene());
        SceneManager.LoadScene(4);
        PageManager task = Object.FindObjectOfType<PageManager>();
        Assert.Equal(3, BookNavigation.LoadGoUpSceneFromTask(task));
        // The other book's page for index 4 is index 6, the Task 1 with the same file name under
        // the Workbook folder.
        Assert.Equal(6, BookNavigation.GetTheOtherBookTypeScene(task));
        BookNavigation.LoadedModulePath = paths[6];
        // Index 6 is the last entry, so there is no next page and the result is -1.
        Assert.Equal(-1, BookNavigation.GetNextScene());
    }
}
