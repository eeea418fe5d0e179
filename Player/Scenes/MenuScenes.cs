/*
 * Builds two main-menu pages, Games and Posters, each registered by its path. Both open through
 * Page.Begin with no task and no toolbars, so page.area is also the content, and both get a
 * MainMenuLogic. The Games page stacks an Outside layer with the tent entrance over an Inside
 * layer faded to alpha 0, whose CanvasGroup goes to GoToInsideTent. Inside are the lights, six
 * game tiles, the title and the buttons, all with 5-second delays. The Posters page pairs each tab
 * with its poster group by list index in TabController, and gives each group's CanvasGroup to
 * SlappingHand.
 */
using System.Collections.Generic;
using Coffee.UIEffects;
using UnityEngine;
using UnityEngine.UI;

// The pages the main menu opens besides the book: the games menu (the camera flies to the games tent, a press
// on its entrance goes in; the game tiles slide in, shine on hover and load their games, which it puts in game mode)
// and the posters (two tabs of nine posters that the slapping hand reveals; a poster grows on hover).
public static class MenuScenes
{
    public const string Games = "Assets/Scenes/Prejunior/Games.unity";
    public const string Posters = "Assets/Scenes/Prejunior/Posters.unity";

    public static void Register()
    {
        StandIn.RegisterScene(Games, BuildGames);
        StandIn.RegisterScene(Posters, BuildPosters);
    }

    static void BuildGames()
    {
        Page page = Page.Begin("Games", false, false);
        page.module.AddComponent<MainMenuLogic>();
        page.module.AddComponent<EnableGameMode>();
        // The camera starts at (0, 2, -30), and the end point given to the controller lies at (0,
        // 0, -10), 20 units nearer the page.
        Camera camera = Kit.MainCamera(new Vector3(0f, 2f, -30f));
        camera.fieldOfView = 31.1f;
        GameObject endPoint = new GameObject("CameraEndPoint");
        endPoint.transform.position = new Vector3(0f, 0f, -10f);
        camera.gameObject.AddComponent<GamesMenuCameraController>().cameraEndPoint = endPoint.transform;

        for (int i = 0; i < 2; i++)
        {
            // Two glows at x -400 and 400, not raycast targets.
            Image glow = Kit.Image("Glow " + i, page.area, -400f + 800f * i, 0f, 300f, 300f, "Glow");
            glow.raycastTarget = false;
            glow.gameObject.AddComponent<GlowAndMove>();
        }
        GameObject outside = Kit.Ui("Outside", page.area, 0f, 0f, 1920f, 1080f);
        GameObject inside = Kit.Ui("Inside", page.area, 0f, 0f, 1920f, 1080f);
        CanvasGroup insideGroup = inside.AddComponent<CanvasGroup>();
        // At alpha 0 the inside menu is invisible while the outside shows; GoToInsideTent receives
        // this group.
        insideGroup.alpha = 0f;
        RawImage entrance = Kit.Ui("TentEntrance", outside.transform, 0f, -200f, 300f, 300f).AddComponent<RawImage>();
        entrance.texture = Kit.Sprite("Games tent").texture;
        entrance.gameObject.AddComponent<GoToInsideTent>().InsideCanvas = insideGroup;

        // the menu: children 0-2 the lights, 3-8 the tiles (the delays GameMenuSetCustomDelays shortens in game mode)
        GameObject menu = Kit.Ui("Menu", inside.transform, 0f, 0f, 1920f, 1080f);
        for (int i = 0; i < 3; i++)
        {
            // Three lights at x -600, 0 and 600 along the top (y 420), not raycast targets.
            Image light = Kit.Image("Light " + i, menu.transform, -600f + 600f * i, 420f, 200f, 60f, "Light");
            light.raycastTarget = false;
            ChangeImageAlpha alpha = light.gameObject.AddComponent<ChangeImageAlpha>();
            // A numberOfLoops of -1 is handed to each ChangeImageAlpha, with a 5-second delay.
            alpha.numberOfLoops = -1;
            alpha.delayValue = 5f;
        }
        // The order fixes the grid: column i % 3 gives x -500, 0 or 500, and row i / 3 gives y 120
        // or -260. FindIt lands top left and NameIt bottom right.
        string[] games = { GameScenes.FindIt, GameScenes.SpotIt, GameScenes.Griniaris, GameScenes.SnakesAndLadders, GameScenes.CoinBoard, GameScenes.NameIt };
        for (int i = 0; i < games.Length; i++)
        {
            float x = -500f + 500f * (i % 3);
            // Each path must begin with GameScenes.Folder; the name is what is left after that
            // prefix, without ".unity". It names the tile, its sprite and its text.
            string name = games[i].Substring(GameScenes.Folder.Length).Replace(".unity", "");
            GameObject tile = Kit.Ui(name, menu.transform, x, 120f - 380f * (i / 3), 400f, 300f);
            Image shadow = Kit.Image("Shadow", tile.transform, 10f, -10f, 400f, 300f, "Tile shadow");
            shadow.raycastTarget = false;
            Image button = Kit.Image("Button", tile.transform, 0f, 0f, 400f, 300f, name);
            button.gameObject.AddComponent<UIShiny>();
            Kit.Text("Text", button.transform, name, 0f, 0f, 380f, 80f);
            GameButton game = tile.AddComponent<GameButton>();
            game.myButton = button.gameObject;
            game.gameScenePath = games[i];
            // shadowRect is handed over through Kit.Set by field name.
            Kit.Set(game, "shadowRect", shadow.rectTransform);
            game.shineStartPosition = 0f;
            game.shineEndPosition = 1f;
            // The shadow start (10, -10) matches where the shadow is placed; the end (25, -25)
            // pushes it further out.
            game.shadowStartPosition = new Vector2(10f, -10f);
            game.shadowEndPosition = new Vector2(25f, -25f);
            SlideImageInPlace slide = tile.AddComponent<SlideImageInPlace>();
            // Each tile slides in from 2000 to the left of its final x over 1 second, after a
            // 5-second delay.
            slide.startingX = x - 2000f;
            slide.endingX = x;
            slide.slideTime = 1f;
            slide.delayTime = 5f;
        }
        TitleBounce title = Kit.Image("Title", inside.transform, 0f, 700f, 800f, 120f, "Games title").gameObject.AddComponent<TitleBounce>();
        // The title starts at y 700 and is given a target y of 420, the lights' row.
        title.targetY = 420;
        title.delayTime = 5f;
        Image back = Kit.Image("BackToMainMenu", inside.transform, -860f, 460f, 120f, 120f);
        BackToMainMenuButton backButton = back.gameObject.AddComponent<BackToMainMenuButton>();
        backButton.delayTime = 5f;
        // The Intro button calls GoToSceneID on a GoToScene added to the Inside layer.
        Kit.Button("Intro", inside.transform, 860f, 460f, 120f, 120f, null).onClick.AddListener(inside.AddComponent<GoToScene>().GoToSceneID);
        GameMenuSetCustomDelays delays = menu.AddComponent<GameMenuSetCustomDelays>();
        delays.titleBounce = title;
        delays.backToMainMenuButton = backButton;
    }

    static void BuildPosters()
    {
        Page page = Page.Begin("Posters", false, false);
        page.module.AddComponent<MainMenuLogic>();
        GameObject tabs = Kit.Ui("Tabs", page.area, 0f, 440f, 800f, 100f);
        TabController tabController = tabs.AddComponent<TabController>();
        tabController.selectedTabTexture = Kit.Sprite("Tab selected").texture;
        tabController.unSelectedTabTexture = Kit.Sprite("Tab").texture;
        // The hand hangs from the game canvas, not the page area, at (-1260, -840). That is beyond
        // the page area's half sizes of 960 and 540, so it starts out of view.
        Image hand = Kit.Image("SlappingHand", page.gameCanvas.transform, -1260f, -840f, 150f, 150f);
        hand.raycastTarget = false;
        Kit.Ui("Palm", hand.transform, 0f, -50f, 100f, 40f);
        SlappingHand slapping = hand.gameObject.AddComponent<SlappingHand>();
        slapping.audioSource = hand.gameObject.AddComponent<AudioSource>();
        slapping.audioSource.playOnAwake = false;
        slapping.clip = Kit.Clip("Slap", 0.3f);
        for (int g = 0; g < 2; g++)
        {
            // The for variable is one variable shared by all iterations; copying it gives each
            // tab's lambda its own group number.
            int group = g;
            RawImage tab = Kit.Ui("Posters " + (g + 1), tabs.transform, -200f + 400f * g, 0f, 360f, 90f).AddComponent<RawImage>();
            // Tab 0 starts selected: selected texture, black text, and not a raycast target so it
            // cannot be pressed again. Tab 1 is white and clickable.
            tab.texture = g == 0 ? tabController.selectedTabTexture : tabController.unSelectedTabTexture;
            tab.raycastTarget = g != 0;
            Kit.Text("Text", tab.transform, "Posters " + (g + 1), 0f, 0f, 300f, 80f).color = g == 0 ? Color.black : Color.white;
            tab.gameObject.AddComponent<ChangeTabRequest>();
            // A tab press starts the slap for that tab's group.
            tab.gameObject.AddComponent<Button>().onClick.AddListener(() => slapping.ActivateSlappingHand(group));
            // Tabs[g] here and Pages[g] below share index g, which pairs each tab with its group.
            tabController.Tabs.Add(tab);

            GameObject posters = Kit.Ui("PosterGroup" + g, page.area, 0f, -60f, 1500f, 840f);
            PageController pageController = posters.AddComponent<PageController>();
            pageController.pages = new RectTransform[9];
            for (int i = 0; i < 9; i++)
            {
                // A 3x3 grid: x is -500, 0 or 500 and y is 280, 0 or -280. Numbers run 9g + i + 1,
                // so group 1 holds Posters 10 to 18.
                Image poster = Kit.Image("Poster " + (9 * g + i + 1), posters.transform, -500f + 500f * (i % 3), 280f - 280f * (i / 3), 240f, 240f);
                poster.gameObject.AddComponent<PageComponent>();
                pageController.pages[i] = poster.rectTransform;
            }
            // Only group 0 starts active, matching the selected tab 0.
            posters.SetActive(g == 0);
            tabController.Pages.Add(posters);
            if (g == 0)
            {
                // Each group's CanvasGroup goes to SlappingHand as PosterGroup0 or PosterGroup1.
                slapping.PosterGroup0 = posters.AddComponent<CanvasGroup>();
            }
            else
            {
                slapping.PosterGroup1 = posters.AddComponent<CanvasGroup>();
            }
        }
    }
}
