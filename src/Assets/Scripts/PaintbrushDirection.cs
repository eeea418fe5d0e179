// which way the paintbrush size is being changed
public enum PaintbrushDirection
{
    none,
    smaller,
    bigger
}
