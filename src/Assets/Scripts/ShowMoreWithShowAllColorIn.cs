/*
 * Reacts to show-all and hide-all on the ColorInLogic of the same GameObject. It toggles
 * extraImages and sets raycastTarget on raycastImagesToBlock, so those images stop receiving
 * pointer hits while everything is shown. DestroyMe unsubscribes before removing this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoreWithShowAllColorIn : MonoBehaviour
{
    public Image[] extraImages;

    private ColorInLogic colorInLogic;
    public Image[] raycastImagesToBlock;

    public void Awake()
    {
        colorInLogic = GetComponent<ColorInLogic>();
    }

    void Start()
    {
        colorInLogic.ShowAllSubscription += ExtraShowAllEnabled;
        colorInLogic.HideAllSubscription += ExtraShowAllDisabled;
    }

    public void ExtraShowAllEnabled()
    {
        for (int i = 0; i < extraImages.Length; i++)
        {
            extraImages[i].enabled = true;
        }

        // Turned off while shown and back on at hide-all, so clicks pass through these images only
        // while the extra images are visible.
        for (int i = 0; i < raycastImagesToBlock.Length; i++)
        {
            raycastImagesToBlock[i].raycastTarget = false;
        }
    }

    public void ExtraShowAllDisabled()
    {
        for (int i = 0; i < extraImages.Length; i++)
        {
            extraImages[i].enabled = false;
        }

        for (int i = 0; i < raycastImagesToBlock.Length; i++)
        {
            raycastImagesToBlock[i].raycastTarget = true;
        }
    }

    public void DestroyMe()
    {
        colorInLogic.ShowAllSubscription -= ExtraShowAllEnabled;
        colorInLogic.HideAllSubscription -= ExtraShowAllDisabled;
        Destroy(this);
    }
}
