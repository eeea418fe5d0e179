/*
 * Enlarges the hovered page and shrinks all others, unless currentlyOverLink is set.
 */
using UnityEngine;

public class PageController : MonoBehaviour
{
    public RectTransform[] pages;


    public bool currentlyOverLink = false; 



    public void MouseOverPage(int id)
    {

        if(!currentlyOverLink)
		{  
        for (int i = 0; i < pages.Length; i++)
        {
            // Cancels running tweens first so new scales do not fight earlier ones.
            LeanTween.cancel(pages[i]);
        }
        // Hovered page grows to 1.6 and the rest shrink to 0.2, each over 0.4 seconds.
        LeanTween.scale(pages[id], Vector3.one * 1.6f, 0.4f);

        for (int i = 0; i < pages.Length; i++)
        {
            if (i != id)
                LeanTween.scale(pages[i], Vector3.one * 0.2f, 0.4f);

        }
		}
    }

    public void MouseExitPage(int id)
    {

    }
}
