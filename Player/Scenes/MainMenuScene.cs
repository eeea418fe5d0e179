/*
 * Builds the main menu in code. The page and its MainMenuManager come first, then the camera with
 * its resolution helper and the eyes, the static backdrop, three layer roots, and each clickable
 * item. Item makes every item from a sprite, a rectangular collider and a MainMenuItemActions
 * pointing at the manager, and each item then gets its own actions component. The inactive
 * celebration and video areas, the tent's inside and the posters' exit screen follow. Most
 * components are wired through the manager's fields, and InsideTent reads
 * manager.StaticEnviroment, so that field must be set before InsideTent is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

// Build index 2, the main menu: a 2D world seen by an orthographic camera (100 pixels a unit, (0,0) at the
// screen's centre) with the items as sprites with colliders (MainMenuItemActions and their *Actions), the tent's
// inside with its lesson buttons, the video boards the drone pans to and the celebrations the balloon flies to;
// its PageManager holds MainMenuLogic.
public static class MainMenuScene
{
    public const string Phonics = "Assets/Scenes/Prejunior/Phonics.unity";

    public static void Build()
    {
        Page page = Page.Begin("Main Menu", false, false);
        page.module.AddComponent<MainMenuLogic>();
        MainMenuManager manager = new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
        // Passed to the manager as its LeanTween easing.
        manager.myType = LeanTweenType.easeInOutCubic;

        // Sprites are placed at z 0, 20 units from the camera's z of -20.
        Camera camera = Kit.MainCamera(new Vector3(0f, 0f, -20f));
        GameObject cameraObject = camera.gameObject;
        camera.orthographic = true;
        // This is half the view's height: 5.4 units up and down give 10.8 units, or 1080 pixels at
        // 100 pixels a unit, and 19.2 units across at 16:9.
        camera.orthographicSize = 5.4f;
        // The resolution helper gets the camera, the page's canvas, the manager and, a few lines
        // below, the sky's renderer.
        CameraMainScreenResolution resolution = cameraObject.AddComponent<CameraMainScreenResolution>();
        resolution.myMainCamera = camera;
        resolution.canvasForResolutionCheck = page.gameCanvas.gameObject;
        resolution.mainMenuManager = manager;
        manager.myCamera = cameraObject;
        manager.cameraScreenResolution = resolution;
        // The eyes are children of the camera, so they move with it.
        manager.eyesController = Eyes(cameraObject.transform);

        GameObject statics = new GameObject("StaticEnviroment");
        manager.StaticEnviroment = statics;
        GameObject sky = Sprite("Sky", statics.transform, 0f, 0f);
        sky.transform.localScale = new Vector3(480f, 270f, 1f); // the 4-pixel placeholder as the 19.2 x 10.8 background
        resolution.rink = sky.GetComponent<SpriteRenderer>();
        manager.sky = sky;
        manager.cityLine = Sprite("CityLine", statics.transform, 0f, -3f);
        manager.cityLine2 = Sprite("CityLine2", statics.transform, 0f, -3.5f);
        manager.cloud1 = Sprite("Cloud1", statics.transform, -3f, 4f);
        manager.cloud2 = Sprite("Cloud2", statics.transform, 3f, 4.2f);
        manager.birdController = Sprite("Birds", statics.transform, 0f, 3f);

        // Three layer roots: Level3 holds the hills, Level2 the town, and Level1 the tent group
        // and the video area.
        manager.Level3 = new GameObject("Level3");
        Sprite("Hills", manager.Level3.transform, 0f, -2f);
        manager.Level2 = new GameObject("Level2");
        Transform town = new GameObject("Town").transform;
        town.SetParent(manager.Level2.transform, false);
        manager.Level1 = new GameObject("Level1");
        // The tent group sits at y -4.37, so the tent at local 3.37 is at world y -1.0 and the
        // sign at local 5.9 is at 1.53.
        GameObject tentGroup = Sprite("MainMenuEnviroment", manager.Level1.transform, 0f, -4.37f);
        manager.MainMenuEnviroment = tentGroup;
        GameObject videoArea = Kit.Inactive(new GameObject("VideoArea"));
        videoArea.transform.SetParent(manager.Level1.transform, false);
        // The video area is about one view width (19.2 units) right of the tent group's root and
        // starts inactive.
        videoArea.transform.localPosition = new Vector3(19.1f, 0f, 0f);

        LessonsSignController sign = Sprite("LessonsSign", tentGroup.transform, 0f, 5.9f).AddComponent<LessonsSignController>();
        // Two letters of two lamps each, matching the four lamps below at x -0.6, -0.2, 0.2 and
        // 0.6.
        sign.LampsPerLetter = new List<int> { 2, 2 };
        for (int i = 0; i < 4; i++)
        {
            Sprite("Lamp " + i, sign.transform, -0.6f + 0.4f * i, 0f);
        }
        // Item gives each item a centred rectangular collider, 3 x 3 units for the tent.
        GameObject tent = Item("LargeTent", tentGroup.transform, 0f, 3.37f, 3f, 3f, SelectableItems.LargeTentLesson, manager);
        manager.tentLessons = tent;
        tent.AddComponent<Animator>();
        Audio(tent, "Tent music");
        LargeTentLessonActions tentActions = tent.AddComponent<LargeTentLessonActions>();
        tentActions.lessonsSignController = sign;
        tentActions.BannerAnimators = new List<Animator>();
        for (int i = 0; i < 2; i++)
        {
            // Banners at x -2 and 2, 4 units up.
            tentActions.BannerAnimators.Add(Sprite("Banner " + i, tentGroup.transform, -2f + 4f * i, 4f).AddComponent<Animator>());
        }

        // Town items are children of Level2's Town, so they move with that layer.
        GameObject smallTent = Item("SmallTent", town, 3.5f, -3.5f, 2f, 2f, SelectableItems.SmallTentGames, manager);
        smallTent.AddComponent<SmallTentGamesActions>().penguinAnimator = Sprite("Penguin", smallTent.transform, 0f, 0f).AddComponent<Animator>();

        GameObject carousel = Item("Carousel", town, -7f, -3.5f, 2f, 2f, SelectableItems.CarouselPhonics, manager);
        CarouselPhonicsActions carouselActions = carousel.AddComponent<CarouselPhonicsActions>();
        carouselActions.audioSource = carousel.AddComponent<AudioSource>();
        carouselActions.objectMusic = Kit.Clip("Carousel music", 3f);
        // Five horses run from x -0.8 to 0.8 in 0.4 steps. The first three go to the F fields and
        // the last two to the B fields.
        SpriteRenderer[] horses = new SpriteRenderer[5];
        for (int i = 0; i < horses.Length; i++)
        {
            horses[i] = Sprite("Horse " + i, carousel.transform, -0.8f + 0.4f * i, 0f).GetComponent<SpriteRenderer>();
        }
        carouselActions.HorseF1Renderer = horses[0];
        carouselActions.HorseF2Renderer = horses[1];
        carouselActions.HorseF3Renderer = horses[2];
        carouselActions.HorseB1Renderer = horses[3];
        carouselActions.HorseB2Renderer = horses[4];

        GameObject cart = Item("Cart", town, -3.5f, -3.5f, 2f, 2f, SelectableItems.CartFlashCards, manager);
        CartFlashcardsActions cartActions = cart.AddComponent<CartFlashcardsActions>();
        cartActions.audioSource = cart.AddComponent<AudioSource>();
        cartActions.objectMusicList = new List<AudioClip> { Kit.Clip("Cart music 1", 2f), Kit.Clip("Cart music 2", 2f) };
        // The order here fixes the child indices used just below: Lid is child 2, Popcorn child 6
        // and Lamp child 7. Reordering the array breaks those lines.
        string[] cartParts = { "Handle", "Body", "Lid", "Wheel 1", "Wheel 2", "Label", "Popcorn", "Lamp" };
        foreach (string part in cartParts)
        {
            // Only the lid is raised, 1.116 units above the cart's centre.
            Sprite(part, cart.transform, 0f, part == "Lid" ? 1.116f : 0f);
        }
        // A glow goes under the lid with its renderer off; the popcorn starts inactive and the
        // lamp's renderer starts off.
        Sprite("Glow", cart.transform.GetChild(2), 0f, 0f).GetComponent<SpriteRenderer>().enabled = false;
        cart.transform.GetChild(6).gameObject.SetActive(false);
        cart.transform.GetChild(7).GetComponent<SpriteRenderer>().enabled = false;

        GameObject box = Item("Box", town, -4.45f, -0.61f, 2f, 1.5f, SelectableItems.BoxPosters, manager);
        BoxPostersActions boxActions = box.AddComponent<BoxPostersActions>();
        boxActions.audioSource = box.AddComponent<AudioSource>();
        boxActions.objectMusic = Kit.Clip("Box music", 3f);
        // Two local positions 0.8 units apart on y.
        boxActions.positionA = new Vector3(0f, 0f, 0f);
        boxActions.positionB = new Vector3(0f, 0.8f, 0f);
        Sprite("BoxBody", box.transform, 0f, 0f);
        Sprite("Poster", box.transform, 0f, 0f);

        GameObject signStories = Item("Sign", town, 7f, -3.5f, 2f, 2f, SelectableItems.SignStories, manager);
        Sprite("Fox", signStories.transform, 0f, 0f).AddComponent<Animator>();
        signStories.AddComponent<SignStoriesActions>();

        // A null parent leaves the drone and the balloon at the scene's root, outside the three
        // layers.
        GameObject drone = Item("Drone", null, 7.45f, 3.24f, 1.6f, 1f, SelectableItems.DroneVideos, manager);
        Audio(drone, "Drone");
        // Four drone frames here; the balloon below gets two.
        drone.AddComponent<DroneVideoActions>().droneSprites = new List<Sprite>(Kit.Sprites("Drone", 4));
        manager.drone = drone;

        GameObject balloon = Item("Balloon", null, -7.7f, 2.2f, 1.6f, 2.4f, SelectableItems.BallonCelebrations, manager);
        Audio(balloon, "Burner");
        Sprite("Basket", balloon.transform, 0f, -1f);
        Sprite("Flame", balloon.transform, 0f, -0.6f).GetComponent<SpriteRenderer>().enabled = false;
        BallonCelebrationsActions balloonActions = balloon.AddComponent<BallonCelebrationsActions>();
        // The balloon's actions get the same canvas the resolution helper checks.
        balloonActions.canvasForResolutionCheck = page.gameCanvas.gameObject;
        balloonActions.ballonSprites = new List<Sprite>(Kit.Sprites("Balloon", 2));
        manager.ballon = balloon;

        GameObject celebrations = Kit.Inactive(new GameObject("CelebrationsEnviroment"));
        manager.CelebrationsEnviroment = celebrations.transform;
        // With 14, the left row gets 14 lights and the right row 15; the video back sign below
        // gets 15 and 16.
        GameObject celebrationsBack = BackButton("CelebrationsBackButton", celebrations.transform, 14, new Vector3(8.12f, 1.14f, 0f));
        CelebrationsMenuBackButton celebrationsBackButton = celebrationsBack.AddComponent<CelebrationsMenuBackButton>();
        celebrationsBackButton.ballonCelebrationsActions = balloonActions;
        // The MainMenuItemActions that Item added to the balloon.
        celebrationsBackButton.mainMenuItemActions = balloon.GetComponent<MainMenuItemActions>();

        // Placed inside the video area, so it is inactive along with it.
        GameObject videoBack = BackButton("VideoBackButton", videoArea.transform, 15, new Vector3(-8f, 4f, 0f));
        videoBack.AddComponent<VideoMenuBackButton>().mainMenuManager = manager;
        VideoBoards(page, manager);

        InsideTent(manager);

        // the posters' exit animation, handed to the GameMaster's transition as the box is clicked
        Canvas exitCanvas = Kit.Canvas("PosterExit_canvas", 5);
        GameObject posterExit = Kit.Inactive(Kit.Ui("PosterExit", exitCanvas.transform, 0f, 0f, 1920f, 1080f));
        Image plane = Kit.Image("Plane", posterExit.transform, 0f, 0f, 1920f, 1080f);
        // Black at alpha 0, so the fade starts from a clear screen.
        plane.color = new Color(0f, 0f, 0f, 0f);
        plane.raycastTarget = false;
        posterExit.AddComponent<FadeToBlackAnimation>().plane = plane.rectTransform;
        manager.posterExitAnimator = posterExit;
    }

    // A sprite in the world at (x, y) from its parent.
    static GameObject Sprite(string name, Transform parent, float x, float y)
    {
        // The object's name is also the name Kit.Sprite is asked for, so renaming an object
        // changes which sprite it looks up.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Sprite(name);
        return go;
    }

    static AudioSource Audio(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.clip = Kit.Clip(clip, 2f);
        return source;
    }

    // A w x h rectangle of a polygon collider, as the editor traces a sprite.
    static PolygonCollider2D Polygon(GameObject go, float w, float h)
    {
        PolygonCollider2D polygon = go.AddComponent<PolygonCollider2D>();
        // Corners run counter-clockwise from the bottom-left around the object's centre; w 2 and h
        // 1 give (-1, -0.5), (1, -0.5), (1, 0.5) and (-1, 0.5).
        polygon.points = new[] { new Vector2(-w / 2, -h / 2), new Vector2(w / 2, -h / 2), new Vector2(w / 2, h / 2), new Vector2(-w / 2, h / 2) };
        return polygon;
    }

    // A main menu item: a sprite with a collider whose mouse events MainMenuItemActions hands on.
    static GameObject Item(string name, Transform parent, float x, float y, float w, float h, SelectableItems item, MainMenuManager manager)
    {
        GameObject go = Sprite(name, parent, x, y);
        Polygon(go, w, h);
        // Each item's actions component knows its SelectableItems value and the manager.
        MainMenuItemActions actions = go.AddComponent<MainMenuItemActions>();
        actions.selectableItem = item;
        actions.mainMenuManager = manager;
        return go;
    }

    // A back sign with its two rows of lights (the right row one longer), all off.
    static GameObject BackButton(string name, Transform parent, int lights, Vector3 position)
    {
        GameObject go = Sprite(name, parent, position.x, position.y);
        Polygon(go, 2f, 1f);
        for (int side = 0; side < 2; side++)
        {
            GameObject row = new GameObject(side == 0 ? "LeftLights" : "RightLights");
            row.transform.SetParent(go.transform, false);
            // The right row (side 1) gets one more light. Lights step 0.1 units to the right, so
            // 14 lights run from x 0 to 1.3.
            for (int i = 0; i < lights + side; i++)
            {
                Kit.Inactive(Sprite("Light " + i, row.transform, 0.1f * i, 0f));
            }
        }
        return go;
    }

    // The eyes above the tent, children of the camera: each rotator's child 0 holds the iris, and four lids.
    static EyesController Eyes(Transform cameraTransform)
    {
        GameObject eyes = Sprite("Eyes", cameraTransform, 0f, 5.4f);
        // This replaces the position Sprite set. Local z 20 under the camera at z -20 puts the
        // eyes at world z 0 with the sprites, and y 5.4 is the top edge of the camera's view.
        eyes.transform.localPosition = new Vector3(0f, 5.4f, 20f);
        EyesController controller = eyes.AddComponent<EyesController>();
        string[] sides = { "Left", "Right" };
        for (int i = 0; i < 2; i++)
        {
            // the controller turns the rotator by the mirror of the mouse's angle: the eye is turned about y, the ball below
            GameObject side = Sprite(sides[i], eyes.transform, -0.6f + 1.2f * i, 0f);
            side.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            // The rotator holds the eye 0.2 below its pivot, with the iris inside the eye, so
            // turning the rotator swings the eye around that pivot.
            GameObject rotator = Sprite(sides[i] + "Rotator", side.transform, 0f, 0f);
            Sprite("Iris", Sprite("Eye", rotator.transform, 0f, -0.2f).transform, 0f, 0f);
            // The field is named by a string here, so it must match EyesController's field names.
            Kit.Set(controller, i == 0 ? "leftRotator" : "rightRotator", rotator.transform);
        }
        // Lids sit at x -0.6 and 0.6, the top ones 1.182 up and the bottom ones 1.36 down.
        controller.leftTopEyeLid = Sprite("LeftTopLid", eyes.transform, -0.6f, 1.182f);
        controller.leftBottomEyeLid = Sprite("LeftBottomLid", eyes.transform, -0.6f, -1.36f);
        controller.rightTopEyeLid = Sprite("RightTopLid", eyes.transform, 0.6f, 1.182f);
        controller.rightBottomEyeLid = Sprite("RightBottomLid", eyes.transform, 0.6f, -1.36f);
        return controller;
    }

    // The video boards the drone flies to: the cinema (Player/Scenes/VideoAndPopUps.cs).
    static void VideoBoards(Page page, MainMenuManager manager)
    {
        VideoAndPopUps.Cinema(page.area, manager);
    }

    // The inside of the large tent: child 1 the lesson buttons (the buttons' animator), 2 their lights, 3 the curtain
    // that fades as it opens, 4 the way out.
    static void InsideTent(MainMenuManager manager)
    {
        // Creation order sets the child indices: Inside 0, LessonButtons 1, Lights 2, Curtain 3,
        // Exit 4. The comment above and the GetChild(4) below rely on these indices.
        GameObject inside = Kit.Inactive(new GameObject("InsideTent"));
        manager.insideTent = inside;
        // Reads manager.StaticEnviroment, which Build set earlier.
        inside.AddComponent<InsideTentController>().outsideEnviroment = manager.StaticEnviroment;
        Sprite("Inside", inside.transform, 0f, 0f);
        GameObject buttons = new GameObject("LessonButtons");
        buttons.transform.SetParent(inside.transform, false);
        // The animator sits on the buttons' root, and that animator is the one the manager holds.
        manager.insideTentButtonsAnimator = buttons.AddComponent<Animator>();
        Audio(buttons, "Tent inside");
        LessonButtonsController controller = buttons.AddComponent<LessonButtonsController>();
        GameObject lights = new GameObject("Lights");
        lights.transform.SetParent(inside.transform, false);
        controller.Lights = lights.transform;
        Kit.Inactive(Sprite("Light A", lights.transform, 0f, 0.7f));
        Kit.Inactive(Sprite("Light B", lights.transform, 0f, -0.7f));
        Sprite("Curtain", inside.transform, 0f, 0f);
        Sprite("Exit", inside.transform, 7.5f, -4f).AddComponent<BackToMainMenu>().mainMenuManager = manager;
        // Child 4 is Exit, which gets a 1.6 x 1 collider.
        inside.transform.GetChild(4).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1f);

        // where GoStraightToTent moves them to
        string[] names = { "CB Lesson 1", "CB Lesson 2", "CB Unit 1", "AB Lesson 1", "AB Lesson 2", "AB Unit 1", "CB Contents", "AB Contents", "CB Task 1" };
        // names, pages and columns run in parallel and must stay nine long; the row is picked by i
        // / 3.
        string[] lessons = { "Unit 1/Lesson 1/Lesson 1", "Unit 1/Lesson 2/Lesson 2", "Unit 1/Unit 1" };
        string[] pages = { lessons[0], lessons[1], lessons[2], lessons[0], lessons[1], lessons[2], "Contents", "Contents", "Unit 1/Lesson 1/Task 1" };
        float[] rows = { 1.36f, -0.44f, -2.44f };
        float[] columns = { -5.3f, 5.3f, 0f, -5.3f, 0f, 5.3f, -5.3f, 0f, 5.3f };
        // For example, i = 4 is AB Lesson 2, which goes to row -0.44, column 0, and links to Unit
        // 1/Lesson 2/Lesson 2.
        for (int i = 0; i < names.Length; i++)
        {
            GameObject button = Sprite(names[i], buttons.transform, columns[i], rows[i / 3]);
            button.AddComponent<BoxCollider2D>().size = new Vector2(2.4f, 1.2f);
            // Names starting with CB go to the Coursebook, and every other name, the AB ones, goes
            // to the Workbook.
            string path = BuildList.BookPage(names[i].StartsWith("CB") ? "Coursebook" : "Workbook", pages[i]);
            // linkedScenePath is set by name, so it must match LessonButton's field.
            Kit.Set(button.AddComponent<LessonButton>(), "linkedScenePath", path);
        }
    }
}
