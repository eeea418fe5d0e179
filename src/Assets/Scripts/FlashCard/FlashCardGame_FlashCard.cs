/*
 * Handles pointer input on a card image whose parent holds a highlight as its first child.
 * Hovering shows the highlight. Pressing marks the card chosen, stops it taking raycasts, makes
 * the image transparent and reports the parent card to the FlashCard_Controller on the
 * grandparent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FlashCardGame_FlashCard : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{

    public RawImage staticImage;
    public bool imageClicked;
    int HoverId1;
    int HoverId2;
    public LeanTweenType mytype;

    float originalY;

    public void Awake()
    {
        staticImage = GetComponent<RawImage>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        imageClicked = true;
        staticImage.raycastTarget = false;
        CancelHovering();
        transform.parent.GetChild(0).gameObject.SetActive(false);
        staticImage.color = Color.clear;
        transform.parent.parent.GetComponent<FlashCard_Controller>().CardSelected(transform.parent.gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.parent.GetChild(0).gameObject.SetActive(true);
        // Records the parent's height multiplied by the x scale of this object's fourth ancestor.
        originalY = transform.parent.GetComponent<RectTransform>().position.y * transform.parent.parent.parent.parent.GetComponent<RectTransform>().localScale.x;

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // A clicked card keeps its highlight hidden from the press, so exit only matters before a
        // click.
        if (!imageClicked)
        {
            transform.parent.GetChild(0).gameObject.SetActive(false);
            CancelHovering();
        }
    }

    void CancelHovering()
    {
    }
}
