using TMPro;
using UnityEngine;
using UnityEngine.UI;

// What every page that GameMaster.LoadSceneByPath opens has: the root "PageManager" (its ModuleOfTask, the child
// "Module", holds the page's IInteractiveModuleLogic), the root "Game_canvas" (child 0 the page area) and the root
// "Header_canvas" (child 0 the title, child 1 the subtitle). A task page with toolbars also has what the whiteboard
// draws on: the zoom area (page area's child 0, DraggableZoom), the scrolling and the static drawing areas and the
// scroll bar.
public class Page
{
    public PageManager manager;
    public GameObject module;
    public Canvas gameCanvas;
    public Transform area;
    public Transform content;
    public Transform header;

    public static Page Begin(string title, bool isTask, bool showToolBars)
    {
        Page page = new Page();
        GameObject managerObject = new GameObject("PageManager");
        page.manager = managerObject.AddComponent<PageManager>();
        page.manager.IsTask = isTask;
        page.manager.ShowToolBars = showToolBars;
        page.manager.UnitIndex = -1;
        page.manager.LessonIndex = -1;
        page.module = new GameObject("Module");
        page.module.transform.SetParent(managerObject.transform, false);
        page.manager.ModuleOfTask = page.module;

        page.gameCanvas = Kit.Canvas("Game_canvas");
        page.area = Kit.Ui("Page", page.gameCanvas.transform, 0f, 0f, 1920f, 1080f).transform;
        page.content = page.area;
        if (isTask && showToolBars)
        {
            // GameMaster moves the page area's bottom edge (offsetMin) as the toolbars show: its pivot is its top edge,
            // and the zoom area is anchored there, so that the page stays where it is
            RectTransform areaRect = (RectTransform)page.area;
            areaRect.pivot = new Vector2(0.5f, 1f);
            areaRect.anchoredPosition = new Vector2(0f, 540f);
            GameObject zoom = Kit.Ui("ZoomArea", page.area, 0f, -540f, 1920f, 1080f);
            ((RectTransform)zoom.transform).anchorMin = ((RectTransform)zoom.transform).anchorMax = new Vector2(0.5f, 1f);
            zoom.AddComponent<NonDrawingGraphic>().raycastTarget = false;
            DraggableZoom draggableZoom = zoom.AddComponent<DraggableZoom>();
            draggableZoom.gameMaster = Object.FindObjectOfType<GameMaster>();
            draggableZoom.whiteboardInteraction = Object.FindObjectOfType<WhiteboardInteraction>();
            GameObject scrolled = Kit.Ui("Content", zoom.transform, 0f, 0f, 1920f, 1080f);
            page.content = scrolled.transform;
            page.manager.DrawAreaScrolable = DrawArea("DrawAreaScrolable", scrolled.transform);
            page.manager.DrawAreaStatic = DrawArea("DrawAreaStatic", zoom.transform);
            GameObject scrollBar = Kit.Image("GameCanvasScrollBar", page.gameCanvas.transform, 940f, 450f, 40f, 900f).gameObject;
            ((RectTransform)scrollBar.transform).pivot = new Vector2(0.5f, 1f);
            Scrollbar bar = scrollBar.AddComponent<Scrollbar>();
            bar.handleRect = Kit.Image("Handle", scrollBar.transform, 0f, -150f, 40f, 300f).rectTransform;
            bar.handleRect.anchorMin = bar.handleRect.anchorMax = new Vector2(0.5f, 1f);
            page.manager.GameCanvasScrollBar = scrollBar;
            page.manager.ScrollAreaRect = (RectTransform)zoom.transform;
        }

        Canvas header = Kit.Canvas("Header_canvas", 1);
        page.header = header.transform;
        page.manager.HeaderCanvas = header.gameObject;
        Kit.Text("Title", header.transform, title, 0f, 480f, 1200f, 80f);
        Kit.Text("Subtitle", header.transform, "", 0f, 420f, 1200f, 50f);
        return page;
    }

    // A task page of the coursebook's first lesson, where the job pages belong.
    public static Page CoursebookTask(string title)
    {
        Page page = Begin(title, true, true);
        page.Task(BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Lesson 1"), 0, 0);
        return page;
    }

    // A page of its own (not a task, no toolbars) whose module only shows it: a StaticDisplayLogic.
    public static Page Display(string title)
    {
        Page page = Begin(title, false, false);
        page.module.AddComponent<StaticDisplayLogic>();
        return page;
    }

    // A drawing area: a RawImage the whiteboard gives a texture, with the DrawSurface2 that hands it the pen.
    static GameObject DrawArea(string name, Transform parent)
    {
        GameObject go = Kit.Ui(name, parent, 0f, 0f, 1920f, 1080f);
        RawImage image = go.AddComponent<RawImage>();
        image.raycastTarget = false;
        go.AddComponent<DrawSurface2>();
        return go;
    }

    public void Task(string lessonPath, int unit, int lesson)
    {
        manager.TasksLessonPath = lessonPath;
        manager.UnitIndex = unit;
        manager.LessonIndex = lesson;
    }

    public TMP_Text Text(string name, string text, float x, float y, float w = 800f, float h = 60f)
    {
        return Kit.Text(name, content, text, x, y, w, h);
    }

    // A link that loads a page through GameMaster on pointer down.
    public BasicButtonScr Link(string name, string scenePath, float x, float y)
    {
        Image image = Kit.Image(name, content, x, y, 360f, 120f);
        Kit.Text("Text", image.transform, name, 0f, 0f, 340f, 100f);
        BasicButtonScr button = image.gameObject.AddComponent<BasicButtonScr>();
        button.linkedScenePath = scenePath;
        return button;
    }

    // A glowing task link on a lesson page: the glow image fades in on hover.
    public TaskGlow2 TaskLink(string name, string scenePath, float x, float y)
    {
        Image image = Kit.Image(name, content, x, y, 500f, 160f);
        image.color = new Color(1f, 1f, 1f, 0f);
        TaskGlow2 glow = image.gameObject.AddComponent<TaskGlow2>();
        glow.myImage = image;
        glow.linkedScenePath = scenePath;
        Kit.Text("Text", image.transform, name, 0f, 0f, 480f, 140f);
        return glow;
    }

    // The celebration a finished task instantiates (a canvas saying "Well done!" in a w x h text), kept under an
    // inactive root "Prefabs" as a prefab would be; the module's TaskCelebrationManager copies it out. The root is returned.
    public Transform Celebration(float w = 300f, float h = 60f)
    {
        Transform prefabs = Kit.Inactive(new GameObject("Prefabs")).transform;
        Canvas celebration = Kit.Canvas("Celebration", 50);
        celebration.transform.SetParent(prefabs, false);
        Kit.Text("Text", celebration.transform, "Well done!", 0f, 0f, w, h);
        module.AddComponent<TaskCelebrationManager>().TypesOfCelebrationsAvailable = new[] { celebration.gameObject };
        return prefabs;
    }

    // The header's game-mode switch: child 0 the book header, child 1 the game header.
    public void GameModeHeader(string gameTitle)
    {
        RenameHeaderIfGameMode rename = header.gameObject.AddComponent<RenameHeaderIfGameMode>();
        rename.gameHeaderTitle = gameTitle;
        GameObject modes = Kit.Ui("HeaderMode", header, 0f, 380f, 600f, 60f);
        Kit.Text("BookHeader", modes.transform, "Book", 0f, 0f, 600f, 60f);
        Kit.Inactive(Kit.Text("GameHeader", modes.transform, "Game", 0f, 0f, 600f, 60f).gameObject);
        modes.AddComponent<AreWeInGameMode>();
    }
}
