using UnityEngine;
using UnityEngine.UI;

public class RaysAnimation : MonoBehaviour, ITransitionAnimation
{
    /// <summary>
    /// This makes the lasers come out from the side and backwards.
    /// </summary>

    public float enterTime = 1.4f;

    private float maxDistance;

    public void DisableTheAnimation()
    {
        for (int i = 1; i < 53; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        gameObject.SetActive(false);
    }

    public void ExecuteSceneTransitionAnimationEnter()
    {       
        /// <summary>
        /// Max distance computed depending on what's the longer side
        /// </summary>
        float width = (transform as RectTransform).rect.width;
        float height = (transform as RectTransform).rect.height;
        if (width > height)
        {
            maxDistance = width;
        }
        else
        {
            maxDistance = height;
        }

        /// <summary>
        /// Here the first beam, copies parent though is set to a child of parent, activated,
        /// moved out of screen. The rest of beams then get created as siblings of original.
        /// </summary>
        GameObject theBeam = transform.GetChild(0).gameObject;
        (theBeam.transform.GetChild(0) as RectTransform).anchoredPosition = Vector2.right * maxDistance;
        theBeam.SetActive(true);
        /// <summary>
        /// Creates 52 more beams, turning them at an angle, then activates them.
        /// </summary>
        for (int i = 1; i < 53; i++)
        {
            GameObject theBeamCopy = Instantiate(theBeam, transform);
            (theBeamCopy.transform as RectTransform).localEulerAngles = Vector3.forward * i * 7f;
            theBeamCopy.transform.GetChild(0).GetComponent<Image>().color = Random.ColorHSV(1f, 1f);
            float randomTime = Random.Range(0.4f, 1.3f);
            LeanTween.moveLocalX(theBeamCopy.transform.GetChild(0).gameObject, 0, randomTime).setEaseInOutCirc();
        }
        LeanTween.moveLocalX(theBeam.transform.GetChild(0).gameObject, 0, 0.7f).setDelay(0.3f).setEaseInOutCirc();
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        /// <summary>
        /// 52 beams move away in their predetermined angle and pace.
        /// </summary>
        for (int i = 0; i < 53; i++)
        {
            float randomTime = Random.Range(0.2f, 0.8f);
            LeanTween.moveLocalX(transform.GetChild(i).GetChild(0).gameObject, maxDistance, randomTime);
        }
        Invoke("DisableTheAnimation", 0.9f);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return enterTime;
    }
}
