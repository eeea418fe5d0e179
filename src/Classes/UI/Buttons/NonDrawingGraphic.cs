/*
 * Unity UI Graphic that draws nothing: it ignores dirty requests and builds an empty mesh.
 */
using UnityEngine;
using UnityEngine.UI;


public class NonDrawingGraphic : Graphic
{
    public override void SetMaterialDirty() { return; }
    public override void SetVerticesDirty() { return; }

    /// <summary>
    /// Clearing vh leaves no vertices, so nothing is rendered.
    /// </summary>
    protected override void OnPopulateMesh(VertexHelper vh)
    { vh.Clear(); return; }
}
