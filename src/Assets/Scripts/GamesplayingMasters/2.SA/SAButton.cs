/*
 * Swaps a UI Image between a blue and an orange sprite, and passes presses, with the button
 * itself, to a master's RequestToPlaySASound. Pointer down uses the assigned master, or else finds
 * an SAMaster in the scene. Hovering sets the finger cursor, and leaving restores the default.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SAButton : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int ID;
    public bool isBlue = true;
    public Sprite Blue;
    public Sprite Orange;

    [HideInInspector]
    public SAMasterPrejunior master;

    public void ChangeButtonColor()
    {
        // The state is toggled before the sprite is chosen, so the sprite always shows the new
        // state.
        isBlue = !isBlue;
        if (isBlue)
        {
            GetComponent<Image>().sprite = Blue;
        }
        else
        {
            GetComponent<Image>().sprite = Orange;
        }
    }

    public void SetButtonColorToBlue()
    {
        isBlue = true;
        GetComponent<Image>().sprite = Blue;
    }

    public void SaPressed()
    {
        master.RequestToPlaySASound(this);
    }

    #region Event_Handler
    public void OnPointerDown(PointerEventData eventData)
    {
        if (master) master.RequestToPlaySASound(this);
        else FindObjectOfType<SAMaster>().RequestToPlaySASound(this);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToFinger();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        CursorControllerStatic.CursorToDefault();
    }
    #endregion
}
