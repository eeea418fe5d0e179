using UnityEngine;
using UnityEngine.EventSystems;

public class EyeController : MonoBehaviour, IPointerDownHandler
{
    // Variables
    public bool isSelected = true;
    public GameObject target;
    public float multiplier = 1.04f;

    // References
    public IrregularVerbsMainToggle irregularVerbsMainToggle;

    // ----------------------------
    // Name: EyeClicked
    // Desc: Toggles main objet of
    //       the eye on and off
    // ----------------------------
    public void EyeClicked()
    {
        isSelected = !isSelected;
        target.SetActive(isSelected);
        irregularVerbsMainToggle.SingleEyeRequest(this.gameObject.transform, isSelected);
    }

    // ----------------------------
    // Name: ForceOnOrOff
    // Desc: Gives the power to
    //       turn on and off the
    //       eye, instead of having
    //       them turned off and on
    //       by being clicked
    // ----------------------------
    public void ForceOnOrOff(bool isOn)
    {
        isSelected = isOn;
        target.SetActive(isSelected);
    }

    // -------------------------------
    // Name: OnPointerDown
    // Desc: A click mechanic, from an
    //       interface which is
    //       used to make it easier for
    //       the eye to either turn on or off
    // -------------------------------
    public void OnPointerDown(PointerEventData eventData)
    {
        EyeClicked();
    }
}
