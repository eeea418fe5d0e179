/*
 * Builds the Coursebook's Unit 1 Lesson 1 task page in code. Page.Begin makes a task page with
 * toolbars, Task records the lesson path at unit 0, lesson 0, and the module gets a ShowLogic.
 * Each question gets a pen whose ShowItButton points back at that logic, plus an answer text
 * passed through Kit.Inactive. The page ends with the next-task and back-to-lesson solo buttons.
 */
using UnityEngine;
using UnityEngine.UI;

// The Coursebook's task of Unit 1 Lesson 1 (ShowLogic): each pen shows its answer; Show All shows them all.
// Its solo buttons: the next task and back to the lesson.
public static class ShowTaskScene
{
    public static void Build(string lessonPath)
    {
        Page page = Page.Begin("Task 1: Look and say", true, true);
        page.Task(lessonPath, 0, 0);
        page.GameModeHeader("Look and say");
        ShowLogic logic = page.module.AddComponent<ShowLogic>();
        page.module.AddComponent<AudioSource>().playOnAwake = false;
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.ImagesToDisableWithCelebration = new Image[0];
        string[] questions = { "1. What is it? (cat)", "2. What colour is it? (red)" };
        string[] answers = { "It's a cat.", "It's red." };
        for (int i = 0; i < questions.Length; i++)
        {
            // Rows step 200 down from the top one: i = 0 gives y 200 and i = 1 gives y 0, so each
            // pen and answer share its question's row.
            float y = 200f - 200f * i;
            page.Text("Question " + (i + 1), questions[i], -300f, y);
            Image pen = Kit.Image("Pen " + (i + 1), page.content, 200f, y, 80f, 80f, "Blue pen");
            ShowItButton button = pen.gameObject.AddComponent<ShowItButton>();
            button.showLogic = logic;
            // The button, its entry in showButtons and its answer in ItemsToShow are all added in
            // the same pass, so ID i stays in step with both lists.
            button.ID = i;
            button.BluePen = Kit.Sprite("Blue pen");
            button.OrangePen = Kit.Sprite("Orange pen");
            logic.showButtons.Add(button);
            logic.ItemsToShow.Add(Kit.Inactive(page.Text("Answer " + (i + 1), answers[i], 500f, y, 400f).gameObject));
        }
        SoloButtons.NextTask(page);
        SoloButtons.BackToLesson(page);
    }
}
