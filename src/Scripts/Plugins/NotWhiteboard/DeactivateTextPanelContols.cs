/*
 * Controls a whiteboard text panel's sub-elements by child index. Child 0 holds the text, child 1
 * the input field, and children 2 to 4 further controls. Selecting hides other text-box assistants
 * and registers this panel as the selected and last-opened text panel. It points the tagged
 * DrawTextController at this panel's text and input, and opens the whiteboard panel if it is
 * hidden.
 */
using TMPro;
using UnityEngine;

public class DeactivateTextPanelContols : MonoBehaviour
{
    public GameMaster gameMaster;
    public WhiteboardInteraction whiteboardInteraction;


    public void Deactivate()
    {
        // Hides children 1 to 4 and leaves the text, child 0, visible.
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
    }

    public void Awake()
    {
        // Needs an object tagged GameMaster whose GameMaster component shares an object with
        // WhiteboardInteraction.
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }
    public void DeSelect()
    {
        // Hides only children 2 and 3; children 1 and 4 stay as they were.
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
    }
    public void Activate()
    {
        transform.GetChild(4).gameObject.SetActive(true);        
    }
    public void SelectedItem()
    {

        whiteboardInteraction.DeselectAll();
        whiteboardInteraction.DeactivateAllTextBoxAssistants();

        transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);


        // Records this panel and the text secondary panel, so the WhiteboardInteraction can later
        // return to them.
        whiteboardInteraction.SelectedTextPanel = gameObject;
        whiteboardInteraction.LastPanelOpened = whiteboardInteraction.SecondaryPanels[WHITEBOARD_PANELS.textPanel];


        whiteboardInteraction.DeselectTheMouseButton();

        // Rewires the single shared DrawTextController to this panel's text and input on each
        // selection.
        DrawTextController myDrawTextController = GameObject.FindGameObjectWithTag("DrawTextController").GetComponent<DrawTextController>();
        myDrawTextController.myText = transform.GetChild(0).GetComponent<TMP_Text>();   
        myDrawTextController.myInput = transform.GetChild(1).GetComponent<TMP_InputField>();   
        

        if (!gameMaster.isWhiteboardPanelSelectedToBeVisible)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
    }
}
