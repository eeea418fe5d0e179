/*
 * A click punch-tweens the local X position and scale, then reports the sibling index to the
 * manager; hovering shows the second child.
 */
using UnityEngine;

public class FlashcardsReviewPlayAudioButton : MonoBehaviour
{
    public FlashcardReviewManager manager;
    private void OnMouseDown()
    {
        LeanTween.moveLocalX(this.gameObject, -8.9f, 1f).setEasePunch();
        LeanTween.scale(this.gameObject, Vector3.one * 0.55f, 1f).setEasePunch();
        // The sibling position under the parent tells the manager which button was pressed.
        manager.AudioButtonPressed(this.transform.GetSiblingIndex());
    }

    void OnMouseEnter()
    {
        this.transform.GetChild(1).gameObject.SetActive(true);
    }

    void OnMouseExit()
    {
        this.transform.GetChild(1).gameObject.SetActive(false);
    }
    

}
