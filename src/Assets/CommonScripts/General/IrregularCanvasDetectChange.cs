/*
 * Passes every size change of this RectTransform to the irregular-verbs scroller's
 * ChangeInDimentions.
 */
using UnityEngine;

public class IrregularCanvasDetectChange : MonoBehaviour
{
    protected void OnRectTransformDimensionsChange()
    {
        infiniteScrollerForIrregularVerbs.ChangeInDimentions();

    }


    public InfiniteScrollerForIrregularVerbs infiniteScrollerForIrregularVerbs;
}
