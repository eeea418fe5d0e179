/*
 * Implements IObjectSpecificActions. Mouse down does nothing, mouse enter starts a coroutine that
 * sets the first child's Animator bool "MouseOver" to true after 0.8 s, and mouse exit stops that
 * coroutine and sets the bool to false. Both enter and exit are ignored while the pointer is over
 * a UI element.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SignStoriesActions : MonoBehaviour, IObjectSpecificActions
{
    private IEnumerator FoxWavesCoroutine;
    public IEnumerator ActionsToPerformOnMouseDown()
    {
        yield return null;
    }

    public IEnumerator ActionsToPerformOnMouseEnter()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            FoxWavesCoroutine = FoxWaves_coroutine();
            StartCoroutine(FoxWavesCoroutine);
            yield return null;
        }
    }

    public IEnumerator ActionsToPerformOnMouseExit()
    {
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            // Stopping the stored coroutine cancels a pending wave when the pointer leaves within
            // 0.8 s of entering.
            StopCoroutine(FoxWavesCoroutine);
            transform.GetChild(0).GetComponent<Animator>().SetBool("MouseOver", false);
            yield return null;
        }
    }

    private IEnumerator FoxWaves_coroutine()
    {
        yield return new WaitForSeconds(0.8f);
        transform.GetChild(0).GetComponent<Animator>().SetBool("MouseOver", true);
    }
}
