/// <summary>
/// The brush that Drawable2.SetBrush takes: pen, marker, eraser or nothing.
/// </summary>
public enum DrawTools
{
    Pen,
    Marker,
    Eraser,
    Nothing
}
