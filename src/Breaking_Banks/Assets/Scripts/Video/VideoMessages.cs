// what the buttons ask of the VideoManager
public enum VideoMessages
{
    PLAY,
    STOP,
    PAUSE,
    MAXIMIZE,
    MINIMIZE
}
