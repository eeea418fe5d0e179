/*
 * When BookNavigation.isGameMode is set at Awake, hides the first child and shows the second child
 * instead.
 */
using UnityEngine;

public class AreWeInGameMode : MonoBehaviour
{
    public void Awake()
    {
        if (!BookNavigation.isGameMode)
        {
            return;
        }
        this.transform.GetChild(0).gameObject.SetActive(false);
        this.transform.GetChild(1).gameObject.SetActive(true);
    }
}
