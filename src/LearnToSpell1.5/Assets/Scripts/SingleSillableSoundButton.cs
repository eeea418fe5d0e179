/*
 * On a left-button press, asks the PhonicsManager three parents up to play the syllable at this
 * button's sibling index, so the third child plays syllable 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SingleSillableSoundButton : MonoBehaviour, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Input.GetMouseButton(0))
        {
            transform.parent.parent.parent.GetComponent<PhonicsManager>().PlaySingleSyllable(transform.GetSiblingIndex());
        }
    }
}
