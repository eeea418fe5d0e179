using UnityEngine;

public class ReviewTenReturnButton : MonoBehaviour
{
    /// <summary>
    /// This is the return button within the flashcard game that makes you go back to the page selection screen.
    /// </summary>
    public FlashcardReviewManager manager;

    public void OnMouseDown()
    {
        manager.ReturnToSelection();
    }

    private void OnMouseEnter()
    {
        transform.GetChild(1).gameObject.SetActive(true);
    }

    private void OnMouseExit()
    {
        transform.GetChild(1).gameObject.SetActive(false);
    }
}
