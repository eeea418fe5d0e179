/*
 * Sets scale absolutely to scaleModifier (default 1.2) on entering and back to one otherwise, so
 * repeated enters never compound.
 */
using UnityEngine;

public class ImageButtonInteraction : MonoBehaviour
{
    public float scaleModifier = 1.2f;

    public void ImageButtonAnimation(bool Enter)
    {
        if (Enter)
        {
            this.transform.localScale = Vector3.one * this.scaleModifier;
        }
        else
        {
            this.transform.localScale = Vector3.one;
        }
    }
}
