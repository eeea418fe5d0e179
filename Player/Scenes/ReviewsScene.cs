using UnityEngine;

// A book's reviews page (ReviewIndexLogic): it turns review mode on, so that Up from its tasks comes back here.
public static class ReviewsScene
{
    public static void Build(string book)
    {
        Page page = Page.Begin(book + " Reviews", false, true);
        page.module.AddComponent<ReviewIndexLogic>();
        page.module.AddComponent<ActivateReviewMode>();
        page.TaskLink("Review Task 1", BuildList.BookPage(book, "Unit 1/Lesson 1/Task 1"), 0f, 100f);
    }
}
