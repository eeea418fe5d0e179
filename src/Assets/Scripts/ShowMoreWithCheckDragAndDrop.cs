/*
 * Shows an extra image next to each drag-and-drop sticker slot whose check button displays its
 * Correct sprite. Awake fetches the DragAndDropStickersLogic on the same GameObject, and Start
 * subscribes to its check and uncheck events, so that component must be present before Start runs.
 * extraImages is indexed by each SoloCheckButton's ID, so it needs an entry for every ID in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoreWithCheckDragAndDrop : MonoBehaviour
{
    public Image[] extraImages;
    private DragAndDropStickersLogic dragAndDropStickersLogic;

    public void Awake()
    {
        dragAndDropStickersLogic = GetComponent<DragAndDropStickersLogic>();
    }

    void Start()
    {
        dragAndDropStickersLogic.CheckSubscription += ExtraCheckEnabled;
        dragAndDropStickersLogic.UncheckSubscription += ExtraCheckDisabled;
    }

    public void ExtraCheckEnabled()
    {
        for (int i = 0; i < dragAndDropStickersLogic.StickerSlots.Count; i++)
        {
            SoloCheckButton soloCheckButtonScript = dragAndDropStickersLogic.StickerSlots[i].soloCheckButton;
            // Correctness is read from the sprite currently shown on the button, compared with its
            // Correct sprite.
            if (soloCheckButtonScript.myImage.sprite == soloCheckButtonScript.Correct)
            {
                extraImages[soloCheckButtonScript.ID].enabled = true;
            }
        }
    }

    public void ExtraCheckDisabled()
    {
        for (int i = 0; i < dragAndDropStickersLogic.StickerSlots.Count; i++)
        {
            SoloCheckButton soloCheckButtonScript = dragAndDropStickersLogic.StickerSlots[i].soloCheckButton;
            // Hides the image for every slot, whether or not it was correct.
            extraImages[soloCheckButtonScript.ID].enabled = false;
        }
    }

    /// <summary>
    /// This is called to update the situation on solo check (for removal of items), but can also be used if you want to customize behaviour
    /// </summary>
    public void SoloCheckPressed(SoloCheckButton soloCheckButtonScript)
    {
        // A selected button reveals its image only when correct. A deselected one always hides it.
        if (soloCheckButtonScript.isSelected)
        {
            if (soloCheckButtonScript.myImage.sprite == soloCheckButtonScript.Correct)
            {
                extraImages[soloCheckButtonScript.ID].enabled = true;
            }
        }
        else
        {
            extraImages[soloCheckButtonScript.ID].enabled = false;
        }
    }
}
