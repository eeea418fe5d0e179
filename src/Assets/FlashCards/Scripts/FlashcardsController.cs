/*
 * Manages the flashcard menu's tab panels and the star swarm that follows the active tab. At most
 * one panel is open, tracked by oldSelectedTab, where -1 means none. Clicking a tab toggles its
 * panel. Choosing a search option closes the panel from outside and records the search type, so
 * the stars can return to that tab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FlashcardsController : MonoBehaviour
{

    /// <summary>
    /// Its order must match tabs, because a value cast to int picks the tab the stars return to.
    /// </summary>
    public enum LastSearchType { All, Lesson, Letter, Category };
    public LastSearchType lastSearchType;

    public List<GameObject> tabPanels = new();
    public List<Image> tabs = new();
    public int oldSelectedTab;
    public RectTransform title;
    public FlashCardManager flashCardManager;
    TMP_Text LastSelectedLessonTextButton;
    public StarMovement starMovement;
    public void Start()
    {
        LeanTween.moveY(title, -44f, 1.4f).setEaseOutBounce();
        Invoke("MoveStarsAtStart", 1.2f);
    }

    public void MoveStarsAtStart()
    {
        starMovement.SwarmTarget();
    }

    public void TabSelected(Transform newlySelectedTab)
    {
        // The sibling index picks the panel, so tabPanels must follow the tabs' order in the
        // hierarchy.
        int newTabIndex = newlySelectedTab.GetSiblingIndex();
        if (oldSelectedTab != newTabIndex)
        {
            if (oldSelectedTab != -1) tabPanels[oldSelectedTab].SetActive(false);
            tabPanels[newTabIndex].SetActive(true);
            starMovement.SetTarget(newlySelectedTab as RectTransform);
            starMovement.SwarmTarget();
            if (newTabIndex == 0) {
                flashCardManager.SearchAllSelected();
                lastSearchType = LastSearchType.All;
            }
                
            oldSelectedTab = newTabIndex;
        }
        else
        {
            if (oldSelectedTab != -1)
            {
                tabPanels[oldSelectedTab].SetActive(false);
                starMovement.SetTarget(tabs[(int)lastSearchType].transform as RectTransform);
                starMovement.SwarmTarget();
            }  
            oldSelectedTab = -1;

        }


      


    }

    /// <summary>
    /// panelIndex is cast to LastSearchType. The panel at oldSelectedTab is closed directly, so a
    /// panel is expected to be open.
    /// </summary>
    public void TurnOffExternallyPanel(int panelIndex, Transform button)
    {
        lastSearchType = (LastSearchType)panelIndex;
        tabPanels[oldSelectedTab].SetActive(false);
        oldSelectedTab = -1;
        //if there is already a chosen lesson, turn off its color
        if (LastSelectedLessonTextButton) LastSelectedLessonTextButton.color = Color.white;
        LastSelectedLessonTextButton = button.GetComponent<TMP_Text>();
        LastSelectedLessonTextButton.color = Color.green;




    }

}
