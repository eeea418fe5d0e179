/*
 * Toggles a pen button between blue and orange sprites on each press, tracking the state in
 * isSelected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OrangeBlueToggleButton : MonoBehaviour, IPointerDownHandler
{

   public bool isSelected = false;

    public Sprite bluePen;
    public Sprite orangePen;

    public bool startBlank;

	
    public void OnPointerDown(PointerEventData eventData)
    {
        isSelected = !isSelected;
        if (!isSelected)
        {
            GetComponent<Image>().sprite = bluePen;
        }
        else
        {
            GetComponent<Image>().sprite = orangePen;
        }


    }

    /// <summary>
    /// Only the sprite changes; isSelected keeps its value, so the next press flips from that
    /// value.
    /// </summary>
    public void SetButtonColorToBlue()
    {
        GetComponent<Image>().sprite = bluePen;
    }

    public void SetButtonColorToOrange()
    {
        GetComponent<Image>().sprite = orangePen;
    }



}
