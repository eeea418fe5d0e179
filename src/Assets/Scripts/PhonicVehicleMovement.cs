/*
 * On each enable, picks at random whether the bus plays forwards or mirrored and backwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhonicVehicleMovement : MonoBehaviour
{

    public Animator myAnimator;


    public void OnEnable()
    {
        

        // The int overload returns 1 or 2, giving even odds.
        if(Random.Range(1,3)==1)
        {

            transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            myAnimator.Play("SchoolBus", 0);
        }
        else
        {
            // Negative X scale mirrors the vehicle to match the backwards clip.
            transform.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
            myAnimator.Play("SchoolBus Backwards", 0);
        }

    }
    

   


}
