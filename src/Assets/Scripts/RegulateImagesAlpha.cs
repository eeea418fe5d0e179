using UnityEngine;
using UnityEngine.UI;

public class RegulateImagesAlpha : MonoBehaviour
{
    /// <summary>
    /// This sets the transparency of an image from the value of a slider.
    /// </summary>
    public Image image;
    public Slider slider;
    private Color tempColor;

    public void AdjustAlpha()
    {
        tempColor = new Color(1f, 1f, 1f, slider.value);
        image.color = tempColor;
    }
}
