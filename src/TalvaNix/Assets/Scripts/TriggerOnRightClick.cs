/*
 * On each frame with a right-click, advances the phonics step and bounces the next button.
 */
using UnityEngine;

public class TriggerOnRightClick : MonoBehaviour
{
    public PhonicsManager phonicsManager;
    public BounceOnClick bounceOnClickNextButton;

    public void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            phonicsManager.NextStep();
            bounceOnClickNextButton.Bounce();
        }
    }
}
