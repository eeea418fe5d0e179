/*
 * Each pointer press plays a 0.3 second punch-eased scale tween toward 0.8 times the current
 * scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class BounceOnClick : MonoBehaviour, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        Bounce();
    }

    public void Bounce()
    {

        LeanTween.scale(gameObject, gameObject.transform.localScale * 0.8f, 0.3f).setEasePunch(); ;
    }

}
