using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This animation brings in two black triangles from the outer edges of the screen
/// </summary>
public class BlackTriangleAnimation : MonoBehaviour, ITransitionAnimation
{
    public GameObject plane1;
    public GameObject plane2;

    //the time it takes it to enter
    private float enterTime = 0.55f;


    //method that is must be implemented in an interface
    public void ExecuteSceneTransitionAnimationEnter()
    {
        //position it
        plane1.transform.localPosition = new Vector3(-1845f, -1412f, 0);
        plane2.transform.localPosition = new Vector3(1850f, 1430f, 0);

        //move them
        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-960f, -540f, 0), enterTime).setEaseInCubic();
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(960f, 540f, 0), enterTime).setEaseInCubic();
    }

    public void ExecuteSceneTransitionAnimationExit()
    {
        LeanTween.move(plane1.GetComponent<RectTransform>(), new Vector3(-1845f, -1412f, 0), 0.45f).setEaseInCubic();
        LeanTween.move(plane2.GetComponent<RectTransform>(), new Vector3(1850f, 1430f, 0), 0.45f).setEaseInCubic().setOnComplete(DisableTheAnimation);
    }

    public void DisableTheAnimation()
    {
        this.gameObject.SetActive(false);
    }

    public float ReturnLengthOfEnterAnimation()
    {
        return enterTime;
    }
}
