using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class TickMultipleSentencesComponent : MonoBehaviour
{
   

    public List<FourStateTickButtonMultipleTickSentences> ListOfButtonScr = new List<FourStateTickButtonMultipleTickSentences>();  // list that corresponds to the scripts of the buttons to give sutiable action
    public List<int> IndexesOfCorrectAnswers = new List<int>(); //list with the indexes of the buttons that have to be marked as correct, instead of white we give them a green gradient when correct

    public List<bool> isButtonSelected = new List<bool>();// this list of the above list, are there any selected. its used to correlate users choice with the correct 
    //declare for the solo button
    public bool isCheckSetActive; // this dermines if the check button is Active. only one reveals it (using atleastOnSlotIsActive)
    public bool isChecked; // this stores whether the set of choices  were checked with the check button (or internally)

    public bool atleastOnSlotIsActive; // this stores whether the choice panels are used

  

    public TickMultipleSentenceLogic tickMultipleSentenceLogic; //the max script
    public SoloCheckButton soloCheckButton; // the small button that resides in  a choice set
    public OrangeBlueToggleButton ShowCorrectButton; // call it from its game object to activate the button

    public void ButtonPressed(int ID) //this method is called from the interactive SENTENCE Buttons
    {
        atleastOnSlotIsActive = false; // this "resets" the active status

        isButtonSelected[ID] = !isButtonSelected[ID];  // this stores the fact that the panel that was pressed -- is not not selected
        for (int i = 0; i < isButtonSelected.Count; i++)
        {
            if (isButtonSelected[i]) //if the slot is selected
            {
                atleastOnSlotIsActive = true; // this denotes that the slot is used BUT not that the CHECK button was not active btw
                
                if (isCheckSetActive) // if any other check button is active this is true,  so we no longer need to change the general check button color 
                {
                    break;
                }

                tickMultipleSentenceLogic.SetActiveAndUntoggleTheCheckButton(); //this signals the max script to give green more check button color
                ActivateCheckButton();  // this signals the within set check button activation, basically it changes the colour
                isCheckSetActive = true; //this declares that THIS set of choices has an active check button
                break;
            }

        }
        if (!atleastOnSlotIsActive) // if atleast one slot was not active the script reverts this tick set to not active, basically the internal CHECK button
        {
            soloCheckButton.DisableSmallButton();
            tickMultipleSentenceLogic.ShouldWeDisabletheCheckButton(); //a method of the max script  that goes in cause there are 3 such boxes and we need to determine their status
            isCheckSetActive = false; // we reset the check status of this set of choices
        }
    }

    public void ActivateCheckButton()
    {
        soloCheckButton.EnableSmallButton();
    }
    public void SoloCheckButtonPressed()
    {
        soloCheckButton.isSelected= !soloCheckButton.isSelected;
        SoloCheck(true);
    }
    public bool SoloCheck(bool PlaySound)
    {
        /*
         for checking the student answer we need two steps. 1st the selected slots get the color of red/green depending on their status
         2nd the ones that should be true and are not count as errors and the show correct button is revealed
         */


        bool result = true; // notes   if correct

        if (soloCheckButton.isSelected)
        {

            isChecked = true; //notes to all other scripts that this sets to check answer were pressed
            tickMultipleSentenceLogic.CompareCheckedAgainstActive(); //this is unneeded but for the future
            int numberOfErrorsInSet = 0; // here we will store the number of errors for this specific set

            for (int i = 0; i < isButtonSelected.Count; i++) //unticked are reset, correct ticked are green, wrong ticked are red
            {
                
                
                if (!isButtonSelected[i])
                {
                    ListOfButtonScr[i].SetToDefault(true);
                }
                ListOfButtonScr[i].GetComponent<Image>().raycastTarget = false;
                if (IndexesOfCorrectAnswers.IndexOf(i)!=-1) // if this item is in the correct list
                {
                   
                    if(isButtonSelected[i])
                    {
                        ListOfButtonScr[i].SetToCorrect(true); // this set the button background to green
                    }
                    else
                    {
                        numberOfErrorsInSet++;
                    }
                }
                else
                {
                    if (isButtonSelected[i])
                    {
                        ListOfButtonScr[i].SetToWrong(true); // this sets the button background to wrong
                        numberOfErrorsInSet++;
                    }
                }
            }
           
            if (numberOfErrorsInSet == 0) //if the user has not selected any false statements in the main set
            {
                soloCheckButton.ChangeToCorrect();
                if (PlaySound)
                {
                    tickMultipleSentenceLogic.PlaySound(true);
                }
            }
            else
            {
                soloCheckButton.ChangeToWrong();
                RevealTheShowCorrectButton();
                if (PlaySound)
                {
                    tickMultipleSentenceLogic.PlaySound(false);
                }
            }

            if(numberOfErrorsInSet!=0)
            {
                result = false;
            }
            return result;
        }
        else
        {//if we press it agani we should make it back as it was
            isChecked = false; //notes to all other scripts that this sets to check answer were pressed
            tickMultipleSentenceLogic.gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle(); 

            for (int i = 0; i < isButtonSelected.Count; i++)
            {
                ListOfButtonScr[i].GetComponent<Image>().raycastTarget = true;
                ListOfButtonScr[i].SetToDefault(!ListOfButtonScr[i].isSelected);
                soloCheckButton.ChangeToCheckBlue();
                ShowCorrectButton.gameObject.SetActive(false);
                ShowCorrectButton.isSelected = false;
            }

            return false;
        }
    }

    public void RevealTheShowCorrectButton()
    {
        ShowCorrectButton.gameObject.SetActive(true);
        ShowCorrectButton.SetButtonColorToBlue();
    }

    public void ShowCorrectButtonPressed()
    {
        SoloShowCorrect();
    }
    public void SoloShowCorrect()
    {
        if(ShowCorrectButton.isSelected)
        {
            for (int i = 0; i < isButtonSelected.Count; i++)
            {
                if (IndexesOfCorrectAnswers.IndexOf(i) != -1) 
                {
                    ListOfButtonScr[i].SetToCorrect(true); // this set the button background to green
                }
                else
                {
                    ListOfButtonScr[i].SetToDefault(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < isButtonSelected.Count; i++)
            {

                if (IndexesOfCorrectAnswers.IndexOf(i) != -1) // if this item is in the correct list
                {

                    if (isButtonSelected[i])
                    {
                        ListOfButtonScr[i].SetToCorrect(true); // this set the button background to green
                    }
                   
                }
                else
                {
                    if (isButtonSelected[i])
                    {
                        ListOfButtonScr[i].SetToWrong(true); // this sets the button background to wrong
                       
                    }
                }
                if (!isButtonSelected[i])
                {
                    ListOfButtonScr[i].SetToDefault(true);
                }
            }
        }
    }

}
