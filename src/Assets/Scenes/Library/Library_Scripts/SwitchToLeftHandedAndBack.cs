/*
 * Button that toggles between Ver1, shown for right-handed, and Ver2, shown for left-handed; the
 * label always names the other mode. Before switching, it stops the running line animations at
 * indices 2 and 3 when going left-handed, or at 0 and 1 when going back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using System;

public class SwitchToLeftHandedAndBack : MonoBehaviour, IPointerDownHandler
{
    bool isLeftHanded = false;
    /// <summary>
    /// Must hold at least four entries, because indices 0 to 3 are read directly.
    /// </summary>
    public LineAnimationPlayer[] LineAnimations = new LineAnimationPlayer[4];

    public GameObject Ver1;
    public GameObject Ver2;
    TMP_Text buttonText;

    public void Awake()
    {
        // The button's first child must carry the TMP_Text label.
        buttonText = transform.GetChild(0).GetComponent<TMP_Text>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Flipped first, so the branch acts on the new mode; it starts as right-handed.
        isLeftHanded = !isLeftHanded;
        if (isLeftHanded == true)
        {
            buttonText.text = "Switch to " + Environment.NewLine + "right handed";
            // Stops only entries whose sequence coroutine is set.
            if (LineAnimations[2].LineSequenceCoroutine != null)
            {
                LineAnimations[2].StopAnimations();
            }
            if (LineAnimations[3].LineSequenceCoroutine != null)
            {
                LineAnimations[3].StopAnimations();
            }


            Ver1.SetActive(false);
            Ver2.SetActive(true);
        }
        else
        {
            buttonText.text = "Switch to " + Environment.NewLine + "left handed";
            if (LineAnimations[0].LineSequenceCoroutine != null)
            {
                LineAnimations[0].StopAnimations();
            }
            if (LineAnimations[1].LineSequenceCoroutine != null)
            {
                LineAnimations[1].StopAnimations();
            }
            Ver1.SetActive(true);
            Ver2.SetActive(false);
        }
    }
}
