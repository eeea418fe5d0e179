/*
 * Keeps a small pool of row objects, built from a prefab in Awake, and recycles them as the
 * content rect scrolls, so a long list of strings from Infinite can be shown without one object
 * per entry. Each frame, Update compares the content's anchored y with the value from the frame
 * before. A move of under two rows recycles at most one row from one end of RowsUsed to the other
 * and shifts the thresholds. A larger jump repositions and relabels every pooled row from the new
 * position. RowsUsed is kept ordered top to bottom, and downCounter, upCounter and highThresshold
 * are updated together with it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SmartContentContainerManager : MonoBehaviour
{
    public RectTransform scrollable;
    public GameObject irregularVerbEntryPrefab;
    /// <summary>
    /// Every row is this tall, so all positions and thresholds are multiples of it.
    /// </summary>
    const int entryHeight = 100;
    const int containerHeight = 11400;
    public int VisibleRows;
    public Scrollbar myScrollBar;
    float PosY;
    /// <summary>
    /// The top row is recycled once content y passes this value plus one row; scrolling back below
    /// it recycles the bottom row.
    /// </summary>
    public int highThresshold = 0;
    public int lowThresshold = -900;
    public int numberOfRowsNeeded = -1;
    /// <summary>
    /// Index in Infinite of the bottom pooled row on the one-row path.
    /// </summary>
    public int downCounter;
    /// <summary>
    /// Starts at 0, and upward recycling stops when it is 0.
    /// </summary>
    public int upCounter;
    /// <summary>
    /// Pooled rows ordered top to bottom; index 0 is the topmost.
    /// </summary>
    public List<RectTransform> RowsUsed = new List<RectTransform>();
    public RectTransform ContainerRect;
    /// <summary>
    /// Content y seen on the last frame that processed a change.
    /// </summary>
    public float lastYposition;

    public List<string> Infinite = new List<string>();
    public List<string> SimplePast = new List<string>();
    public List<string> PastParticiple = new List<string>();
    public List<string> Greek = new List<string>();
    public Color secondaryColor;

    void Start()
    {
        
    }

    public void Awake()
    {
        // The cast applies to the height before the integer division, so the result truncates. For
        // example, an 800-unit viewport gives 8, plus 1 for a partly shown row makes 9, so 11 rows
        // are pooled and downCounter starts at 9, the index of the last row.
        VisibleRows = (int)scrollable.rect.height / entryHeight;
        VisibleRows++;

        numberOfRowsNeeded = VisibleRows + 2; 

        downCounter = VisibleRows;

        for (int i = 0; i < numberOfRowsNeeded; i++)
        {
            GameObject newEntry = Instantiate(irregularVerbEntryPrefab, transform);
            // Row i stands for list index i-1, so the first row is a spare placed one row above
            // the top with index -1, and it keeps the prefab's text.
            if(i != 0) { newEntry.transform.GetChild(2).GetComponent<TMP_Text>().text = Infinite[i - 1]; }
            newEntry.name = (i - 1).ToString();
            newEntry.GetComponent<RectTransform>().anchoredPosition = Vector2.down * (i - 1) * entryHeight;
            RowsUsed.Add(newEntry.GetComponent<RectTransform>());

            // Colours alternate by creation order and stay with each object when it is recycled.
            if(i % 2 == 0)
            {
                newEntry.GetComponent<RawImage>().color = secondaryColor;
            }
        }        
    }

    public void Update()
    {
        //Reload the Content?
        if (lastYposition != ContainerRect.anchoredPosition.y)
        {
            if (lastYposition < ContainerRect.anchoredPosition.y)
            {
                // Scrolling toward later entries by less than two rows per frame takes the one-row
                // path; a larger jump goes to the repositioning branch below.
                if (ContainerRect.anchoredPosition.y - lastYposition < entryHeight * 2)
                { 
                // Only one row moves per frame. With 11 pooled rows, y 101 against a threshold of
                // 0 moves the index -1 row to y -1000 and shows Infinite[10].
                if (ContainerRect.anchoredPosition.y > highThresshold + entryHeight) //part one check if thresshold reached
                {
                    highThresshold += entryHeight;
                    lowThresshold += entryHeight;
                    downCounter++;
                    upCounter++;
                    RowsUsed[0].anchoredPosition = Vector2.down * downCounter * entryHeight;
                    RectTransform temp = RowsUsed[0];

                    // Rotating left makes the moved row the last entry, so RowsUsed stays in
                    // top-to-bottom order.
                    for (int j=0; j < RowsUsed.Count -1; j ++)
                    {
                        RowsUsed[j] = RowsUsed[j + 1];
                    }

                    temp.name = downCounter.ToString();                   
                    temp.transform.GetChild(2).GetComponent<TMP_Text>().text = Infinite[downCounter];
                    RowsUsed[RowsUsed.Count-1] = temp;
                }
                }
                else
                {
                    // For positive y this rounds down to a row boundary, so 2350 becomes 2300 and
                    // downCounter becomes 23.
                    float newYposition = ContainerRect.anchoredPosition.y - ContainerRect.anchoredPosition.y % entryHeight;

                    downCounter = (int)newYposition / entryHeight;

                    for (int j = 0; j < RowsUsed.Count; j++)
                    {

                        // Rows take list indices from downCounter-1 onward; a row with a negative
                        // index keeps its previous text.
                        RowsUsed[j].anchoredPosition = Vector2.down * (downCounter + j - 1) * entryHeight;
                        RowsUsed[j].name = (downCounter + j).ToString();
                       
                        if (downCounter + j - 1 >= 0) { RowsUsed[j].transform.GetChild(2).GetComponent<TMP_Text>().text = Infinite[downCounter + j - 1]; }

                    }
                    // Update Counters
                    downCounter = downCounter +  numberOfRowsNeeded - 2;
                    // With 11 rows and downCounter 23, downCounter becomes 32 (the bottom row's
                    // index), upCounter 24, highThresshold 2300 and lowThresshold 1100.
                    upCounter = downCounter - numberOfRowsNeeded + 3;
                    highThresshold = (upCounter - 1) * entryHeight;
                    lowThresshold = highThresshold - (numberOfRowsNeeded + 1) * entryHeight;
                }
            }
            else
            {
                if (lastYposition - ContainerRect.anchoredPosition.y < entryHeight * 2)
                {
                   
                    // The upCounter check stops recycling above the first entry; the bottom row
                    // moves to the top at index upCounter.
                    if (ContainerRect.anchoredPosition.y  < highThresshold && upCounter > 0) //part one check if thresshold reached
                    {
                        highThresshold -= entryHeight;
                        lowThresshold -= entryHeight;
                        downCounter--;
                        upCounter--;
                        RowsUsed[RowsUsed.Count-1].anchoredPosition = Vector2.down * upCounter * entryHeight;
                        RectTransform temp = RowsUsed[RowsUsed.Count - 1];

                        // Rotating right makes the moved row entry 0, so the top-to-bottom order
                        // holds.
                        for (int j = RowsUsed.Count - 1; j >= 1; j--)
                        {
                            RowsUsed[j] = RowsUsed[j - 1];
                        }

                        temp.name = upCounter.ToString();
                        temp.transform.GetChild(2).GetComponent<TMP_Text>().text = Infinite[upCounter];
                        RowsUsed[0] = temp;
                    }
                }
                else
                {
                    float newYposition = ContainerRect.anchoredPosition.y - ContainerRect.anchoredPosition.y % entryHeight;

                    downCounter = (int)newYposition / entryHeight;

                    for (int j = 0; j < RowsUsed.Count; j++)
                    {

                        RowsUsed[j].anchoredPosition = Vector2.down * (downCounter + j - 1) * entryHeight;
                        RowsUsed[j].name = (downCounter + j).ToString();

                        if (downCounter + j - 1 >= 0) { RowsUsed[j].transform.GetChild(2).GetComponent<TMP_Text>().text = Infinite[downCounter + j - 1]; }

                    }
                    // Update Counters
                    downCounter = downCounter + numberOfRowsNeeded - 2;
                    upCounter = downCounter - numberOfRowsNeeded + 3;
                    highThresshold = (upCounter - 1) * entryHeight;
                    lowThresshold = highThresshold - (numberOfRowsNeeded + 1) * entryHeight;
                }
            }
            // Stored only when y changed, so the next frame compares against the last processed
            // position.
            lastYposition = ContainerRect.anchoredPosition.y;
        }
    }
}
