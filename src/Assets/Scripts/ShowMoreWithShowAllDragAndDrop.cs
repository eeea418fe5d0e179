/*
 * Shows or hides every image in extraImages when the DragAndDropStickersLogic on the same
 * GameObject raises show-all or hide-all. Awake fetches it and Start subscribes. DestroyMe
 * unsubscribes both handlers, then removes only this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoreWithShowAllDragAndDrop : MonoBehaviour
{
    public Image[] extraImages;
    private DragAndDropStickersLogic dragAndDropStickersLogic;

    public void Awake()
    {
        dragAndDropStickersLogic = GetComponent<DragAndDropStickersLogic>();
    }

    void Start()
    {
        dragAndDropStickersLogic.ShowAllSubscription += ExtraShowAllEnabled;
        dragAndDropStickersLogic.HideAllSubscription += ExtraShowAllDisabled;
    }

    public void ExtraShowAllEnabled()
    {
        for (int i = 0; i < extraImages.Length; i++)
        {
            extraImages[i].enabled = true;
        }
    }

    public void ExtraShowAllDisabled()
    {
        for (int i = 0; i < extraImages.Length; i++)
        {
            extraImages[i].enabled = false;
        }
    }

    public void DestroyMe()
    {
        dragAndDropStickersLogic.ShowAllSubscription -= ExtraShowAllEnabled;
        dragAndDropStickersLogic.HideAllSubscription -= ExtraShowAllDisabled;
        Destroy(this);
    }
}
