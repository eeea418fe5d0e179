/*
 * Turns pointer input on a flash card image into calls on its manager. Cards whose status is not
 * main grow on hover, shrink on exit, switch the cursor and report a press; the main card reports
 * wheel scrolls instead. Pressing or scrolling first turns off the image's raycast target, so it
 * stops receiving pointer events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FlashCardButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IScrollHandler
{
	public FlashCardManager manager;
	public FlashCardStatus flashCardStatus;

	public void OnPointerDown(PointerEventData eventData)
	{
		if (flashCardStatus != FlashCardStatus.main)
		{
			GetComponent<Image>().raycastTarget = false;
			manager.CardPressed(flashCardStatus);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (flashCardStatus != FlashCardStatus.main)
		{
			// Hover size is 0.45, and OnPointerExit restores it to 0.4.
			transform.localScale = Vector3.one *0.45f;
            CursorControllerStatic.CursorToFinger();

		}

	}
	public void OnPointerExit(PointerEventData eventData)
	{

		if (flashCardStatus != FlashCardStatus.main)
		{
			transform.localScale = Vector3.one * 0.4f;
            CursorControllerStatic.CursorToDefault();
		}
		
	}

	public void OnScroll(PointerEventData eventData)
	{

		if (flashCardStatus == FlashCardStatus.main && eventData.scrollDelta.y != 0)
		{
			GetComponent<Image>().raycastTarget = false;
			// Scrolling up (positive y) asks for the next card, and scrolling down asks for the
			// previous one.
			if (eventData.scrollDelta.y > 0)
			{
				manager.MainCardScrolled(FlashCardStatus.next);
			}
			else if (eventData.scrollDelta.y < 0)
			{
				manager.MainCardScrolled(FlashCardStatus.previous);
			}
		}
	}

}
