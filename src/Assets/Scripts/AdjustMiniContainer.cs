using UnityEngine;

// keeps a small container inside its parent when the canvas changes size: it shrinks to fit, never above its own size
public class AdjustMiniContainer : MonoBehaviour
{
    public void SizeChanged()
    {
        RectTransform container = (RectTransform)transform;
        RectTransform area = (RectTransform)transform.parent;
        float scale = Mathf.Min(area.rect.width / container.rect.width, area.rect.height / container.rect.height);
        container.localScale = Vector3.one * Mathf.Min(scale, 1f);
    }
}
