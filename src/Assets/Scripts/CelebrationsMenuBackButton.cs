/*
 * Slides a back button in each time it is enabled. While the mouse is over it, it runs a looping
 * light chase over two child light containers. A click turns its collider off and passes the click
 * to mainMenuItemActions. The blink coroutine is kept in a field so that mouse exit and disable
 * stop that same instance, and each stop is followed by switching every light off so none stay lit
 * mid-sequence.
 */
using System.Collections;
using UnityEngine;

public class CelebrationsMenuBackButton : MonoBehaviour
{
    public BallonCelebrationsActions ballonCelebrationsActions;
    private IEnumerator LightsBlinkCoroutine;
    public MainMenuItemActions mainMenuItemActions;
    private Transform leftLightsContainer;
    private Transform rightLightsContainer;
    private WaitForSeconds waitOneBlink = new WaitForSeconds(0.07f);

    public void Awake()
    {
        // Child 0 holds the left lights and child 1 the right. The loops below assume the left
        // container has at least 14 children and the right container at least 15.
        leftLightsContainer = transform.GetChild(0);
        rightLightsContainer = transform.GetChild(1);
    }

    public void OnEnable()
    {
        // The button is placed at x 11.1. After a 6 s delay it moves to local x 8.12 over 1 s.
        gameObject.transform.position = new Vector3(11.1f, 1.14f, 0);
        LeanTween.moveLocal(gameObject, new Vector3(8.12f, 1.14f, 0), 1)
            .setDelay(6).setEaseInOutCubic();
        // OnMouseDown turns the collider off, so turning it back on here lets a button that was
        // clicked before being disabled accept clicks again.
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    public void OnDisable()
    {
        if (LightsBlinkCoroutine != null) { StopCoroutine(LightsBlinkCoroutine); }
        SwitchAllLightsOff();
    }

    private void OnMouseDown()
    {
        // Turning the collider off first stops repeated clicks while the menu action runs.
        GetComponent<PolygonCollider2D>().enabled = false;
        mainMenuItemActions.OnMouseDown();
    }
    private void OnMouseEnter()
    {
        LightsBlinkCoroutine = BlinkLights_coroutine();
        StartCoroutine(LightsBlinkCoroutine);
    }
    private void OnMouseExit()
    {
        StopCoroutine(LightsBlinkCoroutine);
        SwitchAllLightsOff();
    }
    private IEnumerator BlinkLights_coroutine()
    {
        while (true)
        {
            // Lights one pair per step. A full sweep is 14 steps plus the extra right light, which
            // is 15 waits of 0.07 s (about 1.05 s), before everything goes dark and the sweep
            // restarts.
            for (int i = 0; i < 14; i++)
            {
                leftLightsContainer.GetChild(i).gameObject.SetActive(true);
                rightLightsContainer.GetChild(i).gameObject.SetActive(true);
                yield return waitOneBlink;
            }
            rightLightsContainer.GetChild(14).gameObject.SetActive(true);
            yield return waitOneBlink;
            SwitchAllLightsOff();
        }
    }
    public void SwitchAllLightsOff()
    {
        for (int i = 0; i < 14; i++)
        {
            leftLightsContainer.GetChild(i).gameObject.SetActive(false);
            rightLightsContainer.GetChild(i).gameObject.SetActive(false);
        }
        rightLightsContainer.GetChild(14).gameObject.SetActive(false);
    }
}
