/*
 * Switches lesson pages from a row of tabs. Selecting a tab greys it out and runs one transition
 * coroutine: the star swarm flies to the tab, the new page shows, and the old page's extra buttons
 * slide away. The old page then plays its falling animation and is hidden when it finishes. A
 * tab's sibling index is also its Lessons index and colour index, so these children must be
 * ordered like Lessons. A selection made during a transition first forces the running one to its
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LessonIndexTabController : MonoBehaviour
{
    public List<GameObject> Lessons = new List<GameObject>();

    public List<Image> Tabs = new List<Image>();

    /// <summary>
    /// Index of the page in front; it takes the new index only when a transition finishes.
    /// </summary>
    public int oldSelectedTab;

    /// <summary>
    /// Target of the latest transition, set one frame after it starts; when idle, TabSelected
    /// ignores a tab equal to it.
    /// </summary>
    public int newSelectedTab;

    public StarMovement starMovement;

    public LessonIndexTabController lessonIndexTabController;

    private IEnumerator PageTransitionCoroutine;

    public GameObject[] reviewButtons;

    public GameObject[] presentationButtons;

    public Color[] theFiveColors;

    private Color darkGrey = new Color { r = 65f / 255, g = 65f / 255, b = 65f / 255, a = 255f / 255 };

    private Color lightGrey = new Color { r = 185f / 255, g = 185f / 255, b = 185f / 255, a = 255f / 255 };

    public GameObject DogHandShadow;
    public GameObject MonkeyHandShadow;
    public StampingHand stampingHand;

    public IEnumerator ResetFirstButton()
    {
        yield return new WaitForSeconds(1);
        ColorAndEnableButton(0);
    }

    public void Awake()
    {
        // Sized by Lessons.Count, so at least that many children must exist under this transform.
        theFiveColors = new Color[Lessons.Count];

        //storing tab colors
        for (int i = 0; i < theFiveColors.Length; i++)
        {
            theFiveColors[i] = transform.GetChild(i).GetComponent<Image>().color;
        }

        //opening tab based on Lesson number
        if (BookNavigation.lessonIndexOfLastTask != -1)
        {
            TabSelected(lessonIndexTabController.Tabs[BookNavigation.lessonIndexOfLastTask].transform);
            Lessons[0].SetActive(false);
            Lessons[BookNavigation.lessonIndexOfLastTask].transform.SetAsLastSibling();
            if (BookNavigation.lessonIndexOfLastTask == 0)
            {
                // Tab 0 gets its colours and input back after one second.
                StartCoroutine(ResetFirstButton());
            }
            BookNavigation.lessonIndexOfLastTask = -1;
        }
        else
        {
            oldSelectedTab = 2;
            TabSelected(lessonIndexTabController.Tabs[0].transform);
        }
    }

    /// <summary>
    /// Greys the tab, its label and its second child, and blocks raycasts so the tab cannot be
    /// clicked while it is selected or in transition.
    /// </summary>
    private void DarkenDisableButton(Transform newlySelectedTabTransform)
    {
        newlySelectedTabTransform.GetComponent<Image>().color = Color.gray;
        newlySelectedTabTransform.GetComponent<Image>().raycastTarget = false;
        newlySelectedTabTransform.GetChild(0).GetComponent<TMP_Text>().color = lightGrey;
        newlySelectedTabTransform.GetChild(1).GetComponent<Image>().color = darkGrey;
        newlySelectedTabTransform.GetChild(1).GetComponent<Image>().raycastTarget = false;
    }

    /// <summary>
    /// Restores the colour stored in Awake for this index and re-enables raycasts on the tab and
    /// its second child.
    /// </summary>
    private void ColorAndEnableButton(int index)
    {
        transform.GetChild(index).GetComponent<Image>().color = theFiveColors[index];
        transform.GetChild(index).GetComponent<Image>().raycastTarget = true;
        transform.GetChild(index).GetChild(0).GetComponent<TMP_Text>().color = Color.white;
        transform.GetChild(index).GetChild(1).GetComponent<Image>().color = Color.white;
        transform.GetChild(index).GetChild(1).GetComponent<Image>().raycastTarget = true;
    }

    public void TabSelected(Transform newlySelectedTabTransform)
    {
        int newlySelectedIndex = newlySelectedTabTransform.GetSiblingIndex();
        if (PageTransitionCoroutine == null)
        {
            if (newlySelectedIndex != newSelectedTab)
            {
                DarkenDisableButton(newlySelectedTabTransform);
                PageTransitionCoroutine = PageTransition_coroutine(newlySelectedIndex);
                StartCoroutine(PageTransitionCoroutine);
            }
        }
        else
        {
            // Interrupting a running transition skips the same-tab check, finishes the old
            // transition at once, then starts the new one.
            VanishPreviousTransition(newlySelectedIndex);
            DarkenDisableButton(newlySelectedTabTransform);
            PageTransitionCoroutine = PageTransition_coroutine(newlySelectedIndex);
            StartCoroutine(PageTransitionCoroutine);
        }


    }

    /// <summary>
    /// Ends a transition abruptly. Both tabs involved become clickable, and the old page is hidden
    /// with its Animator off, sent behind the others and zeroed. The interrupted target page
    /// becomes the current one.
    /// </summary>
    public void VanishPreviousTransition(int newlySelectedIndex)
    {
        StopCoroutine(PageTransitionCoroutine);
        
        ColorAndEnableButton(newSelectedTab);
        ColorAndEnableButton(oldSelectedTab);

        Lessons[oldSelectedTab].SetActive(false);
        Lessons[oldSelectedTab].GetComponent<Animator>().enabled = false;
        Lessons[oldSelectedTab].transform.SetAsFirstSibling();
        Lessons[newSelectedTab].transform.SetAsLastSibling();

        Lessons[oldSelectedTab].GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        Lessons[oldSelectedTab].GetComponent<RectTransform>().eulerAngles = Vector3.zero;

        oldSelectedTab = newSelectedTab;
    }

    private IEnumerator PageTransition_coroutine(int newlySelectedTabIndex)
    {
        yield return null;
        newSelectedTab = newlySelectedTabIndex;
        // PageFalling1 can only play on an enabled Animator, and VanishPreviousTransition may have
        // turned it off.
        Lessons[oldSelectedTab].GetComponent<Animator>().enabled = true;

        starMovement.SetTarget(lessonIndexTabController.Tabs[newlySelectedTabIndex].GetComponent<RectTransform>());
        starMovement.SwarmTarget();

        Lessons[newlySelectedTabIndex].SetActive(true);

        // Empty arrays and null entries are skipped; otherwise the arrays are indexed by page, so
        // their length must cover every page index.
        if (reviewButtons.Length != 0 && reviewButtons[oldSelectedTab])
        {
            reviewButtons[oldSelectedTab].transform.SetAsFirstSibling();
            LeanTween.moveLocalY(reviewButtons[oldSelectedTab], 240, 0.3f);
        }

        if (presentationButtons.Length != 0 && presentationButtons[oldSelectedTab])
        {
            presentationButtons[oldSelectedTab].transform.SetAsFirstSibling();
            LeanTween.moveLocalY(presentationButtons[oldSelectedTab], 240, 0.3f);
        }

        if (Lessons[oldSelectedTab].GetComponent<Animator>().isActiveAndEnabled)
        {
            Lessons[oldSelectedTab].GetComponent<Animator>().Play("PageFalling1");
        }

        // One frame lets the Animator enter the falling state before its normalizedTime is read.
        yield return null;

        if (Lessons[oldSelectedTab].activeInHierarchy)
        {
            while (Lessons[oldSelectedTab].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
            {
                yield return new WaitForSeconds(0.1f);
            }
            Lessons[oldSelectedTab].SetActive(false);
        }

        Lessons[newlySelectedTabIndex].transform.SetAsLastSibling();

        // Zeroing the old page's anchored position and rotation returns it to rest for its next
        // showing.
        Lessons[oldSelectedTab].GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        Lessons[oldSelectedTab].GetComponent<RectTransform>().eulerAngles = Vector3.zero;

        oldSelectedTab = newlySelectedTabIndex;
        PageTransitionCoroutine = null;
        // oldSelectedTab now holds the new index, so this re-enables the tab just selected, not
        // the previous one.
        ColorAndEnableButton(oldSelectedTab);
    }

    private void ChangeAnimatorState(string newState)
    {
        Lessons[oldSelectedTab].GetComponent<Animator>().enabled = true;
        Lessons[oldSelectedTab].GetComponent<Animator>().Play(newState);
    }
}
