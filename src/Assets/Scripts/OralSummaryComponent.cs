/*
 * Shows or hides one answer object. Button presses toggle it unless show-all mode is on. Show
 * forces it visible and turns the Write_button1 descendant orange. HideIfWasNotSelected ends that
 * mode and hides the answer again unless that button is selected.
 */
using UnityEngine;



public class OralSummaryComponent : MonoBehaviour
{

    public GameObject answer1;


    public bool ShowAllActivated = false;

    /// <summary>
    /// ID is ignored; every press toggles the same answer.
    /// </summary>
    public void ButtonPressed(int ID)
    {
        if (!ShowAllActivated)
        {
            if (answer1.activeInHierarchy)
            {
                answer1.SetActive(false);
            }
            else
            {
                answer1.SetActive(true);
            }

        }
    }



   public void Show()
    {
        ShowAllActivated = true;
        answer1.SetActive(true);

        MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().SetButtonColorToOrange();

    }


    public void HideIfWasNotSelected()
    {

        ShowAllActivated = false;

        // Looks up the button by name on each call; a selected button keeps its answer visible.
        if (!MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().isSelected)
        {


            MyGameUtilities.ReturnDecendantOfParent(this.gameObject, "Write_button1").GetComponent<WriteButton>().SetButtonColorToBlue();
            answer1.SetActive(false);
        }
        


    }


    
}
