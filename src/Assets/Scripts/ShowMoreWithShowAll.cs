/*
 * Enables every image in extraImages when the assigned CircleLogic raises show-all and disables
 * them all on hide-all. circleLogic must be assigned before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMoreWithShowAll : MonoBehaviour
{
    public Image[] extraImages;
    public CircleLogic circleLogic;

    void Start()
    {
        circleLogic.ShowAllSubscription += ExtraShowAllEnabled;
        circleLogic.HideAllSubscription += ExtraShowAllDisabled;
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

    /// <summary>
    /// Unsubscribes both handlers before removing only this component, so the events stop calling
    /// into it.
    /// </summary>
    public void DestroyMe()
    {
        circleLogic.ShowAllSubscription -= ExtraShowAllEnabled;
        circleLogic.HideAllSubscription -= ExtraShowAllDisabled;
        Destroy(this);
    }
}
