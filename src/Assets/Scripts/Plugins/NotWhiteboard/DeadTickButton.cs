/*
 * Toggles a UI image between two sprites on each press. The first press shows selectedSprite and
 * the second shows defaultSprite again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DeadTickButton : MonoBehaviour , IPointerDownHandler
{
	/// <summary>
	/// Starts false, so the first press selects.
	/// </summary>
	private bool isSelected;

	private Image buttonImage;
	public Sprite defaultSprite;
	public Sprite selectedSprite;

	public void Start()
	{
		buttonImage = GetComponent<Image>();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isSelected = !isSelected;
		if (isSelected) 
			buttonImage.sprite = selectedSprite;
		else
			buttonImage.sprite = defaultSprite;
	}
}
