/*
 * Builds a column layout by cloning template children. It makes one title per column, optional
 * second-line panels per column, and one slot per entry, then orders them through sibling indices.
 * Each template counts as the first item of its group, which is why every loop starts at 1.
 * textTitle1 is cleared and reseeded with its template on each call, while textTitle2 and slots
 * are only appended to and never hold the templates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColumnsContainer : MonoBehaviour
{
    public int ColumnWidth = 500;
    public List<GameObject> textTitle1 = new List<GameObject>();
    public List<GameObject> textTitle2 = new List<GameObject>();
    public List<GameObject> slots = new List<GameObject>();
    public GameObject LargeTextPanelOriginal;
    public GameObject TextPanelOriginal;
    public GameObject PanelOriginal;
    public int numberOfColumns = 1;

    public void CreateLayout(int NumberOfColumns, bool secondLinePresent, int NumberOfEntries)
    {   
        textTitle1.Clear();
        textTitle1.Add(LargeTextPanelOriginal);
        
        // For example, 3 columns at 500 give a width of 1500; height is left at 0 in sizeDelta.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(NumberOfColumns * ColumnWidth, 0);
        
        if (!secondLinePresent)
        {
            // Without a second line the template is destroyed immediately, so it no longer counts
            // as a child when the sibling indices below are applied.
            DestroyImmediate(TextPanelOriginal);
        }

        for (int i = 1; i < NumberOfColumns; i++)
        {
            GameObject newLargeText = Instantiate(LargeTextPanelOriginal, this.gameObject.transform);
            newLargeText.transform.SetSiblingIndex(i);
            textTitle1.Add(newLargeText);
        }
        if (secondLinePresent)
        {
            for (int i = 1; i < NumberOfColumns; i++)
            {
                GameObject newTextPanel = Instantiate(TextPanelOriginal, this.gameObject.transform);
                // With 3 columns, title clones go to indices 1 and 2 and second-line clones to 4
                // and 5.
                newTextPanel.transform.SetSiblingIndex(i + NumberOfColumns);
                textTitle2.Add(newTextPanel);
            }
        }

        for (int i = 1; i < NumberOfEntries; i++)
        {
            GameObject newSlot = Instantiate(PanelOriginal, this.gameObject.transform);
            newSlot.name = "DragAndDropComponent" + i.ToString();
            // Slots go after both title rows; with 3 columns, entry 1 goes to index 7.
            newSlot.transform.SetSiblingIndex(i + NumberOfColumns * 2);
            slots.Add(newSlot);
        }
    }
}
