/*
 * Plays a scene-transition effect: two coloured panels slide in from the sides with a bounce,
 * while a badge scales up and steps through back-plate frames and then the frames of a randomly
 * picked character. On exit, the badge drops off screen and the panels slide back out. After one
 * second the badge is reset and the object is deactivated. The enter method stores the parent
 * width that the exit tweens reuse, so enter has to run before exit. AlterRightSide and
 * AlterLeftSide are the tween callbacks that write the panel edge offsets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BadgeAnimation : MonoBehaviour, ITransitionAnimation
{
    public UnityEngine.UI.Image LeftPanel;
    public UnityEngine.UI.Image RightPanel;

    public GameObject badge;
    public UnityEngine.UI.Image badgeImage;

    public Sprite[] BackPlateFrames;
    public Sprite[] AlfieFrames;
    public Sprite[] LucyFrames;
    public Sprite[] FinnFrames;
    public Sprite[] PeanutFrames;
    public Sprite[] HoneyFrames;

    public Sprite[] CharacterFrames;

    int selectedChar;
    public int Characters = 2;

    float width;

    public Color[] frameColours;

    public void ExecuteSceneTransitionAnimationEnter()
    {
        // Moving the left panel's right edge a full parent width left, and the right panel's left
        // edge a full width right, sets the start point for the tweens below.
        width = ((RectTransform)transform.parent).rect.width;
        ((RectTransform)LeftPanel.transform).offsetMax = new Vector2(-width, ((RectTransform)LeftPanel.transform).offsetMax.y);
        ((RectTransform)RightPanel.transform).offsetMin = new Vector2(width, ((RectTransform)RightPanel.transform).offsetMin.y);

        // With a width of 1920, the left panel's right-edge offset bounces from -1920 to -960 over
        // one second.
        LeanTween.value(LeftPanel.gameObject, AlterRightSide, -width, -width / 2, 1f).setEaseOutBounce();
        LeanTween.value(RightPanel.gameObject, AlterLeftSide, width, width / 2, 1f).setEaseOutBounce();

        // The integer overload excludes the upper bound, so with the default Characters of 2 only
        // 0 or 1 is picked.
        selectedChar = Random.Range(0, Characters);

        // frameColours needs at least Characters entries, or this index goes out of range.
        LeftPanel.color = frameColours[selectedChar];
        RightPanel.color = frameColours[selectedChar];

        // Values above 4 leave CharacterFrames as it was.
        switch (selectedChar)
        {
            case 0:
                CharacterFrames = AlfieFrames;
                break;
            case 1:
                CharacterFrames = LucyFrames;
                break;
            case 2:
                CharacterFrames = FinnFrames;
                break;
            case 3:
                CharacterFrames = PeanutFrames;
                break;
            case 4:
                CharacterFrames = HoneyFrames;
                break;
        }
        StartCoroutine(BadgeEnter_coroutine());
    }

    /// <summary>
    /// Named for the edge it moves: the left panel's right edge, keeping its y offset.
    /// </summary>
    void AlterRightSide(float val)
    {
        ((RectTransform)LeftPanel.transform).offsetMax = new Vector2(val, ((RectTransform)LeftPanel.transform).offsetMax.y);
    }

    void AlterLeftSide(float val)
    {
        ((RectTransform)RightPanel.transform).offsetMin = new Vector2(val, ((RectTransform)RightPanel.transform).offsetMin.y);
    }

    IEnumerator BadgeEnter_coroutine()
    {
        // The exit coroutine resets the scale to zero, so the badge grows from zero on every later
        // entry.
        LeanTween.scale(badge, Vector3.one * 1, .4f);

        yield return new WaitForSeconds(.19f);

        // Starts at index 1 because frame 0 is the resting sprite restored on exit.
        for (int a = 1; a < BackPlateFrames.Length; a++)
        {
            badgeImage.sprite = BackPlateFrames[a];
            yield return new WaitForSeconds(0.05f);
        }

        for (int a = 0; a < CharacterFrames.Length; a++)
        {
            badgeImage.sprite = CharacterFrames[a];
            yield return new WaitForSeconds(0.04f);
        }
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        StartCoroutine(BadgeExit_coroutine());
    }

    IEnumerator BadgeExit_coroutine()
    {
        // Drops the badge 300 units plus half this object's height below its start over one
        // second.
        LeanTween.moveLocalY(badge, -300 - ((RectTransform)transform).rect.height / 2, 1f).setEaseInSine();

        LeanTween.value(LeftPanel.gameObject, AlterRightSide, -width / 2, -width, 1f);
        LeanTween.value(RightPanel.gameObject, AlterLeftSide, width / 2, width, 1f);

        // Matches the one-second exit tweens, so the reset happens after they finish.
        yield return new WaitForSeconds(1);

        badge.transform.localScale = Vector3.zero;
        badge.transform.localPosition = Vector3.zero;
        badgeImage.sprite = BackPlateFrames[0];

        DisableTheAnimation();
    }

    /// <summary>
    /// A fixed value, not derived from the frame loops or the waits.
    /// </summary>
    public float ReturnLengthOfEnterAnimation()
    {
        return 1.25f;
    }

    public void DisableTheAnimation()
    {
        gameObject.SetActive(false);
    }
}
