/*
 * Sizes this RectTransform to the parent canvas height minus a bottom trim, then uniformly scales
 * RescaleTarget so its height fills that container, capped so its scaled width stays within
 * sideLimit. This runs at Start and again whenever this rect's size changes, and the target is
 * recentred each time. Pressing P toggles a red Image on the target that ignores raycasts and
 * shows its bounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrechFlexibleArea : MonoBehaviour
{
    public RectTransform RescaleTarget;
    public int sideLimit = 1860;
    public int contentBottomTrim = 160;

    public float scrollableHeight;

    public float contentContainerHeight;

    /// <summary>
    /// Overlay state; Update flips it on each P press.
    /// </summary>
    bool isOn = false;
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            isOn = !isOn;
            TurnOnImage(isOn);
        }
    }
    void TurnOnImage(bool isOn)
    {
        Image image = RescaleTarget.GetComponent<Image>();
        if (isOn == true)
        {
            // The Image is added on first use, so the overlay also works on targets that have
            // none.
            if (image == null)
            {
                image = RescaleTarget.gameObject.AddComponent<Image>();
            }
            image.raycastTarget = false;
            image.color = Color.red;
            image.enabled = true;
        }
        else
        {
            image.enabled = false;
        }
    }
    public void Start()
    {
        SetContaintcontainerHeightBasedOnResolution();
    }
    void SetContaintcontainerHeightBasedOnResolution()
    {
        // Resizes only under a Canvas; width is kept, and height is canvas height minus the trim,
        // e.g. 1080 - 160 = 920.
        if (transform.GetComponentInParent<Canvas>() && transform.GetComponentInParent<Canvas>().GetComponent<RectTransform>() != null)
        {
            (transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, transform.GetComponentInParent<Canvas>().GetComponent<RectTransform>().rect.height - contentBottomTrim);
            (transform as RectTransform).anchoredPosition = Vector2.zero;
        }
    }
    /// <summary>
    /// Adds y to the current height, e.g. 920 + 40 = 960; a negative y shrinks it.
    /// </summary>
    public void ChangeContaintcontainerHeight(int y)
    {
        (transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, (transform as RectTransform).sizeDelta.y + y);
    }
    protected void OnRectTransformDimensionsChange()
    {
        // The container height must be set first, because ScaleFlexibleArea reads it.
        SetContaintcontainerHeightBasedOnResolution();
        ScaleFlexibleArea();
        SetInTheMiddle();
    }
    void SetInTheMiddle()
    {
        RescaleTarget.anchoredPosition = Vector2.zero;
    }
    void ScaleFlexibleArea()
    {
        contentContainerHeight = (transform as RectTransform).rect.height;
        // Example: a 920 container and a 400x500 target give 1.84; the scaled width 736 is within
        // 1860, so it is kept. A 1200-wide target would give 2208, so the scale becomes 1860 /
        // 1200 = 1.55.
        float yScaler = contentContainerHeight / RescaleTarget.rect.height;
        if (yScaler * RescaleTarget.rect.width > sideLimit)
        {
            yScaler = sideLimit / RescaleTarget.rect.width;
        }

        // Uniform scale keeps the aspect ratio; the rect size itself is unchanged.
        RescaleTarget.localScale = yScaler * Vector3.one;
    }
}
