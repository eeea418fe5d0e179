/*
 * Toggles a TMP text between its current value and theNewText. Each switch to the new text saves
 * the current one, and the next call restores it.
 */
using UnityEngine;

public class ChangeText : MonoBehaviour
{
    public TMPro.TMP_Text targetTMP;
    public string theNewText;
    private string originalText;
    public bool isSelected;

    public void ChangeTheText()
    {
        isSelected = !isSelected;
        if (isSelected)
        {
            originalText = targetTMP.text;
            targetTMP.text = theNewText;
            return;
        }
        targetTMP.text = originalText;

    }
}
