using UnityEngine;
using TMPro;

public class LoadingAnimationIndicator : MonoBehaviour
{
    // the sign shown over the transition while a page loads: a turning wheel and the percentage
    public GameObject indicator;
    public GameObject spinner;
    public TMP_Text percentageText;

    public void BeginLoadingAnimation()
    {
        indicator.SetActive(true);
        LeanTween.cancel(spinner);
        LeanTween.rotateAround(spinner, Vector3.back, 360f, 1f).setLoopCount(-1);
    }

    public void SetPercentage(int percentage)
    {
        percentageText.text = percentage + "%";
    }

    public void EndAnimation()
    {
        LeanTween.cancel(spinner);
        indicator.SetActive(false);
        percentageText.text = "";
    }
}
