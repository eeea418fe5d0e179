/*
 * Builds the intro screen in code: an event system, then a full-screen 1920 x 1080 page that
 * carries the IntroPageController, its music and the audio listener, with the animated logo, the
 * book, the white panel and a logo image under it. The controller gets every object it drives
 * through its fields here. A white image at alpha 0 is added last on the canvas, so it is drawn
 * over the page for the fade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Build index 0, the intro: the logo animates (TweenLogoAnimation), the book grows, a white fade, then the UI scene
// opens and the intro unloads itself; a press on the intro page skips to the same end.
public static class IntroScene
{
    public static void Build()
    {
        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.AddComponent<EventSystem>();

        Canvas canvas = Kit.Canvas("Intro_canvas");
        Image page = Kit.Image("IntroPage", canvas.transform, 0f, 0f, 1920f, 1080f, "Intro background");
        IntroPageController intro = page.gameObject.AddComponent<IntroPageController>();
        intro.myEventSystem = eventSystem;
        intro.audioSource = page.gameObject.AddComponent<AudioSource>();
        intro.audioSource.clip = Kit.Clip("Intro music", 10f);
        page.gameObject.AddComponent<AudioListener>();

        // children 0 to 3 are hidden when the intro ends
        GameObject group = Kit.Ui("Animation", page.transform, 0f, 0f, 1920f, 1080f);
        intro.animationCanvasGroup = group.AddComponent<CanvasGroup>();
        GameObject logo = Kit.Ui("Logo", group.transform, 0f, 150f, 800f, 300f);
        TweenLogoAnimation logoAnimation = logo.AddComponent<TweenLogoAnimation>();
        logoAnimation.logoParts = new List<GameObject>();
        // Three logo parts at x -250, 0 and 250, 240 px wide, listed in the order the animation
        // receives them.
        for (int i = 0; i < 3; i++)
        {
            Image part = Kit.Image("Logo part " + i, logo.transform, -250f + 250f * i, 0f, 240f, 240f);
            // The logo parts, book, panel and logo image ignore raycasts, so a press passes
            // through them to the page image underneath.
            part.raycastTarget = false;
            logoAnimation.logoParts.Add(part.gameObject);
        }
        intro.logoAnimationScript = logoAnimation;
        intro.ValrirexLogo = logo;
        Image book = Kit.Image("Book", page.transform, 0f, -200f, 500f, 400f);
        book.raycastTarget = false;
        intro.book = book.gameObject;
        Image whitePanel = Kit.Image("WhitePanel", page.transform, 0f, -450f, 1920f, 180f);
        whitePanel.raycastTarget = false;
        intro.WhitePanel = whitePanel.rectTransform;
        Image clickable = Kit.Image("ClickableLogo", page.transform, 700f, -400f, 300f, 150f, "Valrirex logo");
        clickable.raycastTarget = false;
        intro.ClickableLogo = clickable.gameObject;

        Image white = Kit.Image("WhiteBackground", canvas.transform, 0f, 0f, 1920f, 1080f);
        // At alpha 0 the white cover starts invisible.
        white.color = new Color(1f, 1f, 1f, 0f);
        white.raycastTarget = false;
        intro.whiteBackground = white.rectTransform;
    }
}
