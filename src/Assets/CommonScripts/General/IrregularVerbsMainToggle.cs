/*
 * Column-wide show/hide toggle for the irregular verbs list. Each press flips isPressed, records
 * the choice with the scroller, then in every row shows or hides the child at childindexNumber and
 * sets the eye just before it to match, updates its own icon and pulses. SingleEyeRequest handles
 * a single row's eye and records that row's choice separately.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
public class IrregularVerbsMainToggle : MonoBehaviour, IPointerDownHandler
{
    public float multiplier = 1.04f;
    public Transform IrregularVerbsContainer;
    public int childindexNumber;
    public bool isPressed;
    public Texture eyeVisible;
    public Texture eyeHidden;
    public InfiniteScrollerForIrregularVerbs infiniteScrollerForIrregularVerbs;
    public void OnPointerClick()
    {
        isPressed = !isPressed;
        



        infiniteScrollerForIrregularVerbs.StoreBinocularOptionALL(childindexNumber, isPressed);



        if (isPressed)
        {
            for (int i = 0; i < IrregularVerbsContainer.childCount; i++)
            {
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber).gameObject.SetActive(true);
                // Each row's eye must sit directly before the column it controls, so
                // childindexNumber must be at least 1.
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber - 1).GetComponent<EyeController>().isSelected = true; ;
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber - 1).GetComponent<RawImage>().texture = eyeVisible;

            }
            gameObject.GetComponent<RawImage>().texture = eyeVisible;
        }
        else
        {
            for (int i = 0; i < IrregularVerbsContainer.childCount; i++)
            {
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber).gameObject.SetActive(false);
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber - 1).GetComponent<EyeController>().isSelected = false; ;
                IrregularVerbsContainer.GetChild(i).GetChild(childindexNumber - 1).GetComponent<RawImage>().texture = eyeHidden;
            }
            gameObject.GetComponent<RawImage>().texture = eyeHidden;
        }

        buttonAnimation();



    }
    void buttonAnimation()
    {
        // One ping-pong loop shrinks the button to 88% and returns it to full size, 0.2 seconds
        // each way.
        LeanTween.scale(gameObject, Vector3.one * 0.88f, 0.2f).setLoopPingPong(1);

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        OnPointerClick();


    }
    public void SingleEyeRequest(Transform eye, bool isSelected)
    {
        if (isSelected)
        {
            eye.GetComponent<RawImage>().texture = eyeVisible;
        }
        else
        {
            eye.GetComponent<RawImage>().texture = eyeHidden;
        }

        // The row is identified by its object's name parsed as an integer; a name that is not a
        // number makes int.Parse throw.
        infiniteScrollerForIrregularVerbs.StoreBinocularOptionSolo(childindexNumber, isSelected, int.Parse(eye.parent.name));
    }
}
