/*
 * Resets the scrollbar value to 0 in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScrollBarToZeroAtStart : MonoBehaviour
{
    public Scrollbar scrollbar;

    void Awake()
    {
        scrollbar.value = 0;
    }
}
