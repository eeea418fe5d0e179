/*
 * Collapses its first two children to zero size on Awake. It can close or hide the last used
 * pop-up image, resetting that image's tint to blue and optionally resetting the cursor.
 */
using UnityEngine;

public class CanvasPopUp : MonoBehaviour
{
    public PopUpImage LastUsedImage;

    public void Awake()
    {
        transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
    }

    public void ShutDownPanel()
    {
        LastUsedImage.CloseWindow();
        HidePreviousImage(true);
    }

    public void HidePreviousImage(bool setCursorToDefault)
    {
        // LastUsedImage must be assigned before either method runs, because both use it.
        LastUsedImage.ImageVisible = false;
        LastUsedImage.GetComponent<UnityEngine.UI.Image>().color = new Color(0f, 0.4f, 0.8f,1f);
        if (setCursorToDefault)
        {
            
            // A null texture restores the default cursor.
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

}
