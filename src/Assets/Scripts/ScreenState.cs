// where the main menu's camera stands
public enum ScreenState
{
    main,
    video,
    celebrations,
    insideTent
}
