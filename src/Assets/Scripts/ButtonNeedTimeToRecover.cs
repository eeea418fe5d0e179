/*
 * Activate stops the Image from receiving raycasts and enables this component. Update disables the
 * component once dissableTime has passed, and OnDisable restores raycasting.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNeedTimeToRecover : MonoBehaviour
{
    public float dissableTime = 0.4f;
    
    private float endingTime;
    private float passedTime;

    public void Activate()
    {
        GetComponent<Image>().raycastTarget = false;
        endingTime = Time.time + dissableTime;
        this.enabled = true;

    }

    /// <summary>
    /// Update runs only while the component is enabled, so the check stops after recovery.
    /// </summary>
    private void Update()
    {
        if (Time.time > endingTime)
        {
           this.enabled = false;
        }
    }

    private void OnDisable()
    {
        GetComponent<Image>().raycastTarget = true;
    }


}
