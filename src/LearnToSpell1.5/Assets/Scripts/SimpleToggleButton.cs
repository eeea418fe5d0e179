/*
 * Flips isPressed on each pointer down and tells wordListComponent which language button was used.
 * It then colours the Image with VisibleColor when pressed or HiddenColor when not, and plays a
 * short shrink pulse.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SimpleToggleButton : MonoBehaviour, IPointerDownHandler
{
    public WordListComponent wordListComponent;
    public bool isEnglish;
    public bool isPressed;
    /// <summary>
    /// Channel values are divided by 255 to fit Color's 0 to 1 range.
    /// </summary>
    public Color VisibleColor = new Vector4(46f / 255, 46f / 255, 176f / 255, 1);
   
    public Color HiddenColor = new Vector4(255f / 255, 127f / 255, 0, 1);

    public void OnPointerClick()
    {
        isPressed = !isPressed;
        wordListComponent.ButtonClick(isEnglish);
        if (isPressed)
        {
            SetToVisible();
        }
        else
        {
            SetToHidden();
        }

        buttonAnimation();
    }

    private void buttonAnimation()
    {
        // Shrinks to 0.88 over 0.2 seconds and ping-pongs back once.
        LeanTween.scale(gameObject, Vector3.one * 0.88f, 0.2f).setLoopPingPong(1);
    }

    public void SetToVisible()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = VisibleColor;
    }
    public void SetToHidden()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().color = HiddenColor;        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnPointerClick();
    }
}
