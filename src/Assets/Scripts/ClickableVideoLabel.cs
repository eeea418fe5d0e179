/*
 * Video list label that turns its parent text yellow while hovered and white on exit. When
 * pressed, it passes videoIndex to VideobuttonPressed on the VideoSelector four levels up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickableVideoLabel : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    VideoSelector videoSelector;
    [SerializeField] private int videoIndex;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Looked up on the first press and then cached, so the label must stay four levels below
        // the VideoSelector.
        if (videoSelector == null)
        {
            videoSelector = transform.parent.parent.parent.parent.GetComponent<VideoSelector>();
        }
        // The log shows the parent's sibling index, while videoIndex is the value sent.
        Debug.Log("you clicked " + transform.parent.GetSiblingIndex());
        videoSelector.VideobuttonPressed(videoIndex);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.GetComponentInParent<TMPro.TMP_Text>().color = Color.yellow;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.GetComponentInParent<TMPro.TMP_Text>().color = Color.white;
    }
}
