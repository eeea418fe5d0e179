public enum BallonStates
{
    HoveringDown,
    goingUp,
    HoveringUp,
    goingDown,
    GoOffScreen,
    ComeOnScreen
}
