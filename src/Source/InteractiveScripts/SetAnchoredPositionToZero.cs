/*
 * On Awake, moves this RectTransform's pivot onto its anchor reference point.
 */
using UnityEngine;

public class SetAnchoredPositionToZero : MonoBehaviour
{
    void Awake()
    {
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
