/*
 * Colours one Image out of a row of settings buttons and reports a changed choice to the
 * SettingsManager on the GameObject tagged GameMaster.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//this class controlls the state of the UI image for the settings buttons
public class MultipleButtonController : MonoBehaviour
{

    public Image[] buttons;
    public int selectedButton = 0;
    Color selectedColor = new Color(0.56f, 1f, 0.33f, 1f);
    SettingsManager settingsManager;
    public IWBSettings thisSettings = IWBSettings.DragAndDropisTapTap;
    /// <summary>
    /// A press on the button already selected is ignored. MultipleButtonRequest passes its sibling
    /// index, so buttons must follow the order of the children.
    /// </summary>
    public void ButtonPressed(int buttonID)
    {
        if (buttonID != selectedButton)
        {
            buttons[selectedButton].color = Color.white;
            buttons[buttonID].color = selectedColor;
            selectedButton = buttonID;
            // The SettingsManager is looked up once, on the first change.
            if (settingsManager == null)
                settingsManager = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SettingsManager>();
            settingsManager.ChangeInIWBSettings(thisSettings, buttonID);

        }
    }
    /// <summary>
    /// Recolours the same way as ButtonPressed but does not notify the SettingsManager.
    /// </summary>
    public void SetUp(int buttonID)
    {
        buttons[selectedButton].color = Color.white;
        buttons[buttonID].color = selectedColor;
        selectedButton = buttonID;
    }
}
