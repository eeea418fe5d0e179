using UnityEngine;
using UnityEngine.UI;

// A book's contents page (ContentLogic): a link for each lesson and for the grammar reference; it ends review mode.
public static class ContentsScene
{
    public static void Build(string book)
    {
        Page page = Page.Begin(book + " Contents", false, true);
        page.module.AddComponent<ContentLogic>();
        page.module.AddComponent<DeactivateReviewMode>();
        Row(page, "Unit 1", BuildList.BookPage(book, "Unit 1/Unit 1"), -1, 200f);
        Row(page, "Lesson 1", BuildList.BookPage(book, "Unit 1/Lesson 1/Lesson 1"), 0, 80f);
        Row(page, "Lesson 2", BuildList.BookPage(book, "Unit 1/Lesson 2/Lesson 2"), 1, -40f);
        Row(page, "Grammar Reference", BuildList.BookPage(book, "Grammar Reference"), -1, -160f);
    }

    // A contents row: a clear image that shows on hover; a press opens the page at the lesson's tab.
    static void Row(Page page, string name, string scenePath, int lessonIndex, float y)
    {
        Image image = Kit.Image(name, page.content, 0f, y, 900f, 100f, "Contents row highlight");
        image.color = new Color(1f, 1f, 1f, 0f);
        Kit.Text("Text", image.transform, name, 0f, 0f, 880f, 90f);
        ContentsLinkButton link = image.gameObject.AddComponent<ContentsLinkButton>();
        link.linkedScenePath = scenePath;
        link.lessonIndex = lessonIndex;
    }
}
