// the three cards of the carousel
public enum FlashCardStatus
{
    previous,
    main,
    next
}
