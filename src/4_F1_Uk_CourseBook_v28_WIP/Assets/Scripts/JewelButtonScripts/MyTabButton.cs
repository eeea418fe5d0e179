/*
 * Makes tabs act like radio buttons. Pressing an unselected tab selects it, shows the orange
 * sprite and its first child, and for each tab in TheOtherTabs clears the selection, shows the
 * grey sprite and hides that tab's first child.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyTabButton : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler
{
    public Sprite OrangeTab;
    public Sprite greyTab;
    public Image myTabImage;
    public bool isSelected = false;

    /// <summary>
    /// Every slot must reference a tab, since each entry is dereferenced when this tab is pressed.
    /// </summary>
    public MyTabButton[] TheOtherTabs = new MyTabButton[2];
    public void TabPressed()
    {
        // Pressing the tab that is already selected changes nothing.
        if (!isSelected)
        {
            isSelected = true;
            myTabImage.sprite = OrangeTab;
            transform.GetChild(0).gameObject.SetActive(true);
            for (int i = 0; i < TheOtherTabs.Length; i++)
            {
                TheOtherTabs[i].isSelected = false;
                TheOtherTabs[i].myTabImage.sprite = greyTab;
                TheOtherTabs[i].transform.GetChild(0).gameObject.SetActive(false);

            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TabPressed();
    }
}
