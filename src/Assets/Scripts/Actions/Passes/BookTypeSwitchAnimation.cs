/*
 * Runs a transition in which four UI planes close in and then fold away, while the book cover is
 * switched between two materials. On enable, the cover gets the material for the book type
 * opposite to the current one. Enter sets the left offset of planes 0 and 3 to minus half the
 * grandparent's width and the right offset of planes 1 and 2 to plus half, then rotates all four
 * to zero. Exit rotates them to plus or minus 90 degrees and deactivates this object when the last
 * tween finishes.
 */
using UnityEngine;

public class BookTypeSwitchAnimation : MonoBehaviour, ITransitionAnimation
{
    public GameObject[] planes;

    public GameMaster gameMaster;
    public MeshRenderer bookCoverRenderer;
    public Material coursebookMaterial;
    public Material workbookMaterial;

    public void OnEnable()
    {
        if (gameMaster.isBookTypeCourseBook)
        {
            bookCoverRenderer.material = workbookMaterial;

        }
        else
        {
            bookCoverRenderer.material = coursebookMaterial;
        }
    }

    public void ExecuteSceneTransitionAnimationEnter()
    {

        // Example: a grandparent 1920 wide gives offsets of -960 for planes 0 and 3 and +960 for
        // planes 1 and 2.
        float width = (transform.parent.parent.transform as RectTransform).rect.width;
        (planes[0].transform as RectTransform).offsetMin = new Vector2(-width / 2f, (planes[0].transform as RectTransform).offsetMin.y);
        LeanTween.rotateZ(planes[0], 0, 0.4f);

        (planes[1].transform as RectTransform).offsetMax = new Vector2(+width / 2f, (planes[1].transform as RectTransform).offsetMax.y);
        LeanTween.rotateZ(planes[1], 0, 0.4f);

        (planes[2].transform as RectTransform).offsetMax = new Vector2(+width / 2f, (planes[2].transform as RectTransform).offsetMax.y);
        LeanTween.rotateZ(planes[2], 0, 0.4f);

        (planes[3].transform as RectTransform).offsetMin = new Vector2(-width / 2f, (planes[3].transform as RectTransform).offsetMin.y);
        LeanTween.rotateZ(planes[3], 0, 0.4f);

    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        LeanTween.rotateZ(planes[0], 90, 0.8f).setEaseInCirc();
        LeanTween.rotateZ(planes[1], -90, 0.8f).setEaseInCirc();
        LeanTween.rotateZ(planes[2], 90, 0.8f).setEaseInCirc();
        // Only this last tween triggers deactivation. All four share 0.8 seconds, so they finish
        // together.
        LeanTween.rotateZ(planes[3], -90, 0.8f).setEaseInCirc().setOnComplete(DisableTheAnimation);
    }

    /// <summary>
    /// This is a fixed 2.2 seconds, longer than the 0.4 second enter tweens, and it is not computed
    /// from them.
    /// </summary>
    public float ReturnLengthOfEnterAnimation()
    {
        return 2.2f;
    }

    public void DisableTheAnimation()
    {
        this.gameObject.SetActive(false);
    }
}
