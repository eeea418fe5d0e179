/*
 * Grows or shrinks the zoom box by 0.25 on each axis per call; for example, a scale of 1 becomes
 * 1.25 or 0.75.
 */
using UnityEngine;

public class DeleteTestZoom : MonoBehaviour
{
    public GameObject ZoomBox;
    public void TestZoom(bool grow)
    {
        if(grow)
            ZoomBox.transform.localScale += Vector3.one * .25f;
        else
            ZoomBox.transform.localScale -= Vector3.one * .25f;
    }
}
