// the main menu's items
public enum SelectableItems
{
    LargeTentLesson,
    SmallTentGames,
    CarouselPhonics,
    CartFlashCards,
    BoxPosters,
    DroneVideos,
    BallonCelebrations,
    SignStories
}
