/*
 * Enlarges a dock-style row of icons around the one under the pointer and shrinks them back when
 * the pointer leaves. Each icon takes its position from its sibling index and resizes its parent's
 * children by offset from that position, all with LeanTween over duration.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DockMagnifier : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Number of sibling icons. Neighbours with an index at or beyond it are skipped, so it must
    /// not exceed the parent's child count.
    /// </summary>
    public int totalIcons = 11;

    public int Id;

    /// <summary>
    /// Size that every touched icon returns to on exit.
    /// </summary>
    Vector2 OriginalSize = new Vector2(60f, 60f);
    public float duration = .25f;
    public LeanTweenType easeType;

    public void Awake()
    {
        // Read once in Awake, so siblings reordered afterwards leave Id unchanged.
        Id = transform.GetSiblingIndex();

        // Each icon gets a random colour at start.
        this.GetComponent<Image>().color = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
    }

    /// <summary>
    /// The hovered icon grows to 100, direct neighbours to 85 and icons two away to 73; for Id 0
    /// only children 1 and 2 grow.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        LeanTween.size(this.GetComponent<RectTransform>(), new Vector2(100f, 100f), duration).setEase(easeType);

        if (Id - 1 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 1).GetComponent<RectTransform>(), new Vector2(85f, 85f), duration).setEase(easeType);
        }

        
        if (Id - 2 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 2).GetComponent<RectTransform>(), new Vector2(73f, 73f), duration).setEase(easeType);
        }

        

        if (Id + 1 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 1).GetComponent<RectTransform>(), new Vector2(85f, 85f), duration).setEase(easeType);
        }

        if (Id + 2 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 2).GetComponent<RectTransform>(), new Vector2(73f, 73f), duration).setEase(easeType);
        }



    }

    /// <summary>
    /// Exit resets up to four icons on each side, wider than the two that enter resizes.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.size(this.GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);

        if (Id - 1 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 1).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id - 2 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 2).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id - 3 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 3).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id - 4 >= 0)
        {
            LeanTween.size(this.transform.parent.GetChild(Id - 4).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id + 1 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 1).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id + 2 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 2).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id + 3 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 3).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }

        if (Id + 4 < totalIcons)
        {
            LeanTween.size(this.transform.parent.GetChild(Id + 4).GetComponent<RectTransform>(), OriginalSize, duration).setEase(easeType);
        }
    }




}
