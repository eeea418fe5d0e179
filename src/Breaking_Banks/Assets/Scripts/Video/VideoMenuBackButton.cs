/*
 * Back button on the video menu, clicked through a 2D collider. Hovering starts a loop that lights
 * the bulbs under child containers 0 and 1 one pair at a time. A click, unless the main menu has
 * locked controls, starts the main menu's return coroutine and disables the collider so it can't
 * fire twice; OnEnable turns the collider back on. The left container needs at least 15 children
 * and the right one 16.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VideoMenuBackButton : MonoBehaviour
{

    public MainMenuManager mainMenuManager;

    Transform leftLightsContainer;
    Transform rightLightsContainer;

    WaitForSeconds waitOneBlink = new WaitForSeconds(0.07f);

    IEnumerator LightsBlinkCoroutine;



    public void Awake()
    {
        leftLightsContainer = transform.GetChild(0);
        rightLightsContainer = transform.GetChild(1);
    }

    public void OnEnable()
    {
        GetComponent<PolygonCollider2D>().enabled = true;
    }

    public void OnDisable()
    {
        if (LightsBlinkCoroutine != null)
        {
            StopCoroutine(LightsBlinkCoroutine);
        }
        SwitchAllLightsOff();
    }



    void OnMouseDown()
    {
        if (!mainMenuManager.lockAllControls)
        {
            StartCoroutine(mainMenuManager.ReturnToMainMenuFromVideo_coroutine());
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    void OnMouseEnter()
    {
        LightsBlinkCoroutine = BlinkLights_coroutine();
        StartCoroutine(LightsBlinkCoroutine);
    }
    void OnMouseExit()
    {
        StopCoroutine(LightsBlinkCoroutine);
        SwitchAllLightsOff();
    }

    IEnumerator BlinkLights_coroutine()
    {
        while (true)
        {
            // Lights pairs 0 to 14 at 0.07 s each, then the sixteenth right light, then turns all
            // off, so one cycle lasts about 16 x 0.07 = 1.12 s.
            for (int i = 0; i < 15; i++)
            {
                leftLightsContainer.GetChild(i).gameObject.SetActive(true);
                rightLightsContainer.GetChild(i).gameObject.SetActive(true);
                yield return waitOneBlink;
            }
            rightLightsContainer.GetChild(15).gameObject.SetActive(true);
            yield return waitOneBlink;
            SwitchAllLightsOff();
        }
    }

    public void SwitchAllLightsOff()
    {
        for (int i = 0; i < 15; i++)
        {
            leftLightsContainer.GetChild(i).gameObject.SetActive(false);
            rightLightsContainer.GetChild(i).gameObject.SetActive(false);
        }
        rightLightsContainer.GetChild(15).gameObject.SetActive(false);
    }
}
