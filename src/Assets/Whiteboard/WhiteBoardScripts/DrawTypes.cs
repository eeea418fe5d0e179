public enum DrawTypes
{
    Pen,
    HighlightMarker,
    Erasor
}
