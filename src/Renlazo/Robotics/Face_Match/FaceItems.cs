/// <summary>
/// Four face parts; MonsterLogic indexes its sprites and clips by them and asks for them in turn,
/// wrapping from Ears to Eyes.
/// </summary>
public enum FaceItems
{
    Eyes,
    Nose,
    Mouth,
    Ears
}
