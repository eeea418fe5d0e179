/*
 * Polls the PhonicsSelectionManager every quarter second and switches this button's look to match.
 * Once any index is selected, the button turns green with purple label text and accepts raycasts.
 * When the selection empties, it turns grey and stops taking raycasts. isOff records the current
 * look, so colours change only on a transition and not on every poll. Polling runs from Start
 * until EndCoroutine stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckForWords : MonoBehaviour
{
    private IEnumerator CheckWordsCoroutine;
    public PhonicsSelectionManager manager;
    private Image myImage;
    public Color green;
    public Color purple;
    public Color grey1;
    public Color grey2;
    private WaitForSeconds quarterSec;

    /// <summary>
    /// Starts true, so the first poll that finds a selection switches to the selected look. The
    /// grey look is only applied after a selection has emptied.
    /// </summary>
    private bool isOff = true;
    private void Start()
    {
        quarterSec = new WaitForSeconds(0.25f);
        myImage = GetComponent<Image>();
        CheckWordsCoroutine = CheckWords_coroutine();
        StartCoroutine(CheckWordsCoroutine);
    }
    IEnumerator CheckWords_coroutine()
    {
        while (true)
        {
            if (isOff)
            {
                if (manager.selectedIndexes.Count > 0)
                {
                    SetToSelected();
                }
            }
            else
            {
                if (manager.selectedIndexes.Count == 0)
                {
                    SetToDeselected();
                }
            }
            yield return quarterSec;
        }
    }

    private void SetToDeselected()
    {
        isOff = true;
        myImage.raycastTarget = false;
        myImage.color = grey1;
        transform.GetChild(0).GetComponent<TMPro.TMP_Text>().color = grey2;
    }
    private void SetToSelected()
    {
        isOff = false;
        myImage.color = green;
        myImage.raycastTarget = true;
        transform.GetChild(0).GetComponent<TMPro.TMP_Text>().color = purple;
    }
    public void EndCoroutine()
    {
        // The null check guards against a call before Start has created the coroutine.
        if(CheckWordsCoroutine != null) { StopCoroutine(CheckWordsCoroutine); }
    }
}
