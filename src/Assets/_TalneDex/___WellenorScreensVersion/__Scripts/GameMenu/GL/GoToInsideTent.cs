/*
 * On press, zooms the parent to 30 times its size and fades in the inside canvas from 1.2 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GoToInsideTent : MonoBehaviour, IPointerDownHandler
{
    public CanvasGroup InsideCanvas;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Stops further presses from restarting the zoom.
        GetComponent<RawImage>().raycastTarget = false;
        LeanTween.scale(transform.parent.GetComponent<RectTransform>(), Vector3.one * 30f, 1.8f).setEaseInCubic();
        LeanTween.alphaCanvas(InsideCanvas, 1f, .4f).setDelay(1.2f);
    }
  }
