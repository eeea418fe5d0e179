/// <summary>
/// Names five drone states, numbered 0 to 4 in declared order.
/// </summary>
public enum DroneStates
{
    flyToHoveringPoint,
    idleHovering,
    selectedHovering,
    flyingFromVideoToMenu,
    flyingFromMenuToVideo
}
