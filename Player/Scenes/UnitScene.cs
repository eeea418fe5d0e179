/*
 * Builds a unit's index page with two lesson tabs. Each tab is a sprite with a 400×300 collider
 * and a SetLessonindexTab link, which holds the tab's index and the lesson scene path that
 * BuildList.BookPage gives for the book.
 */
using UnityEngine;

// A unit's index page (UnitIndexLogic): its lessons as tabs on the page (colliders, SetLessonindexTab) that open
// the lesson page at that tab.
public static class UnitScene
{
    public static void Build(string book)
    {
        Page page = Page.Begin(book + " Unit 1", false, true);
        page.module.AddComponent<UnitIndexLogic>();
        page.Text("Hint", "Choose a lesson", 0f, 200f);
        GameObject tabs = new GameObject("LessonTabs");
        // Tab indices 0 and 1 follow the lesson order. The tabs sit 600 apart, at x 660 and 1260,
        // all at y 540.
        Tab(tabs.transform, "Lesson 1", BuildList.BookPage(book, "Unit 1/Lesson 1/Lesson 1"), 0, 660f);
        Tab(tabs.transform, "Lesson 2", BuildList.BookPage(book, "Unit 1/Lesson 2/Lesson 2"), 1, 1260f);
    }

    static void Tab(Transform parent, string name, string scenePath, int tabIndex, float x)
    {
        GameObject tab = new GameObject(name);
        // Parenting with worldPositionStays false keeps the local offset at zero. The world
        // position is then set on the next line.
        tab.transform.SetParent(parent, false);
        tab.transform.position = new Vector3(x, 540f, 0f);
        tab.AddComponent<SpriteRenderer>().sprite = Kit.Sprite(name + " tab");
        tab.AddComponent<BoxCollider2D>().size = new Vector2(400f, 300f);
        SetLessonindexTab link = tab.AddComponent<SetLessonindexTab>();
        Kit.Set(link, "tabIndexToSet", tabIndex);
        Kit.Set(link, "linkedScenePath", scenePath);
    }
}
