/*
 * Marks which of two tool buttons, cursor or brush, is selected. The selected one takes
 * SelectedColor and stops receiving raycasts so it can't be pressed again, while the other turns
 * white and clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class InTaskCursorController : MonoBehaviour
{
    public Image cursorImageButton;
    public Image brushImageButton;

    public Color SelectedColor;

    /// <summary>
    /// true selects the cursor button, false the brush.
    /// </summary>
    public void ButtonPressed(bool isCursorButton)
    {
        if (isCursorButton)
        {
            SetButtonsToShowCursorSelected();
        }
        else
        {
            SetButtonsToShowBrushSelected();
        }
    }

    public void SetButtonsToShowBrushSelected()
    {
        cursorImageButton.raycastTarget = true;
        cursorImageButton.color = Color.white;

        brushImageButton.raycastTarget = false;
        brushImageButton.color = SelectedColor;
    }

    public void SetButtonsToShowCursorSelected()
    {
        cursorImageButton.raycastTarget = false;
        cursorImageButton.color = SelectedColor;

        brushImageButton.raycastTarget = true;
        brushImageButton.color = Color.white;
    }
}
