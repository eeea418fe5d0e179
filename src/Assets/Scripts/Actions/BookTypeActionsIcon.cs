/*
 * Pressing enables the Animator on the second child; entering and exiting do nothing.
 */
using UnityEngine;

public class BookTypeActionsIcon : MonoBehaviour, IActionIcons
{

    public void Entered()
    {
    }

    public void Exit()
    {
    }

    public void Pressed()
    {
        transform.GetChild(1).GetComponent<Animator>().enabled = true;
    }
}
