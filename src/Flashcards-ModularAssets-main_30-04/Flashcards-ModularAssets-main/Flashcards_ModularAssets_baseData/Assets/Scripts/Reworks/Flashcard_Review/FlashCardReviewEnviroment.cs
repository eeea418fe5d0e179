/*
 * Stages the review scene with LeanTween. Start builds two Bezier paths from pathPoints 0–3 and
 * 4–7, so at least eight points are needed. It then grows and moves the stage, opens the curtains
 * and sends the clouds along those paths. SetUpForSelectedFlashcard hides the clouds, drops a
 * banner sized to the given texts and slides in the return button. ActionsToReturnToCardSelection
 * hides them again and brings the clouds back after an extra 3 seconds.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FlashCardReviewEnviroment : MonoBehaviour
{
    public GameObject leftCurtain;
    public GameObject rightCurtain;
    public GameObject cloud1;
    public GameObject cloud2;
    public Transform[] pathPoints;
    public GameObject banner;
    public GameObject returnButton;


    /// <summary>
    /// Used as the smallest banner width, the banner's drop target Y, and the delay before cloud1
    /// starts its path.
    /// </summary>
    private const float bannersMinimumLenght = 4.5f;
    LTBezierPath path2;
    LTBezierPath path1;
    void Start()
    {
        Vector3[] points = new Vector3[4];

        for (int i = 0; i < 4; i++)
        {

            points[i] = pathPoints[i].position;
        }

        path1 = new LTBezierPath(points);

        for (int i = 4; i < 8; i++)
        {

            points[i - 4] = pathPoints[i].position;
        }

        path2 = new LTBezierPath(points);

        // These tweens run at the same time; the curtains part to ±8.33 on local X.
        LeanTween.scale(this.gameObject, Vector3.one * 1.9f, 3f);
        LeanTween.moveLocalX(leftCurtain, -8.33f, 2.5f).setEaseInOutSine();
        LeanTween.moveLocalX(rightCurtain, 8.33f, 2.5f).setEaseInOutSine();
        LeanTween.move(this.gameObject, new Vector3(1.33f, 0.13f, 11f), 2.5f).setEaseInOutSine();
        MoveClouds();
    }

   public void MoveClouds(int extradelay = 0)
    {
        // Timeline: the clouds drop in over 1.5 s and move to their start points at 2 s. cloud2
        // starts its path at 2.5 s and cloud1 at 4.5 s, each taking 20 s and going back and forth.
        // extradelay shifts the whole timeline, so 3 starts cloud1's path at 7.5 s.
        LeanTween.moveLocalY(cloud1, 1.87f, 1.5f).setEaseOutElastic().setDelay(extradelay);
        LeanTween.moveLocalY(cloud2, 0.02f, 1.5f).setEaseOutElastic().setDelay(extradelay);
        LeanTween.move(cloud1, pathPoints[0], 2f).setDelay(2 + extradelay);
        LeanTween.move(cloud2, pathPoints[4], 0.5f).setDelay(2 + extradelay);
        LeanTween.move(cloud1, path1, 20f).setDelay(bannersMinimumLenght + extradelay).setLoopPingPong().setEaseInOutSine();
        LeanTween.move(cloud2, path2, 20f).setDelay(2.5f + extradelay).setLoopPingPong().setEaseInOutSine();
    }

    public void SetUpForSelectedFlashcard(List<string> _soundbyteTexts)
    {

        VanishClouds();
        DropdownBanner(_soundbyteTexts);
        LeanTween.moveLocalX(returnButton, 3.71f, 2f).setEaseOutCubic().setDelay(.4f);
    }

    public void ActionsToReturnToCardSelection()
    {
        HideBanner();
        HideReturnButton();
        MoveClouds(3);
    }

    void VanishClouds()
    {
        LeanTween.moveLocalY(cloud1, 4.43f, 1.5f).setEaseInElastic();
        LeanTween.moveLocalY(cloud2, 2.92f, 1.5f).setEaseInElastic();
    }

    /// <summary>
    /// Text slots are the children of the banner's first child. Slots from index 1 are hidden, and
    /// one slot per string is shown again, so there must be at least as many slots as strings.
    /// </summary>
    void DropdownBanner(List<string> _soundbyteTexts)
    {

        float longestStringSize;

        //Hide useless child
        for (int i = 1; i < banner.transform.GetChild(0).childCount; i++)
        {
            banner.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }

        //Set text

        longestStringSize = 0f;

        for (int i = 0; i < _soundbyteTexts.Count; i++)
        {
            TMP_Text textComponent;
            textComponent = banner.transform.GetChild(0).GetChild(i).GetComponent<TMP_Text>();
            banner.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
            textComponent.text = _soundbyteTexts[i];

            // Forces a mesh rebuild so renderedWidth reflects the new text in this frame.
            textComponent.ForceMeshUpdate();
            if (textComponent.renderedWidth > longestStringSize) {
                longestStringSize = textComponent.renderedWidth;
            }
            
        }

        // Width is the longest text plus 1.38, but at least 4.5: 2.0 gives 4.5 and 5.0 gives 6.38.
        // Height is 2.6 + 1.4 per text, so 3 texts give 6.8. The banner starts above view at y =
        // 12 + count and drops to local Y 4.5 after 1.5 s.
        float modfiedOffSetSize = longestStringSize+1.38f;
        if (modfiedOffSetSize < bannersMinimumLenght){
            modfiedOffSetSize = bannersMinimumLenght;
        }

        //set image size
        banner.GetComponent<SpriteRenderer>().size = new Vector2(modfiedOffSetSize, 2.6f+1.4f* _soundbyteTexts.Count);

        //set position for drop
        banner.transform.position = new Vector3(-7.78f, 12 + _soundbyteTexts.Count, 0f);

        //drop
        LeanTween.moveLocalY(banner, bannersMinimumLenght, 1.8f).setDelay(1.5f).setEaseOutQuint();


    }

    /// <summary>
    /// The target is 11 plus the banner height, so taller banners rise further; a height of 6.8
    /// goes to 17.8.
    /// </summary>
    public void HideBanner()
    {
        //hide
        LeanTween.moveLocalY(banner, 11f + banner.GetComponent<SpriteRenderer>().size.y, 1.8f).setEaseInQuint();
    }

    /// <summary>
    /// Slides back out to 5.8, past the 3.71 used to show it.
    /// </summary>
    public void HideReturnButton()
    {
        //hide
        LeanTween.moveLocalX(returnButton, 5.8f, 0.8f).setEaseInExpo();
    }

   
}
