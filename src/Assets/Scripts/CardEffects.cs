/*
 * Shows both groups, slides group2 to local X -1.6 over 2 seconds after a 0.3 second delay, then
 * hides both.
 */
using UnityEngine;

public class CardEffects : MonoBehaviour
{
    public GameObject group1;
    public GameObject group2;

    public void RightToLeft()
    {
        group1.SetActive(true);
        group2.SetActive(true);

        LeanTween.moveLocalX(group2, -1.6f, 2f).setDelay(0.3f).setOnComplete(TurnOffGroups);
    }

    void TurnOffGroups()
    {
        group1.SetActive(false);
        group2.SetActive(false);
    }
}
