/*
 * Shows, hides or toggles every object in targets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowAndHide : MonoBehaviour
{
    public List<GameObject> targets = new List<GameObject>();

    public void ShowHide()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            // The toggle reads activeInHierarchy, so a target under an inactive parent reads as
            // hidden and is set active.
            targets[i].SetActive(!targets[i].activeInHierarchy);
        }
    }

    public void Show()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].SetActive(true);
        }
    }

    public void Hide()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].SetActive(false);
        }
    }


}
