/*
 * Toggles a shared pop-up that shows this object's sprite. Opening tints the button orange and
 * either activates the controller or, if it is already active, calls
 * CanvasPopUp.HidePreviousImage. It then places the image and frame and tweens them to the
 * sprite's native size. Closing tints the button blue, tweens everything to zero size and
 * deactivates the controller when the frame tween finishes. CanvasPopUp.LastUsedImage records
 * which PopUpImage opened the pop-up last.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PopUpImage : MonoBehaviour, IPointerDownHandler
{
    public GameObject PopUpImageController;
    public bool ImageVisible;
    public Sprite myImage;
    public Image popUpImage;
    public Vector3 fixedImagePosition;
    public LeanTweenType myEaseType;

    public float imageHeight;
    public float imageWidth;

    public GameObject externalFrame;
    public Transform GameCanvas;
    float animationDuration = 0.3f;
    /// <summary>
    /// Orange marks this button's pop-up as open; blue marks it as closed.
    /// </summary>
    Color ValrirexOrange = new Color(0.96f, 0.529f, 0.1f, 1f);
    Color ValrirexBlue = new Color(0f, 0.4f, 0.8f, 1f);

    public void OnPointerDown(PointerEventData eventData)
    {
        ImageVisible = !ImageVisible;
        if (ImageVisible)
        {
            GetComponent<Image>().color = ValrirexOrange;
            if (!PopUpImageController.activeInHierarchy)
                PopUpImageController.SetActive(true);
            else
                PopUpImageController.GetComponent<CanvasPopUp>().HidePreviousImage(false);

            imageHeight = myImage.rect.height;
            imageWidth = myImage.rect.width;

            popUpImage.sprite = myImage;

            // A zero offset places the pop-up on this button. Otherwise the offset is scaled by
            // the canvas x scale, so an offset of (100,0,0) at scale 0.5 shifts it 50 units right.
            if (fixedImagePosition == Vector3.zero)
            {
                popUpImage.transform.position = transform.position;
                externalFrame.transform.position = transform.position;
            }
            else
            {
                popUpImage.transform.position = transform.position + (Vector3)fixedImagePosition * GameCanvas.localScale.x;
                externalFrame.transform.position = transform.position + (Vector3)fixedImagePosition * GameCanvas.localScale.x;                
            }

            LeanTween.size(popUpImage.GetComponent<RectTransform>(), new Vector2(imageWidth, imageHeight), animationDuration).setEase(myEaseType);
            // The frame is 11 wider and 20 taller than the sprite, so a 200x150 sprite gives a
            // 211x170 frame. The frame's first child tweens to a fixed 28x28.
            LeanTween.size(externalFrame.GetComponent<RectTransform>(), new Vector2(imageWidth + 11, imageHeight + 20), animationDuration).setEase(myEaseType);
            LeanTween.size(externalFrame.transform.GetChild(0).GetComponent<RectTransform>(), new Vector2(28, 28), animationDuration).setEase(myEaseType);

            PopUpImageController.GetComponent<CanvasPopUp>().LastUsedImage = this;
        }
        else
        {
            CloseWindow();
        }
    }

    public void CloseWindow()
    {
        GetComponent<Image>().color = ValrirexBlue;
        LeanTween.size(popUpImage.GetComponent<RectTransform>(), Vector2.zero, animationDuration);
        // Only the frame tween deactivates the controller when it completes. All three tweens
        // share the same duration.
        LeanTween.size(externalFrame.GetComponent<RectTransform>(), Vector2.zero, animationDuration).setOnComplete(TurnOffController);
        LeanTween.size(externalFrame.transform.GetChild(0).GetComponent<RectTransform>(), Vector2.zero, animationDuration);
    }

    void TurnOffController()
    {
        if (PopUpImageController.activeInHierarchy)
        {
            PopUpImageController.SetActive(false);
        }
    }
}
