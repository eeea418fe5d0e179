// Stand-in for the LeanTween package: the extension methods the scripts call.
using TMPro;
using UnityEngine;

public static class LeanTweenExt
{
    public static LTDescr LeanAlpha(this CanvasGroup canvas, float to, float time)
    {
        return LeanTween.alphaCanvas(canvas, to, time);
    }

    public static LTDescr LeanAlphaText(this TMP_Text text, float to, float time)
    {
        return LeanTween.alpha(text.gameObject, to, time);
    }
}
