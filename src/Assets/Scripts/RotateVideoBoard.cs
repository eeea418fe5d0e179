/*
 * While the mouse is over this board, a coroutine reads the scroll wheel each frame and steps
 * counter between 0 and 5. Each step swaps which child of videoLabels is active and which
 * boardSprites entry is shown. counter keeps its value after the mouse leaves, so the next hover
 * resumes on the same board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateVideoBoard : MonoBehaviour
{
    private IEnumerator RotateBoardsCoroutine;
    public Sprite[] boardSprites;
    public List<string> videoTitles = new List<string>();
    private int counter = 0;
    private SpriteRenderer mySpriteRenderer;
    public Transform videoLabels;
    public int index;

    public void Awake()
    {
        mySpriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void OnMouseEnter()
    {
        RotateBoardsCoroutine = RotateBoards_coroutine();
        StartCoroutine(RotateBoardsCoroutine);
    }

    public void OnMouseExit()
    {
        StopCoroutine(RotateBoardsCoroutine);
    }

    IEnumerator RotateBoards_coroutine()
    {

        while (true)
        {
            // Scrolling down moves forward and scrolling up moves back. Because the cap is 5,
            // videoLabels needs six children and boardSprites needs six sprites.
            if (Input.mouseScrollDelta.y < 0 && counter < 5)
            {
                videoLabels.GetChild(counter).gameObject.SetActive(false);
                counter += 1;
                videoLabels.GetChild(counter).gameObject.SetActive(true);
                mySpriteRenderer.sprite = boardSprites[counter];
                // The pause after each step allows at most one board change per 0.2 seconds, even
                // during continuous scrolling.
                yield return new WaitForSeconds(0.2f);
            }
            else if (Input.mouseScrollDelta.y > 0 && counter != 0)
            {
                videoLabels.GetChild(counter).gameObject.SetActive(false);
                counter -= 1;
                videoLabels.GetChild(counter).gameObject.SetActive(true);
                mySpriteRenderer.sprite = boardSprites[counter];
                yield return new WaitForSeconds(0.2f);
            }
            // Unity treats a plain value such as 10 as a one-frame wait, not as a count.
            yield return 10;
        }
    }


}
