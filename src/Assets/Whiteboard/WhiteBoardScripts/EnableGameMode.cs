/*
 * After waiting one frame, sets BookNavigation's static flags: game mode on, going straight to the
 * tent off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableGameMode : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return null;

        BookNavigation.isGameMode = true;
        BookNavigation.goStraightToTent = false;
    }

}
