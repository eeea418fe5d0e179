// pen..earth are 1..8: CursorControllerStatic.SetToWhiteBoardCursor picks the cursor sprite at (int)cursor - 1
public enum WhiteboardCursors
{
    Cursor,
    pen,
    marker,
    drawigTextTyping,
    eraser,
    magnifier,
    peek,
    hide,
    earth,
    mouse,
    finger,
    squishedPaintBrush
}
