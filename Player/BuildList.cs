using UnityEngine;
using UnityEngine.SceneManagement;

// The build list, as Unity's build settings held it (index = order registered): 0 the intro, 1 the UI scene with the
// GameMaster, 2 the main menu, then the book's pages in book order (BookNavigation steps through them by index),
// Coursebook before Activity Book (Workbook), then the videos and the reviews.
public static class BuildList
{
    public const string Intro = "Assets/Scenes/Intro.unity";
    public const string UI = "Assets/Scenes/UI.unity";
    public const string MainMenu = "Assets/Scenes/Prejunior/Main Menu.unity";
    public const string Videos = "Assets/Scenes/Prejunior/Videos.unity";

    static readonly string[] Books = { "Coursebook", "Workbook" };

    public static string BookPage(string book, string page)
    {
        return "Assets/Scenes/Prejunior/" + book + "/" + page + ".unity";
    }

    public static string Reviews(string book)
    {
        return "Assets/Scenes/Prejunior/Reviews/" + book + "/" + book + " Reviews.unity";
    }

    public static void Register()
    {
        StandIn.RegisterScene(Intro, IntroScene.Build);
        StandIn.RegisterScene(UI, UIScene.Build);
        StandIn.RegisterScene(MainMenu, MainMenuScene.Build);
        foreach (string book in Books)
        {
            string lesson1 = BookPage(book, "Unit 1/Lesson 1/Lesson 1");
            StandIn.RegisterScene(BookPage(book, "Contents"), () => ContentsScene.Build(book));
            StandIn.RegisterScene(BookPage(book, "Unit 1/Unit 1"), () => UnitScene.Build(book));
            StandIn.RegisterScene(lesson1, () => LessonScene.Build(book, 1, "Task 1"));
            if (book == "Coursebook")
            {
                StandIn.RegisterScene(BookPage(book, "Unit 1/Lesson 1/Task 1"), () => ShowTaskScene.Build(lesson1));
            }
            else
            {
                StandIn.RegisterScene(BookPage(book, "Unit 1/Lesson 1/Task 1"), () => StaticTaskScene.Build(lesson1));
            }
            StandIn.RegisterScene(BookPage(book, "Unit 1/Lesson 2/Lesson 2"), () => LessonScene.Build(book, 2));
            StandIn.RegisterScene(BookPage(book, "Grammar Reference"), () => GrammarReferenceScene.Build(book));
        }
        StandIn.RegisterScene(Videos, VideosScene.Build);
        foreach (string book in Books)
        {
            StandIn.RegisterScene(Reviews(book), () => ReviewsScene.Build(book));
        }
        WordPages.Register();
        CircleAndColourPages.Register();
        DragAndDropPages.Register();
        GameScenes.Register();
        MatchShowReadPages.Register();
        ChoicePages.Register();
        FlashcardScenes.Register();
        MenuScenes.Register();
        PhonicsAndWheels.Register();
        SettingsAudioTimer.Register();
        WhiteboardTools.Register();
        VideoAndPopUps.Register();
        LinesAndTools.Register();
    }

    // DESIGN's `load PATH|INDEX`: a page (the main menu and after) through GameMaster.LoadSceneByPath once the UI
    // scene is up, as the program opens pages; anything else as the editor's Play button does.
    public static void Load(string pathOrIndex)
    {
        pathOrIndex = pathOrIndex.Trim().Trim('"');
        int index;
        if (!int.TryParse(pathOrIndex, out index))
        {
            index = SceneUtility.GetBuildIndexByScenePath(pathOrIndex);
        }
        if (index < 0 || index >= SceneManager.sceneCountInBuildSettings)
        {
            StandIn.Print("load: no scene " + pathOrIndex + " in the build list");
            return;
        }
        GameObject master = GameObject.FindGameObjectWithTag("GameMaster");
        if (master != null && index >= 2)
        {
            GameMaster gameMaster = master.GetComponent<GameMaster>();
            if (!gameMaster.LoadingPageComplete)
            {
                StandIn.Print("load: a page is loading; try again after it");
                return;
            }
            gameMaster.LoadSceneByPath(SceneUtility.GetScenePathByBuildIndex(index));
            return;
        }
        ResetBook();
        SceneManager.LoadScene(index, LoadSceneMode.Single);
    }

    // Play starts afresh: the book's static state as a new start has it
    public static void ResetBook()
    {
        BookNavigation.LoadedModulePath = null;
        BookNavigation.goStraightToTent = false;
        BookNavigation.isGameMode = false;
        BookNavigation.isReviewMode = false;
        BookNavigation.lessonIndexOfLastTask = -1;
    }
}
