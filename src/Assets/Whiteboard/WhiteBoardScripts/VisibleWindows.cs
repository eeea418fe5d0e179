/// <summary>
/// The window GameMaster shows: drawing tools set Painting, while the cursor sets Module.
/// </summary>
public enum VisibleWindows
{
    Module,
    Painting,
    Book,
    Tent
}
