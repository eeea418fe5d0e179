using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Coffee.UIEffects;

public class RandomColorButton : MonoBehaviour
{
    /*** 
     * The goal here is to have a wheel spin and stop at a specific random spot. 
     * My gameobject is self-contained (i.e. has all the necessary scripts).
     * 
     * ***/
    public List<Color> Colours = new List<Color>();
    public List<string> Names = new List<string>();
    public AudioClip[] colourSounds;
    public List<int> colourOrder = new List<int>();
    public List<TMP_Text> Texts = new List<TMP_Text>();
    public GameObject wheel;
    private RectTransform wheelRect;
    private int counter = -1;
    private IEnumerator spinWheelCoroutine;
    public List<RectTransform> Lights = new List<RectTransform>();
    public LeanTweenType type;
    public GameObject button;
    public AudioClip wheelSpining;
    public AudioSource audioSource;
    


    /// <summary>
    /// As soon as user presses, it goes into a coroutine that stays as non-null until finishing spinning wheel.
    /// </summary>
    public void ButtonPressed()
    {
        if (counter < (Colours.Count -1 ) && spinWheelCoroutine == null)
        {
            counter += 1;
            spinWheelCoroutine = SpinWheel_coroutine();
            StartCoroutine(spinWheelCoroutine);
        }
        else if (counter == Colours.Count - 1 && spinWheelCoroutine == null)
        {
            LeanTween.value(gameObject, 0, 1, 1.2f).setOnUpdate((float val) =>
            {
                wheel.GetComponent<UIDissolve>().effectFactor = val;
            }).setEaseInOutSine();

            LeanTween.value(gameObject, 0, 1, 1.2f).setOnUpdate((float val) =>
            {
                button.GetComponent<UIDissolve>().effectFactor = val;
            }).setEaseInOutSine();

            LeanTween.value(gameObject, 0, 1, 1.2f).setOnUpdate((float val) =>
            {
                transform.GetChild(0).GetComponent<UIDissolve>().effectFactor = val;
            }).setEaseInOutSine();

            LeanTween.value(gameObject, 0, 1, 1.2f).setOnUpdate((float val) =>
            {
                transform.GetChild(1).GetComponent<UIDissolve>().effectFactor = val;
            }).setEaseInOutSine();

            LeanTween.value(gameObject, 0, 1, 1.2f).setOnUpdate((float val) =>
            {
                transform.GetChild(2).GetComponent<UIDissolve>().effectFactor = val;
            }).setEaseInOutSine();

            Destroy (transform.GetChild(3).gameObject);
            Destroy (button.transform.GetChild(0).gameObject);
            Destroy (button.transform.parent.GetChild(0).gameObject);
            button.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void Start()
    {
        /// <summary>
        /// Data required for to know the specific color information for where I have to go.
        /// </summary>
        colourOrder = MyGameUtilities.GenerateRandomList(6, 6);

        wheelRect = wheel.transform as RectTransform;
    }

    private IEnumerator SpinWheel_coroutine()
    {
        /// <summary>
        /// Lights light up
        /// </summary>
        for (int i = 0; i < Lights.Count; i++)
        {
            LeanTween.alpha(Lights[i], 1f, .4f).setLoopPingPong(3);
        }

        /// <summary>
        /// Remaining degree of circle plus provide one failsafe spin.
        /// </summary>
        float rotationFloat = 360 - wheelRect.localEulerAngles.z;
        rotationFloat += 360;
        audioSource.PlayOneShot(wheelSpining);
        LeanTween.rotateAroundLocal(wheel, Vector3.forward, rotationFloat, 1);

        yield return new WaitForSeconds(1);

        rotationFloat = 40 + colourOrder[counter] * 60;
        LeanTween.rotateAroundLocal(wheel, Vector3.forward, rotationFloat, 1.4f).setEase(type);

        yield return new WaitForSeconds(1.4f);

        int index = colourOrder[counter];
        var Location = Texts[index].GetComponent<RectTransform>().anchoredPosition;
        audioSource.PlayOneShot(colourSounds[index]);
        Texts[index].transform.position = wheel.transform.position;
        LeanTween.moveLocal(Texts[index].gameObject, Location, 0.4f);
        Texts[index].text = Names[index];
        Texts[index].color = Colours[index];

        spinWheelCoroutine = null;
    }

  
}
