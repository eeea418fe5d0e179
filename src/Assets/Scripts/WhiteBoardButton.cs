/*
 * Toolbar button for a whiteboard panel: it enlarges by 10% on hover and, when pressed, reports
 * itself to the WhiteBoardPanelManager on its parent, which deselects the previously pressed
 * button. Awake requires that parent component and an Image on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WhiteBoardButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public Sprite iconNormal, iconHighlighted;

    [HideInInspector]
    public Image imageRenderer;
    [HideInInspector]
    public WhiteBoardPanelManager whiteBoardPanelManager;
    // Use this for initialization
  public  void Awake()
    {
        imageRenderer = transform.GetComponent<Image>();
        whiteBoardPanelManager = transform.parent.GetComponent<WhiteBoardPanelManager>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        //this has to be unselected at this point otherwise the click does not work 
        imageRenderer.raycastTarget = false;
        whiteBoardPanelManager.NewWhiteBoardPanelButtonClicked(this);
        imageRenderer.sprite = iconHighlighted;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.localScale = Vector3.one* 1.1f;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = Vector3.one;
    }

    public void ButtonDeselected()
    {
        imageRenderer.sprite = iconNormal;
        // Raycasts are re-enabled here, so a pressed button ignores pointer events until the
        // manager deselects it.
        imageRenderer.raycastTarget = true;
    }
}
