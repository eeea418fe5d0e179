using System.Collections.Generic;
using UnityEngine;

public class FerisWheelAnimation : MonoBehaviour
{
    // - - - - - - -
    // Ferris Wheel Designs
    // - - - - - - -
    public List<Transform> Seats = new List<Transform>();

    // - - - - - - - -
    // Coroutine Variables
    // - - - - - - - -
    System.Collections.IEnumerator FerisWheelCoroutine;

    // - - - - - - - -
    // Waiting Variables
    // - - - - - - - -
    WaitForSeconds splitSec = new WaitForSeconds(0.01f);
    int counter;

    // - - - - - - - -
    // Time Variables
    // - - - - - - - -
    public int resetSeats = 30;

    // - - - - - - - -
    // Vectors
    // - - - - - - - -
    Vector3 angle = new Vector3(0f, 0f, 0.1f);

    // -------------------------------------
    // Name: OnEnable
    // Desc: Deploys coroutines to run each
    //       time the object is turned on
    // -------------------------------------
    public void OnEnable()
    {
        FerisWheelCoroutine = WheelTurning_coroutine();
        StartCoroutine(FerisWheelCoroutine);
    }

    public void OnDisable()
    {
        StopCoroutine(FerisWheelCoroutine);
    }

    // -------------------------------------
    // Name: OnMouseEnter
    // Desc: Called when the mouse enters
    //       the object. This will trigger
    //       changes to the ferris wheel
    //       appearance
    // -------------------------------------
    public void OnMouseEnter()    
    {
        angle = new Vector3(0f, 0f, 1f);
    }

    // -------------------------------------
    // Name: OnMouseExit
    // Desc: Called when the mouse exits
    //       the object. This will trigger
    //       changes to the ferris wheel
    //       appearance
    // -------------------------------------
    public void OnMouseExit()
    {
        angle = new Vector3(0f, 0f, 0.1f);
    }

    // -------------------------------------
    // Name: WheelTurning_coroutine
    // Desc: Constant change to the object's
    //       rotation. This will mimic the animation
    //       of the ferris wheel turning
    // -------------------------------------
    System.Collections.IEnumerator WheelTurning_coroutine()
    {
        while (true)
        {
            this.transform.eulerAngles += angle;
            yield return splitSec;

            // Timer to reset angle of seats
            counter += 1;
            if (counter == resetSeats)
            {
                for (int i = 0; i < 12; i++)
                {
                    Seats[i].eulerAngles = Vector3.zero;
                }
                counter = 0;
            }
        }
    }
}
