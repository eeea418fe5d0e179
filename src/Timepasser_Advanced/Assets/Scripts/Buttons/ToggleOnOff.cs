/*
 * A press flips the switch, swaps the texture, colours the parent label black (on) or grey (off),
 * and sends 1 or 0 for its setting to the SettingsManager. That manager is found once through the
 * object tagged GameMaster and then cached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;


public class ToggleOnOff : MonoBehaviour, IPointerDownHandler
{
    public Texture ToggleOff, ToggleOn;

    public bool isToggled;

    public IWBSettings whiteboardToolBarMinimizedSetting;

    private SettingsManager settingsManager;

    public void OnPointerDown(PointerEventData eventData)
    {
        int val = 0;
        isToggled = !isToggled;
        if (isToggled == true)
        {
            GetComponent<RawImage>().texture = ToggleOn;
            transform.parent.GetComponent<TMP_Text>().color = Color.black;
            val = 1;
        }
        else
        {
            GetComponent<RawImage>().texture = ToggleOff;
            transform.parent.GetComponent<TMP_Text>().color = Color.grey; ;
        }
        if (settingsManager == null)
        {
            settingsManager = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SettingsManager>();
        }
        settingsManager.ChangeInIWBSettings(whiteboardToolBarMinimizedSetting, val);
    }

    /// <summary>
    /// Applies a stored value without notifying SettingsManager. Any nonzero value counts as on.
    /// </summary>
    public void SetUp(int toggleValue)
    {
        if(toggleValue == 0)
        {
            isToggled = false;
            GetComponent<RawImage>().texture = ToggleOff;
            transform.parent.GetComponent<TMP_Text>().color = Color.grey;
        }
        else
        {
            isToggled = true;
            GetComponent<RawImage>().texture = ToggleOn;
            transform.parent.GetComponent<TMP_Text>().color = Color.black;
        }
    }
}
