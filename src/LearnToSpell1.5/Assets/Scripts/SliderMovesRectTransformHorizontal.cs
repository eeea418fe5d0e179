/*
 * Lets a slider pan this RectTransform sideways when it is wider than GameCanvas. CanvasHasChanged
 * starts a recalculation unless the object is inactive or a recalculation is already running. The
 * coroutine waits for the right mouse button to be released, sizes the slider from the canvas
 * width and sets maxValue to the overflow. It then either centres ContainerRect and hides the
 * slider, or pins it to the left edge and shows it. SliderChange moves the content left by the
 * slider value.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SliderMovesRectTransformHorizontal : MonoBehaviour
{
    public Slider mySlider;
    public RectTransform GameCanvas;
    public RectTransform ContainerRect;
    private bool isSliderOn = true;
    private float windowLength = 1920;
    private IEnumerator CalculateSliderMaxValueCoroutine;
    public bool isCoroutineRunning = false;


    public void Start()
    {
        mySlider.value = 0;        
    }

    /// <summary>
    /// This method is called when an event occurs that changes the canvas size or shape
    /// </summary>
    public void CanvasHasChanged()
    {
        if (gameObject.activeInHierarchy && !isCoroutineRunning)
        {          
            CalculateSliderMaxValueCoroutine = CalculateSliderMaxValue_coroutine();
            StartCoroutine(CalculateSliderMaxValueCoroutine);
        }     
    }

    public IEnumerator CalculateSliderMaxValue_coroutine()
    {
        isCoroutineRunning = true;
        //finish previous interactions
        while (Input.GetMouseButton(1))
        {
            yield return null; 
        }


        windowLength = GameCanvas.sizeDelta.x;

        //set and size the slider
        CalculateSliderSize();

        // For example, content 2400 wide in a 1920 canvas gives 480, the furthest SliderChange can
        // shift it.
        float sliderMaxValue = (-windowLength + GetComponent<RectTransform>().sizeDelta.x);
        

        mySlider.maxValue = sliderMaxValue;

        if (sliderMaxValue <= 0)
        {
            ContainerRect.anchorMin = Vector2.one * 0.5f;
            ContainerRect.anchorMax = Vector2.one * 0.5f;
            ContainerRect.pivot = Vector2.one * 0.5f;

            mySlider.maxValue = 0;
            mySlider.minValue = 0;
            // isSliderOn mirrors the slider's active state, so SetActive runs only on a change.
            if (isSliderOn == true)
            {
                mySlider.gameObject.SetActive(false);
                isSliderOn = false;
            }
        }
        else
        {
            ContainerRect.anchorMin = Vector2.up * 0.5f;
            ContainerRect.anchorMax = Vector2.up * 0.5f;
            ContainerRect.pivot = Vector2.up * 0.5f;
            ContainerRect.anchoredPosition = Vector2.zero;

            if (isSliderOn == false)
            {
                mySlider.gameObject.SetActive(true);              
                isSliderOn = true;
            }
        }

        isCoroutineRunning = false;
    }

    private void CalculateSliderSize()
    {
        // Above 720 the slider is 300 by 30. Between 250 and 720 it narrows by half the shortfall,
        // so 520 gives 200. At 250 or less its size is left as it was.
        if (windowLength > 720)
        {
            mySlider.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 30);
        }
        else if (windowLength <= 720 && windowLength > 250)
        {
            mySlider.GetComponent<RectTransform>().sizeDelta = new Vector2(300 - (720 - windowLength) / 2, 30);
        }
    }

    public void SliderChange()
    {
        transform.GetComponent<RectTransform>().anchoredPosition = Vector3.right * -mySlider.value;
    }


}
