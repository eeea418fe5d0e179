/*
 * Hover and click reactions for the tent, returned as coroutines to whatever drives
 * IObjectSpecificActions. Hovering plays the tent audio, sets the tent and banner Animator bools
 * and switches the lessons sign into PowerMode. Leaving reverses each step and calls NormalMode.
 * Clicking zooms the parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LargeTentLessonActions : MonoBehaviour, IObjectSpecificActions
{
    public List<Animator> BannerAnimators;
    public LessonsSignController lessonsSignController;

    public IEnumerator ActionsToPerformOnMouseDown()
    {
        // Disabling the collider stops further mouse events on the tent during the zoom.
        GetComponent<PolygonCollider2D>().enabled = false;
        LeanTween.scale(transform.parent.gameObject, Vector3.one * 20, 3).setEaseInCubic();
        LeanTween.move(transform.parent.gameObject, new Vector3(-15.44f, -15.44f, 0), 3).setEaseInCubic();
        // Returns after 2 s while both 3 s tweens are still running, so the caller resumes before
        // the zoom ends.
        yield return new WaitForSeconds(2f);
    }

    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Animator>().SetBool("MouseOverTent", true);
            for (int i = 0; i < BannerAnimators.Count; i++)
            {
                BannerAnimators[i].SetBool("CursorOnObject", true);
            }
            lessonsSignController.PowerMode();
            yield return null;
        }
    }

    public IEnumerator ActionsToPerformOnMouseExit()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            GetComponent<AudioSource>().Stop();
            GetComponent<Animator>().SetBool("MouseOverTent", false);
            for (int i = 0; i < BannerAnimators.Count; i++)
            {
                BannerAnimators[i].SetBool("CursorOnObject", false);
            }
            lessonsSignController.NormalMode();
            yield return null;
        }
    }
}
