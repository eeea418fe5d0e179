using UnityEngine;

public class ActivateReviewMode : MonoBehaviour
{
    void Start()
    {
        BookNavigation.isReviewMode = true; //make sure the review mode is active, regardless of settings
    }
}
