/*
 * Builds the Activity Book's Unit 1 Lesson 1 task page in code, around a StaticDisplayLogic module
 * with its own silent AudioSource. Each sentence gets a pen that carries three things on one
 * object: a colour toggle, a ShowAndHide holding the answer text passed through Kit.Inactive, and
 * a Button whose click calls ShowHide. Every ShowAndHide is also collected into the logic's
 * ShowHideComponents. The reload, reset and back-to-lesson solo buttons follow.
 */
using UnityEngine;
using UnityEngine.UI;

// The Activity Book's task of Unit 1 Lesson 1 (StaticDisplayLogic): each pen shows and hides its answer; Show All
// shows them all. Its solo buttons: reload, reset and back to the lesson.
public static class StaticTaskScene
{
    public static void Build(string lessonPath)
    {
        Page page = Page.Begin("Task 1: Read and write", true, true);
        page.Task(lessonPath, 0, 0);
        page.GameModeHeader("Read and write");
        StaticDisplayLogic logic = page.module.AddComponent<StaticDisplayLogic>();
        // The logic gets the module's AudioSource through its field, and playOnAwake is turned off
        // so nothing plays when the page loads.
        logic.audioSource = page.module.AddComponent<AudioSource>();
        logic.audioSource.playOnAwake = false;
        string[] sentences = { "1. I ___ a pupil. (am)", "2. She ___ my sister. (is)" };
        string[] answers = { "am", "is" };
        for (int i = 0; i < sentences.Length; i++)
        {
            // Same row spacing as the questions: y 200 for i = 0 and y 0 for i = 1.
            float y = 200f - 200f * i;
            page.Text("Sentence " + (i + 1), sentences[i], -300f, y);
            Image pen = Kit.Image("Pen " + (i + 1), page.content, 200f, y, 80f, 80f, "Blue pen");
            OrangeBlueToggleButton colour = pen.gameObject.AddComponent<OrangeBlueToggleButton>();
            colour.bluePen = Kit.Sprite("Blue pen");
            colour.orangePen = Kit.Sprite("Orange pen");
            ShowAndHide showAndHide = pen.gameObject.AddComponent<ShowAndHide>();
            showAndHide.targets.Add(Kit.Inactive(page.Text("Answer " + (i + 1), answers[i], 500f, y, 400f).gameObject));
            Button button = pen.gameObject.AddComponent<Button>();
            // With no transition, the Button never tints the pen image, so only
            // OrangeBlueToggleButton changes how the pen looks.
            button.transition = Selectable.Transition.None;
            button.onClick.AddListener(showAndHide.ShowHide);
            // Each ShowAndHide is reachable both from its own pen's click and from the logic's
            // list.
            logic.ShowHideComponents.Add(showAndHide);
        }
        SoloButtons.Reload(page);
        SoloButtons.Reset(page);
        SoloButtons.BackToLesson(page);
    }
}
