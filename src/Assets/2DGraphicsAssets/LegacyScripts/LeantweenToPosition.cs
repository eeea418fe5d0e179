/*
 * Eases this UI element's RectTransform to targetPosition over transitionTime seconds whenever
 * MoveToPosition is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeantweenToPosition : MonoBehaviour
{
    public Vector2 targetPosition;
    public float transitionTime;

    public void MoveToPosition()
    {
        LeanTween.move(transform as RectTransform, targetPosition, transitionTime).setEaseOutCirc();
    }
}
