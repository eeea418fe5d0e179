/*
 * Slides a UI element along X into view each time it is enabled, and slides it back out and
 * deactivates it on MoveOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnEnableMotion : MonoBehaviour
{


    public float spotLightPosition;

    public float hiddenPosition;
	
    /// <summary>
    /// Runs once, shifting the start position by hiddenPosition so the first slide-in starts off to
    /// the side.
    /// </summary>
    public void Awake()
    {

        (transform as RectTransform).anchoredPosition += Vector2.right * hiddenPosition;

    }

    void OnEnable()
    {
        LeanTween.moveX(transform as RectTransform, spotLightPosition, 1.4f).setEaseOutCirc();

    }
	
    public void MoveOut()
    {
		 LeanTween.moveX(transform as RectTransform, hiddenPosition, 1f).setEaseOutCirc();
		 
		 // The 1-second delay matches the tween length, so the object is deactivated only after
		 // the slide finishes.
		 Invoke("DisableThisButton",1f);
	}
	
	
	void DisableThisButton()
	{
	    gameObject.SetActive(false);
	}
	
	
}
