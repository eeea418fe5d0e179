/*
 * Slides the zoom panel in or out with LeanTween and, when the panel closes while zoom is still
 * applied, asks WhiteboardInteraction to reset it.
 */
using UnityEngine;
using UnityEngine.UI;


public class WhiteboardControls : MonoBehaviour
{

    public GameObject ZoomPanel;

    public Transform zoomOut_button, zoomIn_button;

    public Transform ZoomButton;

    public WhiteboardInteraction whiteboardInteraction;

    public bool isZoomPanelVisable;


    [SerializeField] private float panelAnimationTime =.5f;

    public LeanTweenType easeType;


    public GameObject TempInfo;

    public void Awake()
    {
    }

    public void ToggleZoomPanel()
    {
        if (isZoomPanelVisable)
        {
            // The panel moves by half its rect height from its current position; with a height of
            // 200 it travels 100 units down over panelAnimationTime.
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position - Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2, panelAnimationTime).setEase(easeType);
        }
        else
        {
            LeanTween.move(ZoomPanel, ZoomPanel.transform.position + Vector3.up * ZoomPanel.GetComponent<RectTransform>().rect.height / 2, panelAnimationTime).setEase(easeType);
        }
        // The flag flips after the tween starts, so the branch above used the state from before
        // the toggle.
        isZoomPanelVisable = !isZoomPanelVisable;
        if (!isZoomPanelVisable)
        {
            //Zoom panel was closed reset the zoom scale factor
            
            if (whiteboardInteraction.zoomStepCounter != 0)
            {
                whiteboardInteraction.ZoomPanelAction();
            }
        }
    }



    
    public void EnableZoomButton(bool shouldBeOn)
    {
    }

}
