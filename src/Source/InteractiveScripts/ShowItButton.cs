/*
 * A pen button that toggles one item of ShowLogic by its ID and swaps between the orange (shown)
 * and blue sprites. ID must be a valid index into ShowLogic.ItemsToShow.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowItButton : MonoBehaviour, IPointerDownHandler
{
    public ShowLogic showLogic;

    public Sprite BluePen;
    public Sprite OrangePen;
    public bool isSelected;
    public int ID = -1;

    private Image myImage;

    public void Awake()
	{
        myImage = GetComponent<Image>();
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        isSelected = !isSelected;

        showLogic.SoloShow(ID, isSelected);

        if (isSelected)
            ChangeToOrange();
        else
            ChangeToBlue();
    }

    public void ChangeToOrange()
	{
        myImage.sprite = OrangePen;
    }

    public void ChangeToBlue()
	{
        myImage.sprite = BluePen;
        // Clearing isSelected here makes the next press a show again after an outside reset such
        // as ShowLogic's.
        isSelected = false;
    }
}
