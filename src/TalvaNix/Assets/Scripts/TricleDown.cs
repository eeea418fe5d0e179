/*
 * Makes a UI element fall by tweening its anchored y, with a random scale, a random start delay
 * and a sideways drift, and restarts the fall each time a tween completes.
 */
using UnityEngine;

public class TricleDown : MonoBehaviour
{


    float startX;
        RectTransform myRect;
    int screenHeight;
    float xFactor = -1.0f;
    public void OnEnable()
    {
        screenHeight = Screen.height;
        myRect = this.transform as RectTransform;
        startX = myRect.anchoredPosition.x;
        transform.localScale = Vector3.one * Random.Range(0.7f, 1.3f);
        xFactor = Random.Range(-0.3f, 0.3f);

        LeanTween.value(gameObject, Tricle, 31f, Random.Range(-100, -200), Random.Range(7, 10)).setOnComplete(CircleComplete).setDelay(Random.Range(0f,2.9f));
    }

    void Tricle(float val)
    {
        myRect.anchoredPosition = new Vector2(startX + xFactor, val);
        // Drift grows by 1% per update, so it speeds up: 0.2 becomes 0.202, then about 0.204.
        xFactor += xFactor * 0.01f;
    }

    void CircleComplete()
    {
        screenHeight = Screen.height;
        // Once the element is more than twice the screen height below its anchor, it jumps back to
        // y 10. Each later leg falls a further 100–300 units over 7–9 seconds.
        if (-myRect.anchoredPosition.y > screenHeight*2)
        {
            myRect.anchoredPosition = new Vector2(startX, 10f);
        }
        xFactor = Random.Range(-0.3f, 0.3f);

        LeanTween.value(gameObject, Tricle, myRect.anchoredPosition.y, Random.Range(myRect.anchoredPosition.y - 100f, myRect.anchoredPosition.y-300), Random.Range(7, 10)).setOnComplete(CircleComplete);
    }
}
