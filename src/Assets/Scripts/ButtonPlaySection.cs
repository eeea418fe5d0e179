/*
 * Forwards each click, with this button, to OralSummaryLogic, which can toggle the button's color
 * or reset it to blue. isBlue tracks the color shown and starts true.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;
public class ButtonPlaySection : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public OralSummaryLogic oralSummaryLogic;
    Color Orange = new Color(0.878f, 0.435f, 0.0313f, 1f);
    bool isBlue = true;

    public void OnPointerClick(PointerEventData eventData)
    {
        oralSummaryLogic.RequestToPlaySection(this);
    }



    public void ChangeButtonColor()
    {
        // The flag toggles first and the color is painted after, so the first call turns a blue
        // button orange.
        isBlue = !isBlue;

        if (isBlue)
        {
            GetComponent<Image>().color = Color.blue;
        }
        else
        {
            GetComponent<Image>().color = Orange;
        }
    }

    public void SetButtonColorToBlue()
    {
        isBlue = true;
        GetComponent<Image>().color = Color.blue;
    }
}
