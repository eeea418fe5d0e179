/*
 * Adds the lesson index to a page whose task links already sit under page.content. For the
 * Coursebook, Tabs builds the tab bar, one page per lesson, the presentation stones and the stars,
 * and the links move onto the given lesson's page; for any other book they stay put. Each link
 * then gets a stamp dot, and one stamping hand is created and wired to its link container and to
 * the tab controller.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The lesson index on a lesson page that LessonScene made: the Coursebook's pages have the unit's lessons as
// tabs (LessonIndexTabController; the page's own lesson holds its task links, the stars swarm to the chosen tab,
// each lesson's presentation stone button), and every lesson page has the stamping hand that stamps a dot on each
// task link. The Activity Book's lesson pages have no tabs.
public static class LessonIndexScene
{
    /// <summary>
    /// Number of tabs. The colour array in Tabs has exactly this many entries.
    /// </summary>
    public const int Lessons = 3;

    public static void Add(Page page, string book, int lesson)
    {
        Transform tasks = page.content;
        LessonIndexTabController controller = null;
        // The links are collected before Tabs runs, because Tabs also adds the bar, pages and
        // stars to page.content, and those must not be taken for links. The copy also lets the
        // loop below reparent the links safely.
        List<Transform> links = new List<Transform>();
        foreach (Transform link in tasks)
        {
            links.Add(link);
        }
        if (book == "Coursebook")
        {
            controller = Tabs(page);
            // lesson is 1-based: lesson 2 takes Lessons[1], and a lesson above 3 is out of range.
            tasks = controller.Lessons[lesson - 1].transform;
            foreach (Transform link in links)
            {
                link.SetParent(tasks, false);
            }
        }
        foreach (Transform link in links)
        {
            // The dot sits 220 px right of its link's centre and cycles through three stamp
            // sprites.
            Image dot = Kit.Image("Dot", link, 220f, 0f, 40f, 40f);
            dot.raycastTarget = false;
            dot.gameObject.AddComponent<ChangeImageSprite>().Images = new List<Sprite>(Kit.Sprites("Stamp dot", 3));
        }
        Image hand = Kit.Image("StampingHand", page.content, -800f, -400f, 150f, 150f);
        hand.raycastTarget = false;
        Kit.Ui("Stamp", hand.transform, 0f, -60f, 100f, 40f);
        AudioSource audio = hand.gameObject.AddComponent<AudioSource>();
        audio.playOnAwake = false;
        audio.clip = Kit.Clip("Stamp", 0.3f);
        StampingHand stamping = hand.gameObject.AddComponent<StampingHand>();
        // For the Coursebook this is the parent of the lesson's page, the Lessons object that
        // holds all three pages; for other books it is page.content itself.
        stamping.lessonContainer = book == "Coursebook" ? tasks.parent : tasks;
        stamping.dashes = new[] { Kit.Inactive(Kit.Ui("Dash 1", hand.transform, -60f, -60f, 20f, 5f)), Kit.Inactive(Kit.Ui("Dash 2", hand.transform, 60f, -60f, 20f, 5f)) };
        if (controller != null)
        {
            controller.stampingHand = stamping;
        }
    }

    // The tab bar, the lessons' pages (only the first one shown until a tab is chosen) and the stars.
    static LessonIndexTabController Tabs(Page page)
    {
        Color[] colors = { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.7f, 0.3f), new Color(0.3f, 0.4f, 0.9f) };
        GameObject bar = Kit.Ui("Tabs", page.content, 0f, 380f, 1200f, 100f);
        LessonIndexTabController controller = bar.AddComponent<LessonIndexTabController>();
        controller.lessonIndexTabController = controller;
        controller.newSelectedTab = -1;
        controller.oldSelectedTab = 2;
        controller.reviewButtons = new GameObject[0];
        GameObject pages = Kit.Ui("Lessons", page.content, 0f, -40f, 1400f, 700f);
        GameObject[] stones = new GameObject[Lessons];
        for (int i = 0; i < Lessons; i++)
        {
            // Tabs sit at x -400, 0 and 400 on the bar.
            Image tab = Kit.Image("Lesson " + (i + 1), bar.transform, -400f + 400f * i, 0f, 360f, 90f, "Lesson tab");
            tab.color = colors[i];
            Kit.Text("Text", tab.transform, "Lesson " + (i + 1), 0f, 0f, 300f, 80f);
            Kit.Image("Icon", tab.transform, 150f, 0f, 50f, 50f, "Tab icon").raycastTarget = false;
            Button button = tab.gameObject.AddComponent<Button>();
            button.targetGraphic = tab;
            // A per-iteration copy, so each listener selects its own tab.
            Transform tabTransform = tab.transform;
            button.onClick.AddListener(() => controller.TabSelected(tabTransform));
            controller.Tabs.Add(tab);

            GameObject lessonPage = Kit.Ui("Lesson " + (i + 1), pages.transform, 0f, 0f, 1400f, 700f);
            lessonPage.AddComponent<Animator>().enabled = false;
            Kit.Text("Title", lessonPage.transform, "Lesson " + (i + 1), 0f, 300f, 600f, 60f);
            // Lesson 1's page is the one shown at the start, whatever lesson this page belongs to.
            lessonPage.SetActive(i == 0);
            controller.Lessons.Add(lessonPage);

            // Stones run down the right side at y 200, 50 and -100.
            RawImage stone = Kit.Ui("Presentation " + (i + 1), page.content, 800f, 200f - 150f * i, 140f, 140f).AddComponent<RawImage>();
            stone.texture = Kit.Sprite("Stone button").texture;
            stone.gameObject.AddComponent<LessonIndexTabButton>();
            stones[i] = stone.gameObject;
        }
        controller.presentationButtons = stones;

        GameObject stars = Kit.Ui("Stars", page.content, 0f, 380f, 1200f, 100f);
        StarMovement starMovement = stars.AddComponent<StarMovement>();
        starMovement.Stars = new GameObject[12];
        for (int i = 0; i < starMovement.Stars.Length; i++)
        {
            // All 12 stars start at x -400, where the first tab sits, because the star row has the
            // bar's own position and size.
            Image star = Kit.Image("Star " + i, stars.transform, -400f, 0f, 30f, 30f, "Star");
            star.raycastTarget = false;
            starMovement.Stars[i] = star.gameObject;
        }
        Image underScore = Kit.Image("UnderScore", stars.transform, -400f, -65f, 174f, 10f);
        underScore.raycastTarget = false;
        starMovement.underScore = underScore.gameObject;
        // The first tab is the starting target, which matches where the stars start.
        starMovement.target = controller.Tabs[0].rectTransform;
        controller.starMovement = starMovement;
        return controller;
    }
}
