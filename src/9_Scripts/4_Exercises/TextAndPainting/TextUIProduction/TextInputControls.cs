using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TextInputControls : MonoBehaviour,IPointerDownHandler
{
    public TMP_Text myText;
    public TMP_InputField myInput;
    GameMaster gameMaster;
    WhiteboardInteraction whiteboardInteraction;
    public void EnterWasPressed() //this is called from input field EndEdit
    {
        myText.text = myInput.text;  //this updates the text from input 
       
        this.gameObject.SetActive(false);  // close the input field
    }

    public void Awake()
    {
        gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        whiteboardInteraction = gameMaster.GetComponent<WhiteboardInteraction>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        ReactivateInputField();
        whiteboardInteraction.OpenPanel(2, true);
    }

    public void ReactivateInputField() // this reactivates the input field while painting
    {
       
        if(gameMaster == null)
        {
            gameMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        }
        if (gameMaster.VisibleWindow== VisibleWindows.Painting)
        {

            whiteboardInteraction.DeselectAllButText(this.transform.parent.gameObject);
            myInput.Select(); //this marks the input as selected 
            myInput.ActivateInputField();   // this activates the input so the keyboard appears on touch screen
            this.transform.parent.transform.GetChild(2).gameObject.SetActive(true); //opens the TEXT CATEGORY
            this.transform.parent.transform.GetChild(3).gameObject.SetActive(true); //opens the Color CATEGORY
            this.transform.parent.transform.GetChild(4).gameObject.SetActive(true); //opens the Text Frame CATEGORY
        }

    }


    public void UpdateText() //this is called when the On Value changed called from inputfield event
    {
        myText.text = myInput.text; 
    }
}
