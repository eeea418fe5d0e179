using UnityEngine;

// A lesson page (LessonIndexLogic) of a book: a glowing link to each of its tasks.
public static class LessonScene
{
    public static void Build(string book, int lesson, params string[] tasks)
    {
        Page page = Page.Begin(book + " Unit 1 Lesson " + lesson, false, true);
        page.module.AddComponent<LessonIndexLogic>();
        page.module.AddComponent<DeactivateReviewMode>();
        for (int i = 0; i < tasks.Length; i++)
        {
            page.TaskLink(tasks[i], BuildList.BookPage(book, "Unit 1/Lesson " + lesson + "/" + tasks[i]), 0f, 150f - 200f * i);
        }
        LessonIndexScene.Add(page, book, lesson);
    }
}
