// the order is the index of the search panel (FlashCardSearchSelectionButton casts it for FlashcardsController)
public enum FlashcardSearchMode
{
    all,
    byLesson,
    byletter,
    byCategory
}
