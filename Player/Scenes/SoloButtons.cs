/*
 * Builds the buttons a page carries outside its scrolled and zoomed content. Each public method
 * places a 120 x 120 image on the page's game canvas through Button, adds one solo-button
 * component and sets that component's final coordinate. The final coordinate is the same one the
 * image was placed at.
 */
using UnityEngine;
using UnityEngine.UI;

// The buttons a page carries by itself that reach GameMaster: each slides in as it wakes.
public static class SoloButtons
{
    public static NextTaskSoloButton NextTask(Page page)
    {
        Image image = Button(page, "NextTaskButton", 800f, -480f);
        NextTaskSoloButton button = image.gameObject.AddComponent<NextTaskSoloButton>();
        // The final y equals the placement y of -480, so the slide ends where the button was
        // built. Reset shares that bottom row at x 650.
        button.finalY = -480f;
        return button;
    }

    public static BackToLessonSoloButton BackToLesson(Page page)
    {
        Image image = Button(page, "BackToLessonButton", -860f, 400f);
        BackToLessonSoloButton button = image.gameObject.AddComponent<BackToLessonSoloButton>();
        // Back-to-lesson and Reload share x -860 and set finalX instead. They stand in a left
        // column at y 400 and 250.
        button.finalX = -860f;
        return button;
    }

    public static ReloadSceneSoloButton Reload(Page page)
    {
        Image image = Button(page, "ReloadButton", -860f, 250f);
        ReloadSceneSoloButton button = image.gameObject.AddComponent<ReloadSceneSoloButton>();
        button.finalX = -860f;
        return button;
    }

    public static ResetSoloButton Reset(Page page)
    {
        Image image = Button(page, "ResetButton", 650f, -480f);
        ResetSoloButton button = image.gameObject.AddComponent<ResetSoloButton>();
        button.finalY = -480f;
        return button;
    }

    static Image Button(Page page, string name, float x, float y)
    {
        // The button is parented to gameCanvas rather than page.content, so it is not under the
        // zoom area that toolbar pages move and scale.
        Image image = Kit.Image(name, page.gameCanvas.transform, x, y, 120f, 120f);
        Kit.Text("Text", image.transform, name, 0f, 0f, 120f, 120f);
        return image;
    }
}
