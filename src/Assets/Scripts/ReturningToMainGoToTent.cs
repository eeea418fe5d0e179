using System.Collections;
using UnityEngine;

public class ReturningToMainGoToTent : MonoBehaviour
{
    /// <summary>
    /// This tells the book navigation whether returning to the main menu should go straight to the tent.
    /// </summary>
    public bool goStraightToTent = true;

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        BookNavigation.goStraightToTent = goStraightToTent;
    }
}
