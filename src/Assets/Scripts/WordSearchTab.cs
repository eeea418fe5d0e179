/// <summary>
/// Three values, Search, Letter and Lesson, each naming a word search tab.
/// </summary>
public enum WordSearchTab
{
    Search,
    Letter,
    Lesson
}
