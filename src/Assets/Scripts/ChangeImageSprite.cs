/*
 * Cycles the sibling Image's sprite through a list every 0.2 seconds while enabled. Enabling
 * starts a new coroutine and disabling stops it; counter persists, so cycling resumes after the
 * last shown sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageSprite : MonoBehaviour
{
    public Image imageHolder;
    public List<Sprite> Images = new List<Sprite>();
    /// <summary>
    /// Starts at -1 so the first increment shows index 0.
    /// </summary>
    public int counter = -1;
    public IEnumerator ChangeImageCoroutine;
    private WaitForSeconds splitSec = new WaitForSeconds(0.2f);

    public void Awake()
    {
        imageHolder = GetComponent<Image>();
    }
    public void OnEnable()
    {
        ChangeImageCoroutine = ChangeImage_coroutine();
        StartCoroutine(ChangeImageCoroutine);
    }
    public void OnDisable()
    {
        StopCoroutine(ChangeImageCoroutine);
    }
    private IEnumerator ChangeImage_coroutine()
    {
        yield return splitSec;
        while (true)
        {
            counter++;
            // Wraps after the last index, e.g. with three sprites 3 becomes 0.
            if (counter > Images.Count - 1) { counter = 0; }
            imageHolder.sprite = Images[counter];
            yield return splitSec;
        }
    }
}
