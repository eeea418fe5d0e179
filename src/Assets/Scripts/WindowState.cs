// a panel that opens and closes; it starts closed
public enum WindowState
{
    Closed,
    Opening,
    Opened,
    Closing
}
