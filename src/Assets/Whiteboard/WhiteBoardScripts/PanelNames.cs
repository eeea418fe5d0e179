// cast to an index of WhiteboardInteraction.SecondaryPanels
public enum PanelNames
{
    PenPanel,
    MarkerPanel,
    TextPanel,
    EraserPanel,
    CustomWebAdressPanel
}
