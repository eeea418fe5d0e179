/*
 * Gives a UI element press feedback: it shrinks to 95% scale while held and shows a message that
 * fades out over three seconds.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class MakeImageSmallerOnClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public TMP_Text messageText;

    private void OnEnable()
    {
        messageText.alpha = 0;
    }
  
    public void OnPointerDown(PointerEventData eventData)
    {
        gameObject.GetComponent<RectTransform>().localScale = Vector3.one * 0.95f;
        // Forcing full alpha and an instant crossfade to 1 restarts the fade from visible, even
        // when an earlier fade is only partway done.
        messageText.alpha = 1;
        messageText.CrossFadeAlpha(1, 0, true);
        messageText.CrossFadeAlpha(0, 3, true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        gameObject.GetComponent<RectTransform>().localScale = Vector3.one;   
    }
}
