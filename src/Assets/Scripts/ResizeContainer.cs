using UnityEngine;

public class ResizeContainer : MonoBehaviour
{
    /// <summary>
    /// Currently unused. This reduced the distance in the scoring system between two panels.
    /// </summary>
    [Header ("Drag Here the object you wish to match in lenght")]
    public RectTransform Target;

    public void ResizeTarget()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, Target.sizeDelta.y);
    }
}
