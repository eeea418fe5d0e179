/*
 * Pressing the icon spins child 1 around the Y axis in two 180-degree halves. When the first half
 * finishes, the material on that child's child 1 swaps between blue and green. Entering and
 * exiting do nothing.
 */
using UnityEngine;

public class CheckActionsIcon : MonoBehaviour, IActionIcons
{
    public Material BlueMaterial;
    public Material GreenMaterial;
    public bool isBlue = true;
    public void Entered()
    {
    }

    public void Exit()
    {
    }

    public void Pressed()
    {
        LeanTween.rotateAround(transform.GetChild(1).gameObject, Vector3.up, 180, 0.5f).setEaseInSine().setOnComplete(SwitchMaterial);
        // This second half starts after the 0.5 s delay, so the full 360-degree spin takes 1 s and
        // the material swap lands at its midpoint.
        LeanTween.rotateAround(transform.GetChild(1).gameObject, Vector3.up, 180, 0.5f).setEaseOutSine().setDelay(0.5f);
    }

    public void SwitchMaterial()
    {
        isBlue = !isBlue;
        if (isBlue)
        {
            transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material = BlueMaterial;
        }
        else
        {
            transform.GetChild(1).GetChild(1).GetComponent<MeshRenderer>().material= GreenMaterial;
        }
    }
}
