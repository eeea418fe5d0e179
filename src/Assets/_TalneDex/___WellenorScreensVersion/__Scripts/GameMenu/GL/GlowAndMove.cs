/*
 * Gives an image a random scale, then makes it drift toward a random point and fade in and out,
 * both ping-ponging forever.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlowAndMove : MonoBehaviour
{
    Image myImage;
    Color tempColor;
    public void OnEnable()
    {
        transform.localScale = Vector3.one * UnityEngine.Random.Range(0.6f, 2f);

        myImage = GetComponent<Image>();
        LeanTween.move(gameObject.transform as RectTransform
            , new Vector2(UnityEngine.Random.Range(-2000, 2000), UnityEngine.Random.Range(-2000, 2000)), 18f).setLoopPingPong(-1);
        // ChangeAlpha writes each tweened value into the Image's alpha, cycling from 0 to 0.16
        // over 12 s each way.
        LeanTween.value(gameObject, ChangeAlpha, 0      // from
                                 , 0.16f, 12f).setLoopPingPong(-1);     // to
    }

#pragma warning disable
    void ChangeAlpha(float val)
    {
        tempColor = myImage.color;
        tempColor.a = val;
        myImage.color = tempColor;
    }
#pragma warning restore
}
