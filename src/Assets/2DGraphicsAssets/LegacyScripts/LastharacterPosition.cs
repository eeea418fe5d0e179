/*
 * Each frame, moves a UI element to sit just after the last character of a TextMeshPro text, using
 * that character's right edge for x and the line count times the last line's height for y.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LastharacterPosition : MonoBehaviour
{
    public int line;
    public float offsetY = 3.45f;
    public float offsetX = 20f;
    public RectTransform myRect;
    public TMP_Text myText;

    void Update()
    {
        PlaceUIAfterLastCharacher(myText, myRect, offsetX, offsetY);
    }

    void PlaceUIAfterLastCharacher(TMP_Text theText, RectTransform UI, float OffsetX, float OffsetY)
    {
        int totCharCount = theText.textInfo.characterCount;
        int totLineCount = theText.textInfo.lineCount;
        // Empty text returns early, which also keeps the index totCharCount - 1 from becoming -1.
        if (totCharCount == 0) return;

        theText.ForceMeshUpdate();

        //get last character data
        Vector3 bottomRight = myText.textInfo.characterInfo[totCharCount - 1].bottomRight;
        //get line height
        float lineHeight = myText.textInfo.lineInfo[totLineCount - 1].lineHeight;

        //move UI to expected position
        UI.anchoredPosition = new Vector3(bottomRight.x + OffsetX, ((-(totLineCount - 1)) * lineHeight) - lineHeight / 2f + OffsetY, 0);
    }
}
