/*
 * Stores the chosen paint colour and switches a brush graphic between an idle look and a squeezed
 * look. Choosing a colour tints the brush tip and squeezes the brush, and BrushReleased restores
 * the idle look. Awake hides the system cursor through CursorControllerStatic.
 */
using UnityEngine;

public class ColorInManager : MonoBehaviour {
    
    /// <summary>
    /// Stays white until ColorObjectPressed is first called.
    /// </summary>
    Color selectedColor = Color.white;

    public SpriteRenderer BrushTip;
    public GameObject normalBrush;
    public GameObject squishedBrush;
    public Sprite brushFaceIdle;
    public Sprite brushFaceSqueezed;
    public Sprite brushFaceWink;
    public SpriteRenderer faceRenderer;

    public void Awake()
    {
        CursorControllerStatic.Hide();
    }
    // used when a color is selected
    public void ColorObjectPressed(Color color)
    {
        selectedColor = color;
        BrushTip.color = selectedColor;
        ShowSquishedBrush();
    }
    
    //used when finger is released from the screen
    public void BrushReleased()
    {
        ShowNormalBrush();
    }
    public Color RequestingSelectedColor()
    {
        return selectedColor;
    }
    public void ShowSquishedBrush()
    {
        // The tip is hidden while squeezed; ShowNormalBrush reverses every change made here.
        BrushTip.gameObject.SetActive(false);
        normalBrush.SetActive(false);
        squishedBrush.SetActive(true);
        faceRenderer.sprite = brushFaceSqueezed;
    }

    public void ShowNormalBrush()
    {
        BrushTip.gameObject.SetActive(true);
        normalBrush.SetActive(true);
        squishedBrush.SetActive(false);
        faceRenderer.sprite = brushFaceIdle;
    }
}
