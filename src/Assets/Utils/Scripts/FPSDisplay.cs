/*
 * Each frame adds the truncated frame rate to a running sum. Every 30 frames it shows the integer
 * average and resets.
 */
using TMPro;
using UnityEngine;

public class FPSDisplay: MonoBehaviour
{
    public int avgFrameRate;

    public TMP_Text display_Text;

    private int counter;

    public void Update()
    {
        float current = 0;
        current = (int)(1f / Time.unscaledDeltaTime);
        avgFrameRate += (int)current;

        counter++;

        if (counter == 30) {
            display_Text.text = (avgFrameRate / counter).ToString() + " FPS";
            counter = 0;
            avgFrameRate = 0;
        }
    }
}
