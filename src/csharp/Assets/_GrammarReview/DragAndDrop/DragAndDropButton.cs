using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// a word of a drag and drop page (DragAndDropLogic) or of a table page (DragAndDropLogicForTable):
// tap-tap selects it for the next slot clicked; otherwise a copy follows the mouse and it lands where it is released
// (it takes the drag itself, so that no scroll view or zoom above it does)
public class DragAndDropButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public bool isToggled = false;
    public bool isEnabled = true;
    public int ID;
    public DragAndDropLogic dragAndDropLogic;
    public DragAndDropLogicForTable dragAndDropLogicForTable;
    public bool isMouseDown = false;
    private IEnumerator DragButtonCoroutine;
    private GameObject CloneButton;

    public void ButtonClicked()
    {
        Clicked();
        if (!IsTapTap() && isToggled)
        {
            DragButtonCoroutine = DraggingButton_coroutine();
            StartCoroutine(DragButtonCoroutine);
        }
    }

    void Clicked()
    {
        if (dragAndDropLogic != null)
        {
            dragAndDropLogic.DragButtonClicked(this);
        }
        else
        {
            dragAndDropLogicForTable.DragButtonClicked(this);
        }
    }

    bool IsTapTap()
    {
        if (dragAndDropLogic != null)
        {
            return dragAndDropLogic.isTapTap;
        }
        return dragAndDropLogicForTable.isTapTap;
    }

    public IEnumerator DraggingButton_coroutine()
    {
        isMouseDown = true;

        //Create the clone of the button
        Transform logicTransform = dragAndDropLogic != null ? dragAndDropLogic.transform : dragAndDropLogicForTable.transform;
        CloneButton = Instantiate(this.gameObject, logicTransform);

        Destroy(CloneButton.GetComponent<DragAndDropButton>());
        CloneButton.GetComponent<Image>().raycastTarget = false;
        CloneButton.GetComponent<Image>().maskable = false;
        CloneButton.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

        while (isMouseDown)
        {
            //move the button clone to the mouse position
            CloneButton.transform.position = Input.mousePosition;

            yield return null;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        ButtonClicked();
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isMouseDown)
        {
            return;
        }

        isMouseDown = false;
        StopCoroutine(DragButtonCoroutine);
        Destroy(CloneButton);

        if (dragAndDropLogic != null && dragAndDropLogic.slotUnderDraggingMouse)
        {
            dragAndDropLogic.slotUnderDraggingMouse.TriggerClickFromDrop();
        }
        else if (dragAndDropLogicForTable != null && dragAndDropLogicForTable.cellUnderDraggingMouse)
        {
            dragAndDropLogicForTable.DragSlotClicked(dragAndDropLogicForTable.cellUnderDraggingMouse);
        }
        else
        {
            //released outside every slot: the button is no longer selected
            Clicked();
        }
    }
}
