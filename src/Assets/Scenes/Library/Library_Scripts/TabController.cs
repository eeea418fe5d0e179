/*
 * Shows one page at a time: TabRequest hides the page at selectedTab and restores its tab's look,
 * then activates the requested page and marks its tab. Pages and Tabs are paired by index, and
 * selectedTab must be valid before the first call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabController : MonoBehaviour
{
    public int selectedTab;
    public List<GameObject> Pages = new List<GameObject>();
    public List<RawImage> Tabs = new List<RawImage>();

    public Texture selectedTabTexture;
    public Texture unSelectedTabTexture;

    public void TabRequest(int TabID)
    {
        Pages[selectedTab].SetActive(false);

        Tabs[selectedTab].texture = unSelectedTabTexture;
        // Unselected tabs take clicks; the selected tab stops taking raycasts, so it can't be
        // re-requested by a click.
        Tabs[selectedTab].raycastTarget = true;
        // Each tab's first child needs a TMP_Text: white when unselected, black when selected.
        Tabs[selectedTab].transform.GetChild(0).GetComponent<TMPro.TMP_Text>().color = Color.white;

        Pages[TabID].SetActive(true);
        Tabs[TabID].transform.localScale = Vector3.one;
        Tabs[TabID].texture = selectedTabTexture;
        Tabs[TabID].raycastTarget = false;
        Tabs[TabID].transform.GetChild(0).GetComponent<TMPro.TMP_Text>().color = Color.black;

        selectedTab = TabID;
    }
}
