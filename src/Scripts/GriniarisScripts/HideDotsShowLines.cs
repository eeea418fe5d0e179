/*
 * On press, removes the hint arrow and fades out the child images while making them ignore clicks.
 * It then waits for the LineAnimationPlayer on this object to finish its line sequence. After that
 * it enables the follow-up objects and destroys the listed objects and every generated line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HideDotsShowLines : MonoBehaviour,IPointerDownHandler
{
    public GameObject Arrow;

    LineAnimationPlayer lineAnimationPlayer;

    public GameObject[] objectsToDestroy;
    public GameObject[] objectsToEnable;

    WaitForSeconds zeroDotOne = new WaitForSeconds(0.1f);

    public void OnPointerDown(PointerEventData eventData)
    {
        //Wait for line sequence to finish and then destroy everything

        if (Arrow != null)
        {
            Destroy(Arrow);
        }

        // Disable bun
        for (int i = 0; i < transform.childCount; i++)
        {
            // Every child needs an Image; the 1 s CrossFadeAlpha ignores time scale.
            transform.GetChild(i).GetComponent<Image>().raycastTarget = false;
            transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0, 1, true);
        }

        StartCoroutine(WaitForLineSequenceToFinish_coroutine());
    }

    IEnumerator WaitForLineSequenceToFinish_coroutine()
    {
        // Wait a bit for lines to be genenrated
        yield return zeroDotOne;

        lineAnimationPlayer = GetComponent<LineAnimationPlayer>();
        // The sequence counts as running until LineSequenceCoroutine becomes null, checked every
        // 0.1 s.
        while (lineAnimationPlayer.LineSequenceCoroutine != null)
        {
            yield return zeroDotOne;
        }

        for (int i = 0; i < objectsToEnable.Length; i++)
        {
            objectsToEnable[i].SetActive(true);
        }

        for (int i = 0; i < objectsToDestroy.Length; i++)
        {
            Destroy(objectsToDestroy[i]);
        }

        for (int i = 0; i < objectsToDestroy.Length; i++)
        {
            Destroy(objectsToDestroy[i]);
        }

        for (int i = 0; i < lineAnimationPlayer.ListOfLines.Count; i++)
        {
            Destroy(lineAnimationPlayer.ListOfLines[i].gameObject);
        }
    }
}
