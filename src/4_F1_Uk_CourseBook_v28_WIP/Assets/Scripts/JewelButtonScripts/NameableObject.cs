/*
 * Forwards mouse down, hover and exit on this collider object to the NameItManager two levels up
 * its hierarchy, passing itself or its name.
 */
using UnityEngine;



public class NameableObject : MonoBehaviour
{
    private void OnMouseDown()
    {
        transform.parent.parent.GetComponent<NameItManager>().ObjectClicked(gameObject);
    }

    /// <summary>
    /// OnMouseOver fires every frame while the cursor stays on the collider, so the label is
    /// rewritten each frame.
    /// </summary>
    private void OnMouseOver()
    {
        transform.parent.parent.GetComponent<NameItManager>().ShowMyName(name);
    }

    private void OnMouseExit()
    {
        transform.parent.parent.GetComponent<NameItManager>().ClearName();
    }
}
