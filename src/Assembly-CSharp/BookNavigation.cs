using ReadWriteCsv;
using TMPro;
using UIEffectNamespace;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class BookNavigation
{
    // the main menu (the tent): the first page of the build list, the one GameMaster.NavigateHome loads;
    // the scenes before it are the intro and the UI scene
    const int MainMenuBuildIndex = 2;

    // the page loaded now; until a page is loaded, the main menu that the start opens beside the UI scene
    static string loadedModulePath;
    public static string LoadedModulePath
    {
        get { return loadedModulePath ?? SceneUtility.GetScenePathByBuildIndex(MainMenuBuildIndex); }
        set { loadedModulePath = value; }
    }
    public static bool goStraightToTent;
    public static bool isGameMode;
    public static bool isReviewMode;
    public static int lessonIndexOfLastTask = -1;

    public static int GetNextScene()
    {
        int nextIndex = SceneUtility.GetBuildIndexByScenePath(LoadedModulePath) + 1;
        if (nextIndex >= SceneManager.sceneCountInBuildSettings)
        {
            return -1;
        }
        return nextIndex;
    }

    public static int GetPreviousScene()
    {
        int previousIndex = SceneUtility.GetBuildIndexByScenePath(LoadedModulePath) - 1;
        if (previousIndex < MainMenuBuildIndex)
        {
            return -1;
        }
        return previousIndex;
    }

    // the lesson page of the task, opened at the task's lesson tab
    public static int LoadGoUpSceneFromTask(PageManager pageManager)
    {
        lessonIndexOfLastTask = pageManager.LessonIndex;
        return SceneUtility.GetBuildIndexByScenePath(pageManager.TasksLessonPath);
    }

    // the same page in the other book; a task that the other book lacks goes to the other book's lesson page
    public static int GetTheOtherBookTypeScene(PageManager pageManager)
    {
        int buildIndex = SceneUtility.GetBuildIndexByScenePath(OtherBookPath(pageManager.gameObject.scene.path));
        if (buildIndex == -1 && pageManager.IsTask)
        {
            buildIndex = SceneUtility.GetBuildIndexByScenePath(OtherBookPath(pageManager.TasksLessonPath));
        }
        return buildIndex;
    }

    static string OtherBookPath(string path)
    {
        if (path.Contains("Coursebook"))
        {
            return path.Replace("Coursebook", "Workbook");
        }
        return path.Replace("Workbook", "Coursebook");
    }
}
