/*
 * Shows a long table of irregular verbs by reusing a small, fixed pool of row objects inside a
 * scrolling container. Each row has four text columns (Infinite, SimplePast, PastParticiple,
 * Greek), and each column has a binocular icon that shows or hides that column's text.
 * ChangeInDimentions sizes the pool from the viewport height and InstantiateRowList builds it.
 * After that, Update watches the container's y offset each frame: for a small step it moves one
 * row from one end of the pool to the other, and after a larger jump it lays out every row again.
 * RowsUsed is kept in top-to-bottom order, and MinVisible and MaxVisible hold the verb indices
 * shown by its first and last rows, while EnableDisableTextAndBinoculars fills a row from the
 * parallel verb lists and the selection flags that the two Store methods change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// Relies on a fixed child order in the row prefab. With sound files, the eye icons are children 1,
/// 4, 7, 9 and their labels are 2, 5, 8, 10. Without sound files, the eyes are 0, 2, 4, 6 and the
/// labels are 1, 3, 5, 7.
/// </summary>
public class InfiniteScrollerForIrregularVerbs : MonoBehaviour
{
    /// <summary>
    /// Viewport whose rect height decides how many rows are pooled.
    /// </summary>
    public RectTransform scrollable;
    public GameObject irregularVerbEntryPrefab;
    /// <summary>
    /// Height of one row in UI units. Data row i sits at y = -i * entryHeight inside the container,
    /// so a container offset y maps to data index y / entryHeight.
    /// </summary>
    const int entryHeight = 100;
    /// <summary>
    /// Size of the pool, set to VisibleRows + 1. It stays -1 until ChangeInDimentions first builds
    /// the pool.
    /// </summary>
    public int numberOfRowsNeeded = -1;
    /// <summary>
    /// Rows that fit in the viewport plus two, compared against a fresh value to detect a size
    /// change.
    /// </summary>
    public int VisibleRows;
    /// <summary>
    /// Pooled rows in on-screen order, first element at the top. Update reorders this list instead
    /// of creating or destroying rows.
    /// </summary>
    public List<RectTransform> RowsUsed = new List<RectTransform>(); 
    /// <summary>
    /// The scrolled content. Its anchoredPosition.y grows as the list is scrolled toward later
    /// verbs.
    /// </summary>
    public RectTransform ContainerRect;
    /// <summary>
    /// Offset at the last frame Update handled. A frame is handled only when the new offset differs
    /// from this value.
    /// </summary>
    public float lastYposition;
    public float newYposition;

    /// <summary>
    /// Background for rows with an even data index. Odd rows are set to white when they are moved
    /// or laid out again.
    /// </summary>
    public Color secondaryColor;
    /// <summary>
    /// Chooses which child layout the index constants refer to and which type codes the Store
    /// methods accept.
    /// </summary>
    public bool withSoundFiles = true;

    /// <summary>
    /// Data index shown by the top pooled row. It can become negative when the list is pulled above
    /// its start.
    /// </summary>
    public int MinVisible;
    /// <summary>
    /// Data index shown by the bottom pooled row. It is kept at MinVisible + numberOfRowsNeeded -
    /// 1.
    /// </summary>
    public int MaxVisible;
    /// <summary>
    /// Icon for a column whose text is hidden. glowingBinoculars is used when the text is shown.
    /// </summary>
    public Texture binoculars;
    public Texture glowingBinoculars;

    /// <summary>
    /// Verb forms as parallel lists, where the same index means the same verb. Infinite.Count is
    /// the only length used as a bound.
    /// </summary>
    public List<string> Infinite = new List<string>();
    public List<string> SimplePast = new List<string>();
    public List<string> PastParticiple = new List<string>();
    public List<string> Greek = new List<string>();

    /// <summary>
    /// Per-verb flags, parallel to the verb lists. True shows that column's text for that verb.
    /// </summary>
    public List<bool> isInfiniteSelected = new List<bool>();
    public List<bool> isSimplePastSelected = new List<bool>();
    public List<bool> isPastParticipleSelected = new List<bool>();
    public List<bool> isGreekSelected = new List<bool>();
    /// <summary>
    /// Column toggles handed to the EyeController of each new row.
    /// </summary>
    public IrregularVerbsMainToggle infiniteButton;
    public IrregularVerbsMainToggle simplePastButton;
    public IrregularVerbsMainToggle pastParticleButton;
    public IrregularVerbsMainToggle greekButton;

    /// <summary>
    /// Rebuilds the pool only when the row count for the current viewport height differs from
    /// VisibleRows. Example: a 450-unit viewport gives (int)4.5 + 2 = 6 visible rows and 7 pooled
    /// rows. While VisibleRows is still 0, any height differs, so the first call builds the pool.
    /// </summary>
    public void ChangeInDimentions()
    {

        if (VisibleRows != ((int)(scrollable.rect.height / entryHeight) + 2))
        {
            for (int i = RowsUsed.Count - 1; i >= 0; i--)
            {
                // DestroyImmediate removes the old rows at once, before InstantiateRowList adds
                // new children under the same parent.
                DestroyImmediate(RowsUsed[i].gameObject);
            }
            RowsUsed.Clear();
            VisibleRows = (int)(scrollable.rect.height / entryHeight) + 2;
            // The extra row beyond VisibleRows is the one Update moves between the ends of the
            // pool.
            numberOfRowsNeeded = VisibleRows + 1;
            InstantiateRowList();
        }
           
        
    }

    /// <summary>
    /// Scrolls the container back to the top, then creates numberOfRowsNeeded rows for data indices
    /// 0 upward. Each row is filled through EnableDisableTextAndBinoculars with no bounds check, so
    /// all eight verb and selection lists need at least numberOfRowsNeeded entries.
    /// </summary>
    void InstantiateRowList()
    {
        
        // Resets the container offset and lastYposition together, so Update sees the new pool as
        // lined up with offset 0.
        ContainerRect.anchoredPosition = Vector2.zero;
        MinVisible = 0;
        lastYposition = 0;

        for (int i = 0; i < numberOfRowsNeeded; i++)
        {
           
            GameObject entry = Instantiate(irregularVerbEntryPrefab, transform);

            // Gives each row's four eye icons the column toggle they belong to, using the child
            // layout that withSoundFiles selects.
            if (withSoundFiles)
            {
                entry.transform.GetChild(1).GetComponent<EyeController>().irregularVerbsMainToggle = infiniteButton;
                entry.transform.GetChild(4).GetComponent<EyeController>().irregularVerbsMainToggle = simplePastButton;
                entry.transform.GetChild(7).GetComponent<EyeController>().irregularVerbsMainToggle = pastParticleButton;
                entry.transform.GetChild(9).GetComponent<EyeController>().irregularVerbsMainToggle = greekButton;
            }
            else {
                entry.transform.GetChild(0).GetComponent<EyeController>().irregularVerbsMainToggle = infiniteButton;
                entry.transform.GetChild(2).GetComponent<EyeController>().irregularVerbsMainToggle = simplePastButton;
                entry.transform.GetChild(4).GetComponent<EyeController>().irregularVerbsMainToggle = pastParticleButton;
                entry.transform.GetChild(6).GetComponent<EyeController>().irregularVerbsMainToggle = greekButton;
            }
            EnableDisableTextAndBinoculars(entry.transform, i);
            entry.name = i + "";
            // Row i is placed i row heights below the container top, which matches the
            // offset-to-index mapping used in Update.
            entry.GetComponent<RectTransform>().anchoredPosition = Vector2.down * i * entryHeight;
           
            RowsUsed.Add(entry.GetComponent<RectTransform>());

            // Even rows get secondaryColor here. Odd rows keep the prefab's own color until they
            // are first moved.
            if (i % 2 == 0) {
                entry.GetComponent<RawImage>().color = secondaryColor;
            }
           
        }
        // With rows 0 to N-1 created, the bottom row shows index N-1.
        MaxVisible = numberOfRowsNeeded - 1;
    }

    /// <summary>
    /// Acts only when the container's y offset changed since the last handled frame. When moving
    /// down, once the top row is more than one row height above the offset, a small step moves that
    /// row below the last one, and a larger jump lays out all rows again. When moving up, the
    /// mirror case moves the bottom row above the first one.
    /// </summary>
    void Update()
    {

        newYposition = ContainerRect.anchoredPosition.y;
        if (newYposition != lastYposition)
        {

            //Scrolling Down in position
            if (newYposition > lastYposition)
            {

                // -RowsUsed[0].anchoredPosition.y is the top row's offset in the content. Example:
                // with the top row at 0 and newY at 150, 0 + 100 < 150, so that row is fully above
                // the view.
                if (-RowsUsed[0].anchoredPosition.y + entryHeight < newYposition)
                {

                    // Tells a small step from a jump. With the top row at -300 and newY at 450,
                    // -300 + 450 = 150 < 200, so one row is moved. At newY 650 the sum is 350, so
                    // all rows are laid out again.
                    if (RowsUsed[0].anchoredPosition.y + newYposition < entryHeight * 2)
                    {
                        
                        //Set the first game object to be the last @minIndex + 1 level

                        RowsUsed[0].anchoredPosition = RowsUsed[RowsUsed.Count - 1].anchoredPosition + Vector2.down * entryHeight;

                        // Moving one row down shifts the shown range by one index at both ends.
                        MinVisible++;
                        MaxVisible++;

                        // The list is shifted left by one so it stays in top-to-bottom order, and
                        // the moved row is then stored at the end.
                        firstBecomesLast = RowsUsed[0];

                        for (int i = 0; i < RowsUsed.Count - 1; i++)
                        {
                            RowsUsed[i] = RowsUsed[i + 1];
                        }


                        // The row name tracks the data index it now shows.
                        firstBecomesLast.name = MaxVisible + "";
                        if (MaxVisible % 2 == 0)
                        {
                            firstBecomesLast.GetComponent<RawImage>().color = secondaryColor;
                        }
                        else {
                            firstBecomesLast.GetComponent<RawImage>().color = Color.white;
                        }
                        // A row moved past the last verb is placed and colored, but its text and
                        // icons are not refilled.
                        if (MaxVisible <= Infinite.Count - 1)
                        {
                            EnableDisableTextAndBinoculars(firstBecomesLast.transform, MaxVisible);
                        }
                        RowsUsed[RowsUsed.Count - 1] = firstBecomesLast;

                    }
                    else
                    {
                        //Offset the positions of rows to be correct

                        float adjusted = ContainerRect.anchoredPosition.y - ContainerRect.anchoredPosition.y % (entryHeight);

                        // adjusted is the offset cut down to a multiple of entryHeight. Example:
                        // 550 - 50 = 500, which gives MinVisible 5, so the rows cover indices 5 to
                        // 5 + N - 1.
                        MinVisible = (int)adjusted / entryHeight;

                        for (int i = 0; i < RowsUsed.Count; i++)
                        {
                            RowsUsed[i].anchoredPosition = Vector2.down * (MinVisible + i) * entryHeight ;
                            RowsUsed[i].name = (MinVisible + i) + "";
                            // Only indices inside the verb lists get text and a background color.
                            if ((MinVisible + i) <= Infinite.Count - 1)
                            {
                                EnableDisableTextAndBinoculars(RowsUsed[i].transform, MinVisible + i);
                                if ((MinVisible + i) % 2 == 0)
                                {
                                    RowsUsed[i].GetComponent<RawImage>().color = secondaryColor;
                                }
                                else
                                {
                                    RowsUsed[i].GetComponent<RawImage>().color = Color.white;
                                }
                            }
                       

                        }
                        // Keeps the bottom index consistent with the new top index after the
                        // layout.
                        MaxVisible = MinVisible + numberOfRowsNeeded - 1;

                    }


                }

            }

            //Scrolling Up in position
            else if (-RowsUsed[0].anchoredPosition.y + entryHeight > newYposition )
            {
                // Moves one row only while the top row's offset minus the current offset is below
                // entryHeight + 1. A larger gap counts as a jump, and all rows are laid out again.
                if (-RowsUsed[0].anchoredPosition.y - newYposition < entryHeight + 1)
                {
                    //Set the last object to start of the list
                    RowsUsed[RowsUsed.Count - 1].anchoredPosition = RowsUsed[0].anchoredPosition + Vector2.up * entryHeight;

                    // Moving one row up lowers both ends of the shown range by one index.
                    MinVisible--;
                    MaxVisible--;

                    // The list is shifted right by one, and the moved row becomes the first
                    // element.
                    lastBecomesFirst = RowsUsed[RowsUsed.Count - 1];

                    for (int i = RowsUsed.Count - 1; i >= 1; i--)
                    {
                        RowsUsed[i] = RowsUsed[i - 1];
                    }


                    lastBecomesFirst.name = MinVisible + "";
                    if (MinVisible % 2 == 0)
                    {
                        lastBecomesFirst.GetComponent<RawImage>().color = secondaryColor;
                    }
                    else
                    {
                        lastBecomesFirst.GetComponent<RawImage>().color = Color.white;
                    }
                    // Only indices of 0 or more are filled. A row placed above the first verb gets
                    // a name and color but no new text.
                    if (MinVisible >= 0)
                    {
                        EnableDisableTextAndBinoculars( lastBecomesFirst.transform, MinVisible);
                    }
                    RowsUsed[0] = lastBecomesFirst;


                }
                else
                {
                    //Offset the positions of rows to be correct

                    float adjusted = ContainerRect.anchoredPosition.y - ContainerRect.anchoredPosition.y % (entryHeight);

                    // C# % keeps the sign of the dividend, so an offset of -150 gives -150 - (-50)
                    // = -100 and MinVisible -1. The check below then skips filling that row.
                    MinVisible = (int)adjusted / entryHeight;

                    for (int i = 0; i < RowsUsed.Count; i++)
                    {
                        RowsUsed[i].anchoredPosition = Vector2.down * (MinVisible + i) * entryHeight;
                        RowsUsed[i].name = (MinVisible + i) + "";

                        // Unlike the downward layout, this checks both ends, since offsets here
                        // can fall below zero.
                        if ((MinVisible + i) >= 0 && (MinVisible + i) <= Infinite.Count - 1)
                        {
                            EnableDisableTextAndBinoculars(RowsUsed[i].transform, MinVisible + i);
                            if ((MinVisible + i) % 2 == 0)
                            {
                                RowsUsed[i].GetComponent<RawImage>().color = secondaryColor;
                            }
                            else
                            {
                                RowsUsed[i].GetComponent<RawImage>().color = Color.white;
                            }
                        }

                    }
                    MaxVisible = MinVisible + numberOfRowsNeeded - 1;

                }

            }

            // Records the handled offset so the next frame compares against it.
            lastYposition = newYposition;

        }

    }
    /// <summary>
    /// Scratch references for the row being moved during the list rotation in Update.
    /// </summary>
    RectTransform firstBecomesLast;
    RectTransform lastBecomesFirst;

    /// <summary>
    /// Sets the selection flag of one column for every verb. type is the child index of that
    /// column's label in the row prefab: 2, 5, 8, 10 with sound files, or 1, 3, 5, 7 without. Any
    /// other value changes nothing. The same code can name different columns: 5 is SimplePast with
    /// sound files but PastParticiple without. This method does not redraw rows; they show the new
    /// flags the next time EnableDisableTextAndBinoculars runs for them.
    /// </summary>
    public void StoreBinocularOptionALL(int type, bool state)
    {
        if (withSoundFiles)
        {
            switch (type)
            {
                case 2:

                    for (int i = 0; i < isInfiniteSelected.Count; i++)
                    {
                        isInfiniteSelected[i] = state;
                    }
                    break;
                case 5:

                    for (int i = 0; i < isSimplePastSelected.Count; i++)
                    {
                        isSimplePastSelected[i] = state;
                    }
                    break;
                case 8:
                    for (int i = 0; i < isPastParticipleSelected.Count; i++)
                    {
                        isPastParticipleSelected[i] = state;
                    }
                    break;

                case 10:
                    for (int i = 0; i < isGreekSelected.Count; i++)
                    {
                        isGreekSelected[i] = state;
                    }
                    break;
            }
        }
        else {
            switch (type)
            {
                case 1:

                    for (int i = 0; i < isInfiniteSelected.Count; i++)
                    {
                        isInfiniteSelected[i] = state;
                    }
                    break;
                case 3:

                    for (int i = 0; i < isSimplePastSelected.Count; i++)
                    {
                        isSimplePastSelected[i] = state;
                    }
                    break;
                case 5:
                    for (int i = 0; i < isPastParticipleSelected.Count; i++)
                    {
                        isPastParticipleSelected[i] = state;
                    }
                    break;

                case 7:
                    for (int i = 0; i < isGreekSelected.Count; i++)
                    {
                        isGreekSelected[i] = state;
                    }
                    break;
            }
         }
    }
    /// <summary>
    /// Writes the four verb forms at index into the row's labels. Then, for each column, it shows
    /// or hides the label, sets the eye's isSelected, and switches the icon between binoculars and
    /// glowingBinoculars to match that column's selection list. index must be valid for all eight
    /// lists.
    /// </summary>
    public void EnableDisableTextAndBinoculars(Transform entry, int index) {
        if (withSoundFiles)
        {
            entry.GetChild(2).GetComponent<TMP_Text>().text = Infinite[index];
            entry.GetChild(5).GetComponent<TMP_Text>().text = SimplePast[index];
            entry.GetChild(8).GetComponent<TMP_Text>().text = PastParticiple[index];
            entry.GetChild(10).GetComponent<TMP_Text>().text = Greek[index];
        }
        else {
            entry.GetChild(1).GetComponent<TMP_Text>().text = Infinite[index];
            entry.GetChild(3).GetComponent<TMP_Text>().text = SimplePast[index];
            entry.GetChild(5).GetComponent<TMP_Text>().text = PastParticiple[index];
            entry.GetChild(7).GetComponent<TMP_Text>().text = Greek[index];
        }
       
 
         
        // Text is written before visibility is set, so a hidden label already holds the right word
        // when its column is later shown.
        if (withSoundFiles)
        {
            if (isInfiniteSelected[index])
            {
                entry.GetChild(2).gameObject.SetActive(true);
                entry.GetChild(1).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(1).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(2).gameObject.SetActive(false);
                entry.GetChild(1).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(1).GetComponent<RawImage>().texture = binoculars;
            }



            if (isSimplePastSelected[index])
            {
                entry.GetChild(5).gameObject.SetActive(true);
                entry.GetChild(4).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(4).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(5).gameObject.SetActive(false);
                entry.GetChild(4).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(4).GetComponent<RawImage>().texture = binoculars;
            }


            if (isPastParticipleSelected[index])
            {
                entry.GetChild(8).gameObject.SetActive(true);
                entry.GetChild(7).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(7).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(8).gameObject.SetActive(false);
                entry.GetChild(7).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(7).GetComponent<RawImage>().texture = binoculars;
            }


            if (isGreekSelected[index])
            {
                entry.GetChild(10).gameObject.SetActive(true);
                entry.GetChild(9).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(9).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(10).gameObject.SetActive(false);
                entry.GetChild(9).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(9).GetComponent<RawImage>().texture = binoculars;
            }
        }
        else {
            // Same four checks as above, using the layout without sound files, where each eye
            // directly precedes its label.
            if (isInfiniteSelected[index])
            {
                entry.GetChild(1).gameObject.SetActive(true);
                entry.GetChild(0).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(0).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(1).gameObject.SetActive(false);
                entry.GetChild(0).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(0).GetComponent<RawImage>().texture = binoculars;
            }



            if (isSimplePastSelected[index])
            {
                entry.GetChild(3).gameObject.SetActive(true);
                entry.GetChild(2).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(2).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(3).gameObject.SetActive(false);
                entry.GetChild(2).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(2).GetComponent<RawImage>().texture = binoculars;
            }


            if (isPastParticipleSelected[index])
            {
                entry.GetChild(5).gameObject.SetActive(true);
                entry.GetChild(4).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(4).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(5).gameObject.SetActive(false);
                entry.GetChild(4).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(4).GetComponent<RawImage>().texture = binoculars;
            }


            if (isGreekSelected[index])
            {
                entry.GetChild(7).gameObject.SetActive(true);
                entry.GetChild(6).GetComponent<EyeController>().isSelected = true;
                entry.GetChild(6).GetComponent<RawImage>().texture = glowingBinoculars;
            }
            else
            {
                entry.GetChild(7).gameObject.SetActive(false);
                entry.GetChild(6).GetComponent<EyeController>().isSelected = false;
                entry.GetChild(6).GetComponent<RawImage>().texture = binoculars;
            }
        }
     
    }

    /// <summary>
    /// Uses the same type codes as StoreBinocularOptionALL but changes the flag of the single verb
    /// at index only. An unknown type changes nothing, and index must be valid for the chosen list.
    /// </summary>
    public void StoreBinocularOptionSolo(int type, bool state, int index)
    {
        if (withSoundFiles)
        {
            switch (type)
            {
                case 2:
                    isInfiniteSelected[index] = state;
                    break;
                case 5:

                    isSimplePastSelected[index] = state;

                    break;
                case 8:
                    isPastParticipleSelected[index] = state;
                    break;

                case 10:
                    isGreekSelected[index] = state;
                    break;
            }
        }
        else {
            switch (type)
            {
                case 1:
                    isInfiniteSelected[index] = state;
                    break;
                case 3:

                    isSimplePastSelected[index] = state;

                    break;
                case 5:
                    isPastParticipleSelected[index] = state;
                    break;

                case 7:
                    isGreekSelected[index] = state;
                    break;
            }
        }
    }


}
