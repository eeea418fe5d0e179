// indexes of WhiteboardInteraction.SecondaryPanels
public static class WHITEBOARD_PANELS
{
    /// <summary>
    /// Same order as PanelNames, so either one indexes SecondaryPanels.
    /// </summary>
    public const int penPanel = 0;
    public const int markerPanel = 1;
    public const int textPanel = 2;
    public const int eraserPanel = 3;
    public const int webPanel = 4;
}
