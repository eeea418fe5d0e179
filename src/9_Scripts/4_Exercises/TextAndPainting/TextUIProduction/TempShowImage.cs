using UnityEngine;
using UnityEngine.UI;

[ExecuteAlways]
public class TempShowImage : MonoBehaviour
{
    public Image myImage;
    Color TempColor = Color.white;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            myImage.enabled = !myImage.enabled;
        }

        if ((Input.GetKeyDown(KeyCode.Plus)) || (Input.GetKeyDown(KeyCode.KeypadPlus)))
        {
            if (TempColor.a < 1)
            {
                // Alpha starts at 1 from white, so a first press of minus gives 0.8.
                TempColor.a += .2f;
                myImage.color = TempColor;
            }
        }
        if ((Input.GetKeyDown(KeyCode.Minus)) || (Input.GetKeyDown(KeyCode.KeypadMinus)))
        {
            if (TempColor.a > 0)
            {
                TempColor.a -= .2f;
                myImage.color = TempColor;
            }
        }
    }
}
