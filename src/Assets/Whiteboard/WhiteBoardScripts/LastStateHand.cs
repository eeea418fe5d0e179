/// <summary>
/// Two values, outside and inside, kept as a hand's last state.
/// </summary>
public enum LastStateHand
{
    outside,
    inside
}
