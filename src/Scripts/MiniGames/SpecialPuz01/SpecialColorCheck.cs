/*
 * Judges a colouring puzzle row by row. Awake reads each row's target colour from
 * ColorImageToBeUsedByRow and splits the children of ContainerWithItems into rows of itemsPerRow
 * images, all set to white. Row i is paired with soloCheckButtons[i]. ColorObjectPressed keeps
 * that button grey or blue as the player paints, and SoloCheckPressed/SoloCheck or MassCheck judge
 * rows by counting colours against correctNumberPerRow. Item raycastTarget serves as the lock on a
 * judged row, and the gameMaster's check button MyUIToggle is silently kept in step, so Awake must
 * run before any other method.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialColorCheck : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake from the same GameObject; supplies sounds, celebration and the gameMaster
    /// check button.
    /// </summary>
    ColorInLogic colorInLogic;

    /// <summary>
    /// Exact count a row needs; too many matches fails just like too few.
    /// </summary>
    public int[] correctNumberPerRow;

    /// <summary>
    /// Built in Awake as [row][column]; the row count equals ColorImageToBeUsedByRow.Length.
    /// </summary>
    public Image[][] itemsToBeColoredByRow;


    /// <summary>
    /// Only the .color of each image is read, as that row's target colour.
    /// </summary>
    public Image[] ColorImageToBeUsedByRow;

    Color[] ColorToBeUsedByRow;
    /// <summary>
    /// ContainerWithItems needs at least rows × itemsPerRow children, laid out row after row.
    /// </summary>
    public int itemsPerRow;
    public Transform ContainerWithItems;
    public SoloCheckButton[] soloCheckButtons;
    /// <summary>
    /// When true, any non-white item counts as correct and target colours are ignored.
    /// </summary>
    public bool checkAgainstWhite;
    /// <summary>
    /// Flips isSelected first, then judges or releases the row, then recomputes the main check
    /// button from all row buttons.
    /// </summary>
    public void SoloCheckPressed(int ID)
    {
        // simulate a toggle
        soloCheckButtons[ID].isSelected = !soloCheckButtons[ID].isSelected;

        // SoloCheck also locks the row's items and plays the right or wrong sound.
        if (soloCheckButtons[ID].isSelected)
        {
            if (SoloCheck(ID))
            {
                soloCheckButtons[ID].ChangeToCorrect();

            }
            else
            {
                soloCheckButtons[ID].ChangeToWrong();
            }
            
        }
        else
        {
            // Deselecting makes the button clickable again and unlocks the row so it can be
            // recoloured.
            soloCheckButtons[ID].ChangeToCheckBlue();

            for (int i = 0; i < itemsToBeColoredByRow[ID].Length; i++)
            {
                itemsToBeColoredByRow[ID][i].raycastTarget = true;
            }

        }
        // A selected button counts as both selected and enabled; an unselected one counts as
        // enabled only if its Image takes raycasts, so grey ones are skipped. Example: one
        // selected, one blue, one grey gives 1 vs 2, so the main button is untoggled.
        int selectedButtons = 0;
        int enabledButtons = 0;
        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            if (soloCheckButtons[i].isSelected)
            {
                selectedButtons++;
                enabledButtons++;
            }
            else if (soloCheckButtons[i].GetComponent<Image>().raycastTarget)
            {
                enabledButtons++;
            }


        }
        
        // All enabled buttons are selected, so the main button shows as toggled.
        if (selectedButtons == enabledButtons)
        {
            colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }
        else
        {
            colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }




    public void Awake()
    {
        colorInLogic = GetComponent<ColorInLogic>();

        // first create an array of colors
        ColorToBeUsedByRow = new Color[ColorImageToBeUsedByRow.Length];
        // Target colours are cached once, so later changes to those images are not seen.
        for (int i = 0; i < ColorImageToBeUsedByRow.Length; i++)
        {
            ColorToBeUsedByRow[i] = ColorImageToBeUsedByRow[i].color;
        }

        // create the array bu rows
        itemsToBeColoredByRow = new Image[ColorImageToBeUsedByRow.Length][];

        // fill in each row
        int k = 0;
        for (int i = 0; i < ColorImageToBeUsedByRow.Length; i++)
        {
            // Child k lands in row k / itemsPerRow, column k % itemsPerRow; with itemsPerRow 4,
            // child 6 is row 1, column 2.
            itemsToBeColoredByRow[i] = new Image[itemsPerRow];
            for (int j = 0; j < itemsPerRow; j++)
            {
                itemsToBeColoredByRow[i][j] = ContainerWithItems.GetChild(k).GetComponent<Image>();
                // Every item starts white, which the code treats as uncoloured.
                itemsToBeColoredByRow[i][j].color = Color.white;

                k++;
            }

        }
        TurnCheckButtonsToBlue();


    }



    /// <summary>
    /// Judges every row whose button is not grey and locks those rows' items; grey rows are skipped
    /// and do not affect the result.
    /// </summary>
    public bool MassCheck(bool isCheckPressed, bool playSound)
    {

        Debug.Log("in special check");
        int checkBoxesEnabled = 0;   
        bool result = true;
        int i;
        int u = 0;

        for (i = 0; i < itemsToBeColoredByRow.Length; i++)
        {
            bool n = soloCheckButtons[i].IsDisabled();
            Debug.Log("val is=" + n.ToString());
            if (n == false)
            {
                u++;
                Debug.Log(" activatedChecks=" + u.ToString());

                // w counts matches and other counts foreign non-white colours. Example: target
                // red, needed 2, row red, red, blue, white gives w=2, other=1, so the row fails.
                int w = 0;
                int other = 0;
                for (int j = 0; j < itemsPerRow; j++)
                {
                    if (!checkAgainstWhite)
                    {
                        if (itemsToBeColoredByRow[i][j].color == ColorToBeUsedByRow[i])
                        {
                            w++;
                        }
                        else if (itemsToBeColoredByRow[i][j].color != Color.white)
                        {
                            other++;
                        }
                    }
                    else
                    {
                        if (itemsToBeColoredByRow[i][j].color != Color.white)
                        {
                            w++;
                        }
                    }
                    itemsToBeColoredByRow[i][j].raycastTarget = false;
                }

                if (w != correctNumberPerRow[i] || other != 0)
                {
                    result = false;
                    // A row button is only restyled if it currently takes raycasts, but a failing
                    // row still makes result false.
                    if (soloCheckButtons[i].GetComponent<Image>().raycastTarget)
                    {
                        checkBoxesEnabled++;
                        soloCheckButtons[i].ChangeToWrong();
                    }

                }
                else
                {
                    if (soloCheckButtons[i].GetComponent<Image>().raycastTarget)
                    {
                        checkBoxesEnabled++;
                        soloCheckButtons[i].ChangeToCorrect();
                    }
                }
            }
        }        


       

        
        // Celebration needs every row to have been judged (u equals the button count) and all of
        // them correct.
        if (playSound)
        {
            if (result)
            {
                colorInLogic.PlaySound(true);
                Debug.Log(u.ToString() + "  " + soloCheckButtons.Length.ToString());
                if (u == soloCheckButtons.Length)
                {
                    colorInLogic.Celebrate();
                }
            }
            else
            {
                colorInLogic.PlaySound(false);
            }
        }
        return result;
    }

    /// <summary>
    /// Applies the MassCheck rule to one row, locks its items whatever the outcome, plays a sound
    /// and returns the verdict.
    /// </summary>
    public bool SoloCheck(int index)
    {
        bool result = true;
        int correctColoredOnes = 0;
        int otherColoredOnes = 0;


        


        for (int j = 0; j < itemsPerRow; j++)
        {
            if (!checkAgainstWhite)
            {
                if (itemsToBeColoredByRow[index][j].color == ColorToBeUsedByRow[index])
                {
                    correctColoredOnes++;
                }
                else if (itemsToBeColoredByRow[index][j].color != Color.white)
                {
                    otherColoredOnes++;
                }
            }
            else
            {
                if (itemsToBeColoredByRow[index][j].color != Color.white)
                {
                    correctColoredOnes++;
                }
            }

            itemsToBeColoredByRow[index][j].raycastTarget = false;
        }

        if (correctColoredOnes != correctNumberPerRow[index] || otherColoredOnes != 0)
        {
            result = false;

        }

        if (result)
        {
            colorInLogic.PlaySound(true);
            // This runs before SoloCheckPressed sets this row's button to the Correct sprite.
            CheckIfWeShouldCelebrateAfterCorrectSolo();
        }
        else
        {
            
            colorInLogic.PlaySound(false);
        }

        return result;
    }

    void CheckIfWeShouldCelebrateAfterCorrectSolo()
    {
        int numberOfCorrectAlready = 0;


        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            if (soloCheckButtons[i].myImage.sprite == soloCheckButtons[i].Correct)
            {
                numberOfCorrectAlready++;
            }
            
        }

        
        // The button just checked does not yet show Correct, hence Length - 1; with 5 rows, 4
        // already Correct triggers celebration.
        if (numberOfCorrectAlready == soloCheckButtons.Length - 1)
        {
            colorInLogic.Celebrate();
        }

    }
    

    /// <summary>
    /// Greys and blocks every button without touching isSelected or the items.
    /// </summary>
    public void DisableChecks()
    {
        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            soloCheckButtons[i].ChangeToCheckGray();
        }


    }

    /// <summary>
    /// Rebuilds buttons and item locks from isSelected and current colours. Selected rows are
    /// rejudged and stay locked, counting only matches, not foreign colours. Unselected rows are
    /// unlocked and become blue if coloured, grey if blank.
    /// </summary>
    public void ReInstatePlayerSelections()
    {
        int atLeastOneSelected = 0;
        int totalOneSelected = 0;
        for (int i = 0; i < itemsToBeColoredByRow.Length; i++)
        {

            if (soloCheckButtons[i].isSelected)
            {
                totalOneSelected++;
                bool isRowCorrect = true;
                int correctColoredOnes = 0;

                for (int j = 0; j < itemsPerRow; j++)
                {
                    if (checkAgainstWhite ? itemsToBeColoredByRow[i][j].color != Color.white : itemsToBeColoredByRow[i][j].color == ColorToBeUsedByRow[i])
                    {
                        correctColoredOnes++;
                    }
                    
                    itemsToBeColoredByRow[i][j].raycastTarget = false;
                }

                if (correctColoredOnes != correctNumberPerRow[i])
                {
                    isRowCorrect = false;
                }


                if (isRowCorrect)
                {
                    soloCheckButtons[i].ChangeToCorrect();
                }
                else
                {
                    soloCheckButtons[i].ChangeToWrong();
                }

            }
            else
            {
                bool isRowAtLeastSomething = false;
                for (int j = 0; j < itemsPerRow; j++)
                {
                    if (itemsToBeColoredByRow[i][j].color != Color.white)
                    {
                        isRowAtLeastSomething = true;
                    }

                    itemsToBeColoredByRow[i][j].raycastTarget = true;
                }
                if (isRowAtLeastSomething)
                {
                    soloCheckButtons[i].ChangeToCheckBlue();
                    atLeastOneSelected++;
                }
                else
                {
                    soloCheckButtons[i].ChangeToCheckGray();
                }
            }
        }

        // atLeastOneSelected counts the blue rows and totalOneSelected counts the selected ones.
        // With no blue rows the main button is turned on; otherwise it is toggled only when the
        // two counts are equal.
        if (atLeastOneSelected == 0)
        {
            colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }
        else
        {
            if (atLeastOneSelected == totalOneSelected)
            {
                colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    public void TurnCheckButtonsToBlue()
    {
        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            soloCheckButtons[i].ChangeToCheckBlue();
        }
    }

    /// <summary>
    /// ID is the item's child index; with itemsPerRow 5, ID 12 is row 2. Painting white greys the
    /// row's button only once the whole row is white.
    /// </summary>
    public void ColorObjectPressed(int ID, Color colorUsed)
    {
        int row = ID / itemsPerRow;
        if (colorUsed == Color.white)
        {
            bool allAreWhite = true;
            Debug.Log(row);
            for (int i = 0; i < itemsToBeColoredByRow[row].Length; i++)
            {
                Debug.Log("hi" + i.ToString());
                if (itemsToBeColoredByRow[row][i].color != Color.white)
                {
                    Debug.Log("non white at..." + i.ToString());
                    allAreWhite = false;
                    break;
                }
            }

            Debug.Log("AllAreWhite=" + allAreWhite.ToString());
            if (allAreWhite)
            {
                Debug.Log("all are white! next CheckIfAllCheckboxesAreGrey");
                soloCheckButtons[row].ChangeToCheckGray();
                
                CheckIfAllCheckboxesAreGrey();
            }
                
        }
        else
        {
            // Any real colour makes a toggled main button stale, so it is untoggled, and a grey
            // row button becomes clickable blue.
            colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            if (soloCheckButtons[row].IsDisabled())
            {                
                soloCheckButtons[row].ChangeToCheckBlue();                
            }            
        }
        

    }

    /// <summary>
    /// When every row button is grey, the main check button is turned off and the coloured flag is
    /// cleared.
    /// </summary>
    void CheckIfAllCheckboxesAreGrey()
    {
        Debug.Log(" in CheckIfAllCheckboxesAreGrey");
        bool allAreOff = true;



        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            if (!soloCheckButtons[i].IsDisabled())
            {
                Debug.Log("solocheck button not disabled at..." + i.ToString());
                allAreOff = false;
                break;
            }
        }
        if (allAreOff)
        {
            colorInLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
            colorInLogic.atLeastOneObjectCollored = false;
        }

    }

    /// <summary>
    /// Unlocks every item and clears selections. A button ends grey unless its row holds some
    /// non-white item, which turns it blue and unselected.
    /// </summary>
    public void MassCheckUncheck()
    {
        Debug.Log("massunCheckPressed");
        for (int i = 0; i < soloCheckButtons.Length; i++)
        {
            {
                soloCheckButtons[i].ChangeToCheckGray();

                for (int j = 0; j < itemsPerRow; j++)
                {
                    itemsToBeColoredByRow[i][j].raycastTarget = true;
                    if (itemsToBeColoredByRow[i][j].color != Color.white)
                    {
                        soloCheckButtons[i].ChangeToCheckBlue();
                        soloCheckButtons[i].isSelected = false;
                        
                        
                    }

                }
            }
            
        }
    }

    
}
