public enum ComponentAlignment
{
    List,
    OneRow,
    TwoTwo
}
