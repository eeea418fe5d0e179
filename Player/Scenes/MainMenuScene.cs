using UnityEngine;

// Build index 2, the main menu ("tent"), as small as the start needs: its PageManager with MainMenuLogic (no
// toolbars) and links into the book. The main menu's own job replaces it.
public static class MainMenuScene
{
    public static void Build()
    {
        Page page = Page.Begin("Main Menu", false, false);
        page.module.AddComponent<MainMenuLogic>();
        page.Link("Coursebook", BuildList.BookPage("Coursebook", "Contents"), -600f, 0f);
        page.Link("Activity Book", BuildList.BookPage("Workbook", "Contents"), -200f, 0f);
        page.Link("Reviews", BuildList.Reviews("Coursebook"), 200f, 0f);
        page.Link("Videos", BuildList.Videos, 600f, 0f);
    }
}
