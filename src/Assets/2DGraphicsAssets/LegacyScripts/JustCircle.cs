/*
 * Toggles a radial Image fill when pressed. An empty circle fills to 1 in 0.4 s and clears the
 * fill of every image in imagesToUnCircle. A filled or partly filled circle drains to 0 in 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class JustCircle : MonoBehaviour, IPointerDownHandler
{
    private Image myImage;

    public Image[] imagesToUnCircle;

    public void Awake()
    {
        myImage = GetComponent<Image>();
        // Starting empty means the first press always fills.
        myImage.fillAmount = 0;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        LeanTween.cancel(gameObject);

        if (myImage.fillAmount == 0)
        {
            LeanTween.value(gameObject, myImage.fillAmount, 1f, 0.4f).setOnUpdate(FillCircle);

            for (int i = 0; i < imagesToUnCircle.Length; i++)
            {
                LeanTween.cancel(imagesToUnCircle[i].gameObject);
                imagesToUnCircle[i].fillAmount = 0;
            }
        }
        else
        {
            LeanTween.value(gameObject, myImage.fillAmount, 0, 0.2f).setOnUpdate(FillCircle);
        }
    }

    public void FillCircle(float val)
    {
        myImage.fillAmount = val;
    }
}
