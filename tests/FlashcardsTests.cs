/*
 * xUnit tests that drive each flashcard scene through Commands steps (click, scroll, leave, wait)
 * and then check texts, sprites, colours, positions and printed audio lines. When the scene does
 * not accept a click, "refused" appears in the command output, and several tests check for or
 * against it. Word and MainPicture read the current card from whichever carousel manager exists,
 * and Pairs reads the memory game's deal, so the tests follow whatever layout the controller made.
 * Expected words and clip counts come from FlashcardScenes.Card, where card n has n % 3 + 1 clips.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The flashcards browser (reached by the main menu's cart), the presentation, the review, the memory
// game and the brief review.
public class FlashcardsTests
{
    /// <summary>
    /// Path prefixes under the canvases that FlashcardScenes builds.
    /// </summary>
    const string Tabs = "Game_canvas/Flashcards/Tabs/";
    const string Panels = "Game_canvas/Flashcards/Panels/";
    const string Cards = "Game_canvas/Board/Container/Cards/";

    /// <summary>
    /// The browser keeps Word on the canvas, and the presentation keeps it inside NameBox.
    /// </summary>
    static string Word()
    {
        return Text(Commands.Find("Game_canvas/Word") != null ? "Game_canvas/Word" : "Game_canvas/NameBox/Word");
    }

    static Sprite MainPicture()
    {
        // The cast to Object gives ?? one type for both managers, and the browser manager is tried
        // first.
        Object manager = (Object)Object.FindObjectOfType<FlashCardManager>() ?? Object.FindObjectOfType<FlashcardsPresentationManager>();
        Transform main = manager is FlashCardManager browser ? browser.mainFlashcard : ((FlashcardsPresentationManager)manager).mainFlashcard;
        // Child 0 of the main frame is its Picture.
        return main.GetChild(0).GetComponent<Image>().sprite;
    }

    [Fact]
    public void TheCartOpensTheBrowserWhereALessonListsItsCardsAndTheCarouselAndSoundsFollow()
    {
        Commands commands = StartUp();
        // The cart opens the browser. Lesson 2 holds cards 27 to 30, which are loaded through
        // Addressables.
        commands.Run("click Level2/Town/Cart", "wait 3", "click " + Tabs + "Lessons", "click \"" + Panels + "LessonsPanel/Grid/Lesson 2\"", "wait 1");
        // Links are numbered 1 to 4 by list position, not by card id, and the selected first entry
        // is wrapped in green colour tags.
        Assert.Equal("<color=#009900><link=1>nest</color=#009900></link>\n<link=2>nut</link>\n<link=3>owl</link>\n<link=4>pen</link>\n",
            Text("Game_canvas/WordList/Container/Block0"));
        Assert.Null(Commands.Find(Panels + "LessonsPanel"));
        commands.Run("scroll Game_canvas/Cards/CardC/Picture 1", "wait 2");
        Assert.Equal("nut", Word());
        Assert.Equal("nut", MainPicture().name);
        Assert.Equal("owl", SpriteOf("Game_canvas/Cards/CardA/Picture"));
        // nut (28) has two clips. The first plays within 1.1 s while the text is blue, the second
        // plays within the next 3 s, and the text then turns black again.
        string printed = Printed(commands, "click Game_canvas/Sounds/PlayAll", "wait 1.1");
        Assert.Contains("audio: play nut 1", printed);
        Assert.Equal(Color.blue, Get<TMP_Text>("Game_canvas/Sounds/PlayAll/Text").color);
        Assert.DoesNotContain("audio: play nut 2", printed);
        Assert.Contains("audio: play nut 2", Printed(commands, "wait 3"));
        commands.Run("wait 1");
        Assert.Equal(Color.black, Get<TMP_Text>("Game_canvas/Sounds/PlayAll/Text").color);
        // owl (29) has three clips, yet moving the card while Play All runs leaves none of them
        // playing.
        commands.Run("click Game_canvas/Sounds/PlayAll", "wait 0.5", "scroll Game_canvas/Cards/CardB/Picture 1", "wait 2");
        Assert.Equal("owl", Word());
        Assert.Equal(Color.black, Get<TMP_Text>("Game_canvas/Sounds/PlayAll/Text").color);
        Assert.DoesNotContain("audio: play owl", Printed(commands, "wait 3"));
    }

    [Fact]
    public void TheAllTabStartsAgainFromTheFirstCard()
    {
        Commands commands = StartAt(FlashcardScenes.Browser);
        commands.Run("click " + Tabs + "Lessons", "click \"" + Panels + "LessonsPanel/Grid/Lesson 1\"", "wait 1");
        // Two steps through lesson 1 (ant, bag, cat, dog) reach cat. The All tab then starts again
        // at ant, so one step gives apple.
        commands.Run("scroll Game_canvas/Cards/CardC/Picture 1", "wait 2", "scroll Game_canvas/Cards/CardB/Picture 1", "wait 2");
        Assert.Equal("cat", Word());
        commands.Run("click " + Tabs + "All", "wait 1", "scroll Game_canvas/Cards/CardA/Picture 1", "wait 2");
        Assert.Equal("apple", Word());
        Assert.Equal("apple", MainPicture().name);
    }

    [Fact]
    public void ASideCardStaysClickableAfterTheWheelTurnsOverIt()
    {
        Commands commands = StartAt(FlashcardScenes.Browser);
        commands.Run("click " + Tabs + "All", "wait 1", "scroll Game_canvas/Cards/CardB 1");
        // After the wheel turns over CardB, a click on it must not be refused and leaves apple
        // showing.
        Assert.DoesNotContain("refused", commands.Run("click Game_canvas/Cards/CardB", "wait 2"));
        Assert.Equal("apple", Word());
    }

    [Fact]
    public void TheWheelBackAtTheFirstCardLeavesItInPlace()
    {
        Commands commands = StartAt(FlashcardScenes.Browser);
        // A step back from ant, the first card, keeps ant, and CardC still takes raycasts.
        commands.Run("click " + Tabs + "All", "wait 1", "scroll Game_canvas/Cards/CardC -1", "wait 2");
        Assert.Equal("ant", Word());
        Assert.True(Get<Image>("Game_canvas/Cards/CardC").raycastTarget);
    }

    [Fact]
    public void ALetterListsItsWordsAndAWordWithOneClipHasNoPlayAll()
    {
        Commands commands = StartAt(FlashcardScenes.Browser);
        commands.Run("click " + Tabs + "Letters", "click " + Panels + "LettersPanel/Grid/C", "wait 1");
        // C lists the words that start with c, in Words order: cat (7), cake (8), cup (9), car
        // (47), chair (53).
        Assert.Equal("cat cake cup car chair", string.Join(" ", Get<TMP_Text>("Game_canvas/WordList/Container/Block0").textInfo.linkInfo.Select(l => l.GetLinkText())));
        // "#3" clicks the third link. cup (9) has one clip, so only Sound1 shows and there is no
        // Play All.
        commands.Run("click Game_canvas/WordList/Container/Block0 #3", "wait 1");
        Assert.Equal("cup", Word());
        Assert.NotNull(Commands.Find("Game_canvas/Sounds/Sound1"));
        Assert.Null(Commands.Find("Game_canvas/Sounds/Sound2"));
        Assert.Null(Commands.Find("Game_canvas/Sounds/PlayAll"));
        Get<RectTransform>("Game_canvas/FlashCardManager").sizeDelta = new Vector2(1600f, 900f);
        Assert.Contains("audio: play cup 1", Printed(commands, "click Game_canvas/Sounds/Sound1"));
    }

    [Fact]
    public void ThePresentationsCarouselGoesForwardAndBackWithItsWordList()
    {
        Commands commands = StartAt(FlashcardScenes.Presentation);
        // CardB brings apple and stops Play All, and CardC then returns to ant with no apple clip
        // in the next 2 s.
        commands.Run("click Game_canvas/Sounds/PlayAll", "wait 0.5", "click Game_canvas/Cards/CardB", "wait 2");
        Assert.Equal("apple", Word());
        Assert.Equal("apple", MainPicture().name);
        Assert.Equal(Color.black, Get<TMP_Text>("Game_canvas/Sounds/PlayAll/Text").color);
        Assert.DoesNotContain("audio: play apple", Printed(commands, "click Game_canvas/Cards/CardC/Picture", "wait 2"));
        Assert.Equal("ant", Word());
        Assert.Equal("ant", MainPicture().name);
        Assert.Equal("apple", SpriteOf("Game_canvas/Cards/CardB/Picture"));
        // The fifth link selects ball and wraps it in the green tags.
        commands.Run("click Game_canvas/WordList/Words #5", "wait 1");
        Assert.Equal("ball", MainPicture().name);
        Assert.Contains("<color=#009900><link=5>ball", Text("Game_canvas/WordList/Words"));
    }

    [Fact]
    public void HoveringWordsLeavesNoStrayColourTags()
    {
        Commands commands = StartAt(FlashcardScenes.Presentation);
        // A press on the fourth word leaves a blue hover tag. After the sixth word is pressed and
        // the pointer leaves, only bed's green tags remain.
        commands.Run("click Game_canvas/WordList/Words #4", "wait 0.5");
        Assert.Contains("<color=blue>", Text("Game_canvas/WordList/Words"));
        commands.Run("click Game_canvas/WordList/Words #6", "wait 0.5", "leave Game_canvas/WordList/Words", "wait 0.2");
        Assert.Equal("<link=1>ant</link>\n<link=2>apple</link>\n<link=3>arm</link>\n<link=4>bag</link>\n<link=5>ball</link>\n<color=#009900><link=6>bed</color=#009900></link>\n",
            Text("Game_canvas/WordList/Words"));
    }

    [Fact]
    public void ASoundButtonPressedAgainWhilePlayingStopsIt()
    {
        Commands commands = StartAt(FlashcardScenes.Presentation);
        // ant has two clips, so Sound2 exists. A second press stops the clip and turns the text
        // from blue back to black.
        Assert.Contains("audio: play ant 2", Printed(commands, "click Game_canvas/Sounds/Sound2"));
        Assert.Equal(Color.blue, Get<TMP_Text>("Game_canvas/Sounds/Sound2/Text").color);
        Assert.Contains("audio: stop ant 2", Printed(commands, "click Game_canvas/Sounds/Sound2"));
        Assert.Equal(Color.black, Get<TMP_Text>("Game_canvas/Sounds/Sound2/Text").color);
    }

    [Fact]
    public void TheReviewDealsThePickedCardsTextsAndSoundsThenReturns()
    {
        Commands commands = StartAt(FlashcardScenes.Review);
        // The card's collider starts disabled, so the first click is refused and a click after 6 s
        // is accepted.
        Assert.Contains("refused: Review/Card", Printed(commands, "click Review/Card"));
        commands.Run("wait 6", "click Review/Card", "wait 4");
        // Apple's three texts fill the banner lines. Audio2 turns Line2 blue, and after 1 s it is
        // purple again.
        Assert.Equal(new[] { "apple", "the apple", "This is the apple." }, Commands.Find("Banner/Lines").GetComponentsInChildren<TMP_Text>().Select(t => t.text));
        Assert.Equal(-11f, Commands.Find("Review/Card(Clone)").transform.localPosition.y, 2);
        Assert.Equal(-8.3f, Commands.Find("AudioButtons/Audio3").transform.localPosition.x, 2);
        Assert.Equal(-10.67f, Commands.Find("AudioButtons/Audio4").transform.localPosition.x, 2);
        Assert.Contains("audio: play apple 2", Printed(commands, "click AudioButtons/Audio2"));
        Assert.Equal(Color.blue, Get<TMP_Text>("Banner/Lines/Line2").color);
        commands.Run("wait 1");
        Assert.Equal(new Color(0.5f, 0f, 0.5f, 1f), Get<TMP_Text>("Banner/Lines/Line2").color);
        // Return brings the card back, raises the banner and enables the card's collider again.
        commands.Run("click Return", "wait 4");
        Assert.Equal(-6.16f, Commands.Find("Review/Card").transform.position.x, 2);
        Assert.True(Commands.Find("Banner").transform.position.y > 11f);
        Assert.True(Get<BoxCollider2D>("Review/Card").enabled);
    }

    [Fact]
    public void TheReviewsPlayAllPlaysTheClipsApartAndStopsWhenPressedAgain()
    {
        Commands commands = StartAt(FlashcardScenes.Review);
        commands.Run("wait 6", "click Review/Card", "wait 4");
        // Apple's clips play apart: clip 1 within 2 s and clip 2 within the next 2 s. A second
        // press stops Play All before clip 3.
        string printed = Printed(commands, "click PlayAll", "wait 2");
        Assert.Contains("audio: play apple 1", printed);
        Assert.DoesNotContain("audio: play apple 2", printed);
        Assert.Contains("audio: play apple 2", Printed(commands, "wait 2"));
        commands.Run("click PlayAll", "wait 5");
        Assert.DoesNotContain("audio: play apple 3", Printed());
        Assert.Equal(Color.yellow, Get<TMP_Text>("PlayAll/Text").color);
    }

    [Fact]
    public void TheCloudsRiseBeforeTheyTakeTheirPath()
    {
        Commands commands = StartAt(FlashcardScenes.Review, 2f);
        commands.Run("wait 0.5");
        // Half a second in, the clouds still hold their built x of -3 and 3.
        Assert.Equal(-3f, Commands.Find("Environment/Cloud1").transform.localPosition.x, 2);
        Assert.Equal(3f, Commands.Find("Environment/Cloud2").transform.localPosition.x, 2);
    }

    static string[] Pairs()
    {
        FlashCard_Controller controller = Object.FindObjectOfType<FlashCard_Controller>();
        // ListOfNumbers indexes FlashCards, so the result is the word in each of the ten slots,
        // Card1 first.
        return controller.ListOfNumbers.Select(n => controller.FlashCards[n].sprite.name).ToArray();
    }

    [Fact]
    public void TheMemoryGameKeepsMatchedPairsAndCelebratesTheFifth()
    {
        Commands commands = StartAt(FlashcardScenes.Memory);
        string[] cards = Pairs();
        // Five distinct words in ten slots means five pairs.
        Assert.Equal(5, cards.Distinct().Count());
        for (int first = 0; first < 10; first++)
        {
            // LastIndexOf finds the later slot with the same word. When that slot is the card
            // itself, its pair was already matched from the earlier card, so each pair is clicked
            // once.
            int second = System.Array.LastIndexOf(cards, cards[first]);
            if (second == first)
            {
                continue;
            }
            // 2.2 s after each pair is clicked, its word shows, clip 1 has played and the first
            // card is gone. The celebration appears only after the fifth pair.
            string printed = Printed(commands, "click " + Cards + "Card" + (first + 1) + "/Back", "click " + Cards + "Card" + (second + 1) + "/Back", "wait 2.2");
            Assert.Equal(cards[first], Text("Game_canvas/CardName"));
            Assert.Contains("audio: play " + cards[first] + " 1", printed);
            Assert.Null(Commands.Find(Cards + "Card" + (first + 1)));
            Assert.Null(Commands.Find("Game_canvas/Celebration"));
            commands.Run("wait 3");
        }
        Assert.NotNull(Commands.Find("Game_canvas/Celebration"));
        Assert.NotNull(Commands.Find("Game_canvas/PlayAgain"));
    }

    [Fact]
    public void AWrongPairTurnsBackAndTheOtherCardsWaitMeanwhile()
    {
        Commands commands = StartAt(FlashcardScenes.Memory);
        string[] cards = Pairs();
        // other is the first slot whose word differs from Card1's, so the two picks are a wrong
        // pair; Flip2 shows the second pick.
        int other = System.Array.FindIndex(cards, c => c != cards[0]);
        commands.Run("click " + Cards + "Card1/Back", "click " + Cards + "Card" + (other + 1) + "/Back", "wait 0.5");
        Assert.Equal(cards[other], Get<SpriteRenderer>("Flip2/Pivot/Front").sprite.name);
        // third is 1 or 2 and is never 0 or other, so it is a closed card that must be refused
        // while the pair is open.
        int third = other == 1 ? 2 : 1;
        Assert.Contains("refused", Printed(commands, "click " + Cards + "Card" + (third + 1) + "/Back"));
        commands.Run("wait 3");
        // After 3 s, Card1 is reset: its back is white, its front has no texture, and it takes
        // clicks again.
        Assert.Equal(Color.white, Get<RawImage>(Cards + "Card1/Back").color);
        Assert.Null(Get<RawImage>(Cards + "Card1").texture);
        Assert.DoesNotContain("refused", commands.Run("click " + Cards + "Card1/Back"));
    }

    [Fact]
    public void TheBriefReviewZoomsTheClickedCardGreysTheOthersAndSwaps()
    {
        Commands commands = StartAt(FlashcardScenes.Brief);
        // The 1 s wait covers activateColliderAfterSec. The clicked card doubles in size, and the
        // others' pictures turn grey at 0.6.
        commands.Run("wait 1", "click BriefReview/Card2", "wait 1");
        Assert.Equal(Vector3.one * 2f, Commands.Find("BriefReview/Card2").transform.localScale);
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1f), Get<SpriteRenderer>("BriefReview/Card1/Picture").color);
        commands.Run("click BriefReview/Card2", "wait 1");
        Assert.Equal(Vector3.one, Commands.Find("BriefReview/Card2").transform.localScale);
        Assert.Equal(Color.white, Get<SpriteRenderer>("BriefReview/Card1/Picture").color);
        // With Card2 zoomed, a click on Card3 zooms Card3, and Card2 returns to its slot at x -2,
        // greyed.
        commands.Run("click BriefReview/Card2", "wait 1", "click BriefReview/Card3", "wait 1");
        Assert.Equal(Vector3.one * 2f, Commands.Find("BriefReview/Card3").transform.localScale);
        Assert.Equal(new Vector3(-2f, 0f, 0f), Commands.Find("BriefReview/Card2").transform.localPosition);
        Assert.Equal(new Color(0.6f, 0.6f, 0.6f, 1f), Get<SpriteRenderer>("BriefReview/Card2").color);
    }
}
