using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Coffee.UIEffects;


public class RandomNumberWheel : MonoBehaviour
{
    /*** 
     * The goal here is to have a wheel spin and stop at a specific random spot. 
     * My gameobject is self-contained (i.e. has all the necessary scripts).
     * 
     * ***/
    public int NumberOfNumbers = 10;
    public Color limeColor;
    public List<Image> Tiles = new List<Image>();
    public List<int> numberOrder = new List<int>();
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
        if (counter < (NumberOfNumbers -1 ) && spinWheelCoroutine == null)
        {
            counter += 1;
            spinWheelCoroutine = SpinWheel_coroutine();
            StartCoroutine(spinWheelCoroutine);
        }
        else if (counter == NumberOfNumbers -1 && spinWheelCoroutine == null)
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
        numberOrder = MyGameUtilities.GenerateRandomList(10, 10);
        for (int i = 0; i < NumberOfNumbers; i++)
        {
            numberOrder[i] += 1;
        }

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

        rotationFloat = 20 + numberOrder[counter] * 36;
        LeanTween.rotateAroundLocal(wheel, Vector3.forward, rotationFloat, 1.4f).setEase(type);

        yield return new WaitForSeconds(1.4f);

        int index = numberOrder[counter];
        Tiles[index-1].color = limeColor;

        spinWheelCoroutine = null;
    }

  
}
