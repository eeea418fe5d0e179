// the settings that SettingsManager.ChangeInIWBSettings keeps
public enum IWBSettings
{
    DragAndDropisTapTap,
    WhiteboardMenuMinimized,
    ScrollSpeed,
    Volume,
    Pitch,
    CursorSize
}
