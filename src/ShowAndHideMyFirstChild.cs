/*
 * Toggles the first child's visibility on each pointer press, optionally swapping this object's
 * Image sprite between an open and a closed eye, and resets to hidden whenever the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowAndHideMyFirstChild : MonoBehaviour, IPointerDownHandler
{
    public Sprite EyeClosed;
    public Sprite EyeOpen;
    [HideInInspector]
    public bool isVisible = false;

    public bool changeIcon = true;

    private Image myImage;

    /// <summary>
    /// Awake runs before the first OnEnable, so myImage is cached before OnEnable reads it.
    /// </summary>
    public void Awake()
    {
        myImage = GetComponent<Image>();
    }

    public void OnEnable()
    {
        isVisible = false;
        transform.GetChild(0).gameObject.SetActive(false);
        if (changeIcon)
            myImage.sprite = EyeClosed;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isVisible = !isVisible;

        if (isVisible)
            Show();
        else
            Hide();
    }

    public void Hide()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        if (changeIcon)
            myImage.sprite = EyeClosed;
    }

    public void Show()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        if (changeIcon)
            myImage.sprite = EyeOpen;
    }
}
