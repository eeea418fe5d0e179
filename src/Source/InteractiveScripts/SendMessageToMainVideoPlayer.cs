/*
 * A UI button that, when pressed, forwards its VideoMessages value to the VideoManager on the
 * object tagged VideoManager. It also plays scale and alpha tweens on the button and its shadow
 * for press, hover and leave. The shadow must have a RectTransform for the alpha tweens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SendMessageToMainVideoPlayer : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public VideoMessages videoMessage;

    public GameObject button;
    public GameObject shadow;

    public void OnPointerDown(PointerEventData eventData)
    {
        GameObject.FindGameObjectWithTag("VideoManager").GetComponent<VideoManager>().ReceiveMessage(videoMessage);

        LeanTween.scale(button, Vector3.one * 0.8f, 0.24f).setEasePunch();
        LeanTween.scale(shadow, Vector3.one * 0.9f, 0.24f).setEasePunch();
        LeanTween.alpha((RectTransform)shadow.transform, 1f, 0.3f).setEasePunch();

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Tweens still running on either object are cancelled first, so a leftover press or exit
        // tween does not fight the hover targets.
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);

        LeanTween.scale(button, Vector3.one, 0.24f);
        LeanTween.scale(shadow, Vector3.one * 1.2f, 0.24f);
        LeanTween.alpha((RectTransform)shadow.transform, 0.8f, 0.24f);

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        LeanTween.cancel(button);
        LeanTween.cancel(shadow);
        LeanTween.scale(button, Vector3.one * 0.9f, 0.24f);
        LeanTween.scale(shadow, Vector3.one, 0.24f);
        LeanTween.alpha((RectTransform)shadow.transform, 1f, 0.24f);
    }


}
