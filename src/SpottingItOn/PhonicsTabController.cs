using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhonicsTabController : MonoBehaviour
{
    public List<GameObject> tabPanels = new List<GameObject>();
    public List<Image> tabs = new List<Image>();
    public int oldSelectedTab;
    public StarMovement starMovement;
    public PhonicsSelectionManager phonicsSelectionManager;

    // Start is called before the first frame update
    public void Start()
    {
        starMovement.SwarmTarget();
    }

    //This function gets called when a tab is selected
    //the function also starts a swarm from the starMovement script
    public void TabSelected(Transform newlySelectedTabTransform)
    {
        int selectedTabIndex = newlySelectedTabTransform.GetSiblingIndex();

        //If the currently selected index is already selected just ignore the command bellow
        //otherwise activate the index and deactivate the old one
        if (oldSelectedTab != selectedTabIndex)
        {
            tabPanels[oldSelectedTab].SetActive(false);
            tabPanels[selectedTabIndex].SetActive(true);

            //Manage the buttons change to red having been visited for each corresponding pannel
            switch (selectedTabIndex)
            {
                case 0: //Category by difficulty
                    phonicsSelectionManager.MarkCategoriesRed(0);
                    break;
                case 1: //Category by vowel
                    phonicsSelectionManager.MarkCategoriesRed(1);
                    break;
                case 2: //Individual Words
                    phonicsSelectionManager.MarkIndividualWordsRed();
                    break;

            }

            //As we moved the tab we need to move the laser to point to the new tab
            starMovement.SetTarget(newlySelectedTabTransform.GetComponent<RectTransform>());
            //Start a swarm from the attacker
            starMovement.SwarmTarget();

            //Change old selected tab with the new value
            oldSelectedTab = selectedTabIndex;
        }
    }

}
