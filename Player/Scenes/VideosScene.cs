using UnityEngine;

// The videos page (VideoLogic) without the toolbars; its own button goes back to the main menu.
public static class VideosScene
{
    public static void Build()
    {
        Page page = Page.Begin("Videos", false, false);
        page.module.AddComponent<VideoLogic>();
        page.Text("Screen", "Video 1", 0f, 100f);
        page.Link("Back", BuildList.MainMenu, -800f, 450f);
    }
}
