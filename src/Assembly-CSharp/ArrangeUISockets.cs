/*
 * Spreads four child buttons across a RectTransform at fixed fractions of its width, at start and
 * again on every resize.
 */
using UnityEngine;

public class ArrangeUISockets : MonoBehaviour
{
    private void Start()
    {
        this.RelocateUIButtons();
    }

    private void RelocateUIButtons()
    {
        float width = this.GetComponent<RectTransform>().rect.width;
        // At width 800, children 0, 1, 4 and 5 go to x 100, 216.8, 583.2 and 700; children 2 and 3
        // keep their place.
        this.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector3(width * 0.125f, 0.0f, 0.0f);
        this.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector3(width * 0.271f, 0.0f, 0.0f);
        this.transform.GetChild(4).GetComponent<RectTransform>().anchoredPosition = new Vector3(width * 0.729f, 0.0f, 0.0f);
        this.transform.GetChild(5).GetComponent<RectTransform>().anchoredPosition = new Vector3(width * 0.875f, 0.0f, 0.0f);
    }

    protected void OnRectTransformDimensionsChange()
    {
        this.RelocateUIButtons();
    }
}
