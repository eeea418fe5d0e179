/*
 * Keeps exactly one speed button highlighted among this object's children and passes the chosen
 * speed to the video manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerForSpeedButtons : MonoBehaviour
{
    /// <summary>
    /// Starts on child 2, so pressing that button first does nothing.
    /// </summary>
    private int selectedIndex = 2;

    public VideoManager videoManager;
    public float[] speedValues;
    public Color brownColor, cyanColor;

    public void ButtonPressed(int buttonIndex)
    {
        if(buttonIndex != selectedIndex)
        {
            // Child order and speedValues order must line up, because the same index picks both
            // the button and its speed.
            transform.GetChild(selectedIndex).GetComponent<Image>().color = brownColor;
            transform.GetChild(buttonIndex).GetComponent<Image>().color = cyanColor;
            videoManager.ChangeInSpeed(speedValues[buttonIndex]);
            selectedIndex = buttonIndex;
        }
    }
}
