/*
 * A ScrollRect that overrides its vertical scrollbar handle size after the base logic runs: 0.2
 * after every LateUpdate and 0.5 after each layout rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRect_fix : ScrollRect
{
    protected override void LateUpdate()
    {
        base.LateUpdate();

        if (verticalScrollbar)
        {
            verticalScrollbar.size = 0.2f;
        }
    }

    public override void Rebuild(CanvasUpdate executing)
    {
        base.Rebuild(executing);

        if (verticalScrollbar)
        {
            verticalScrollbar.size = 0.5f;
        }
    }
}
