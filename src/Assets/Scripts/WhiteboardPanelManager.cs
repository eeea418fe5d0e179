/*
 * Tracks the single selected whiteboard panel button and deselects the previous one when another
 * is clicked.
 */
using UnityEngine;

public class WhiteBoardPanelManager : MonoBehaviour
{
    public WhiteBoardButton lastClicledButton;

    public void NewWhiteBoardPanelButtonClicked(WhiteBoardButton button)
    {
        if (lastClicledButton != null)
        {
            lastClicledButton.ButtonDeselected();
        }
        lastClicledButton = button;
    }

    public void DeselectLastUsedButton(bool keepmouse)
    {
        if(lastClicledButton != null)
        {
            // The button named Mouse_button stays selected when keepmouse is true; any other
            // button is cleared.
            if (lastClicledButton.name == "Mouse_button")
            {
                if (!keepmouse)
                {
                    lastClicledButton.ButtonDeselected();
                    lastClicledButton = null;
                }
            }
            else
            {
                lastClicledButton.ButtonDeselected();
                lastClicledButton = null;
            }
        }
        
    }

}
