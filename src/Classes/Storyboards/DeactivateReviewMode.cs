/*
 * Turns off the book's review mode flag when this object starts.
 */
using UnityEngine;

public class DeactivateReviewMode: MonoBehaviour
{
    void Start()
    {
        BookNavigation.isReviewMode = false;
    }
}
