/*
 * Forwards pointer enter and exit on a page to the parent PageController, passing this object's
 * sibling index.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PageComponent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [HideInInspector]public  PageController pageController;
	
	
    public void Awake()
	{
		pageController = transform.parent.GetComponent<PageController>();
	}
	
    /// <summary>
    /// The sibling index is used to index PageController.pages, so that array must follow sibling
    /// order.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        pageController.MouseOverPage(transform.GetSiblingIndex());
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        pageController.MouseExitPage(transform.GetSiblingIndex());
    }
}
