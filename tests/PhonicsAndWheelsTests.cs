/*
 * Tests the number wheel, the colour wheel, listen and pick, and the phonics selection and game.
 * Each page is opened with Unity's Random seed fixed right after StartUp, so the shuffled orders
 * repeat from run to run. Open seeds and then loads a scene by quoted path; OpenPhonics seeds with
 * 45 and reaches phonics through the town carousel. The assertions read the games' public fields
 * (order arrays, tiles, names, counters) and compare them with the printed log and what the UI
 * shows.
 */
using System.Linq;
using Coffee.UIEffects;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The number and colour wheels and listen and pick (opened by `load`), and phonics (from the main menu's
// carousel): the selection hands its words to the game. A fixed Random seed where the order is random.
public class PhonicsAndWheelsTests
{
    /// <summary>
    /// Spin and Next are whole commands that can be passed to Run as they are; Selection, Words and
    /// Game are path prefixes nested inside one another.
    /// </summary>
    const string Spin = "click Game_canvas/Page/Controls/SpinButton";
    const string Selection = "Game_canvas/Page/Selection/";
    const string Words = Selection + "Panels/Words/Scroll View/Viewport/Content/";
    const string Game = Selection + "PhonicsGame/";
    const string Next = "click " + Game + "Next";

    static Commands Open(string scene, int seed)
    {
        Commands commands = StartUp();
        // The seed is set after StartUp and before the load, so the scene's shuffles draw from it
        // rather than from whatever state startup left.
        Random.InitState(seed);
        // The path is quoted because scene paths can contain spaces.
        commands.Run("load \"" + scene + "\"", "wait 3");
        return commands;
    }

    // ---- number wheel ----

    [Fact]
    public void NumberWheelLightsEachNumberOnceThenDissolves()
    {
        Commands commands = Open(PhonicsAndWheels.NumberWheel, 42);
        RandomNumberWheel wheel = Object.FindObjectOfType<RandomNumberWheel>();
        // Two spin clicks in a row give a single wheel-spin sound, so a click during a spin is
        // ignored; each printed line is compared whole.
        string spins = Printed(commands, Spin, Spin, "wait 2.5");
        Assert.Single(spins.Split('\n'), l => l == "audio: play Wheel spin");
        // After the spin exactly one tile is lime, and its name is the first number of the
        // shuffled order.
        Image[] lit = wheel.Tiles.Where(t => t.color == wheel.limeColor).ToArray();
        Assert.Equal(wheel.numberOrder[0].ToString(), Assert.Single(lit).name);
        // Nine more spins light the other nine numbers, ten in all.
        for (int i = 1; i < 10; i++)
        {
            commands.Run(Spin, "wait 2.5");
        }
        Assert.All(wheel.Tiles, t => Assert.Equal(wheel.limeColor, t.color));
        // The order is a permutation of 1 to 10, checked by sorting it.
        Assert.Equal(Enumerable.Range(1, 10), wheel.numberOrder.OrderBy(n => n));
        // The spinner's final angle is 20 plus 36 degrees per number, wrapped at 360: a last
        // number of 10 gives 380 mod 360 = 20 degrees, compared to one decimal place.
        Assert.Equal((20f + wheel.numberOrder[9] * 36f) % 360f, Commands.Find("Game_canvas/Page/Wheel/Spinner").transform.localEulerAngles.z, 1);

        // An eleventh spin dissolves the wheel: the lights and the button shadow are destroyed,
        // the dissolve factor reaches 1, and the button no longer takes raycasts.
        commands.Run(Spin, "wait 1.5");
        Assert.Null(Commands.Find("Game_canvas/Page/Wheel/Lights"));
        Assert.Null(Commands.Find("Game_canvas/Page/Controls/ButtonShadow"));
        Assert.Equal(1f, Get<UIDissolve>("Game_canvas/Page/Wheel/Spinner").effectFactor);
        Assert.Contains("raycastTarget off", commands.Run(Spin));
    }

    // ---- colour wheel ----

    [Fact]
    public void ColourWheelNamesSixColoursInTheirColourThenDissolves()
    {
        Commands commands = Open(PhonicsAndWheels.ColourWheel, 43);
        RandomColorButton wheel = Object.FindObjectOfType<RandomColorButton>();
        // After one spin, the first colour's name is spoken and also written, in its own colour,
        // in the name slot with that colour's index; only that one slot has text so far.
        string heard = Printed(commands, Spin, "wait 2.5");
        int first = wheel.colourOrder[0];
        Assert.Contains("audio: play " + wheel.Names[first], heard);
        Assert.Equal(wheel.Names[first], Text("Game_canvas/Page/Names/Name " + first));
        Assert.Equal(wheel.Colours[first], ColourOf("Game_canvas/Page/Names/Name " + first));
        Assert.Equal(1, wheel.Texts.Count(t => t.text != ""));
        // Five more spins fill all six slots, matching Names in slot order.
        for (int i = 1; i < 6; i++)
        {
            commands.Run(Spin, "wait 2.5");
        }
        Assert.Equal(wheel.Names, wheel.Texts.Select(t => t.text));
        // A seventh spin dissolves the button and removes its label.
        commands.Run(Spin, "wait 1.5");
        Assert.Null(Commands.Find("Game_canvas/Page/Controls/SpinButton/Text"));
        Assert.Equal(1f, Get<UIDissolve>("Game_canvas/Page/Controls/SpinButton").effectFactor);
    }

    // ---- listen and pick ----

    [Fact]
    public void ListenAndPickFlashesTheRightTileGreenAndAnotherRed()
    {
        Commands commands = Open(PhonicsAndWheels.ListenAndPick, 44);
        PlayRandomAudioClips game = Object.FindObjectOfType<PlayRandomAudioClips>();
        // A tile clicked before the speaker has been pressed plays nothing.
        Assert.DoesNotContain("audio: play", Printed(commands, "click Game_canvas/Page/0/Boundary"));
        string said = Printed(commands, "click Game_canvas/Page/Speaker");
        int right = game.numberOrder[0];
        // The wrong tile is the next of the three tiles after the right one, wrapping around: a
        // right tile of 2 gives 0.
        int wrong = (right + 1) % 3;
        Assert.Contains("audio: play " + game.audioClips[right].name, said);
        Assert.Contains("audio: play Wrong", Printed(commands, "click Game_canvas/Page/" + wrong + "/Boundary"));
        Color red = ColourOf("Game_canvas/Page/" + wrong + "/Picture");
        // Red means a full red channel with green below 0.6, and green is the reverse; the
        // colour's string is the failure message.
        Assert.True(red.r == 1f && red.g < 0.6f, red.ToString());
        Assert.Contains("audio: play Correct", Printed(commands, "click Game_canvas/Page/" + right + "/Boundary"));
        Color green = ColourOf("Game_canvas/Page/" + right + "/Picture");
        Assert.True(green.g == 1f && green.r < 0.6f, green.ToString());
        // Once the right tile has been picked, further tile clicks play no sound.
        Assert.DoesNotContain("audio: play", Printed(commands, "click Game_canvas/Page/" + wrong + "/Boundary"));
    }

    // The list wraps to a new order; the speaker dances to the new order's first clip as to any other.
    [Fact]
    public void AfterTheListWrapsTheSpeakerDancesToTheNewClip()
    {
        Commands commands = Open(PhonicsAndWheels.ListenAndPick, 5);
        PlayRandomAudioClips game = Object.FindObjectOfType<PlayRandomAudioClips>();
        Image speaker = Get<Image>("Game_canvas/Page/Speaker");
        // Three presses, 1.3 s apart, play the three clips of the shuffled order, and the speaker
        // is loud during each.
        for (int i = 0; i < 3; i++)
        {
            commands.Run("click Game_canvas/Page/Speaker", "wait 0.3");
            Assert.Equal("Speaker loud", speaker.sprite.name);
            commands.Run("wait 1");
        }
        // The last clip of the first order is kept to show that the fourth press plays a different
        // clip.
        AudioClip last = game.audioClips[game.numberOrder[2]];
        commands.Run("click Game_canvas/Page/Speaker", "wait 0.3");
        // The fourth press wraps the counter back to 0 and a new order begins.
        Assert.Equal(0, game.counter);
        Assert.NotEqual(last, game.audioSource.clip);
        Assert.True(game.audioSource.isPlaying);
        Assert.Equal("Speaker loud", speaker.sprite.name);
    }

    // ---- phonics selection ----

    static Commands OpenPhonics()
    {
        Commands commands = StartUp();
        Random.InitState(45);
        commands.Run("click Level2/Town/Carousel", "wait 3");
        return commands;
    }

    [Fact]
    public void PhonicsSelectionStartsTheGameWithTheChosenWords()
    {
        Commands commands = OpenPhonics();
        // With nothing chosen the go button takes no raycasts, so the click is refused.
        Assert.Contains("raycastTarget off", commands.Run("click " + Selection + "Go/GoButton"));
        // Choosing category 2 fills the box with its two words, each followed by a space, and
        // turns the go button green.
        commands.Run("click \"" + Selection + "Panels/By difficulty/Category 2\"", "wait 0.5");
        Assert.Equal("fish frog ", Text(Selection + "SelectedWords/Text"));
        Assert.Equal(Color.green, ColourOf(Selection + "Go/GoButton"));
        commands.Run("click " + Selection + "Tabs/Words", "wait 1");
        // Word buttons are red when their word is chosen and yellow otherwise, listed in order.
        Assert.Equal(new[] { "Yellow button", "Yellow button", "Red button", "Red button", "Yellow button", "Yellow button" },
            Commands.Find(Words).GetComponentsInChildren<PhonicsWordButton>().Select(b => b.GetComponent<Image>().sprite.name));
        commands.Run("click \"" + Words + "fish\"", "click \"" + Words + "sun\"");
        // Clicking fish unchooses it and clicking sun adds it, at first made invisible by a
        // TextMeshPro alpha tag; a second later the tag is gone.
        Assert.Equal("frog <alpha=#00>sun ", Text(Selection + "SelectedWords/Text"));
        commands.Run("wait 1");
        Assert.Equal("frog sun ", Text(Selection + "SelectedWords/Text"));
        // No cloned text is left in the panels once that animation ends.
        Assert.Null(Commands.Find("Game_canvas/Page/Selection/Panels/Text(Clone)"));
        commands.Run("click " + Selection + "Go/GoButton", "wait 1.5");
        // The game's catalogue lists the chosen words in order, and the board opens on the first
        // word's picture.
        Assert.Equal(new[] { "frog", "sun" }, Commands.Find(Game + "Catalogue/Viewport/Words").GetComponentsInChildren<TMP_Text>().Select(t => t.text));
        Assert.Equal("frog", SpriteOf(Game + "Board/Screen/Picture"));
    }

    // Tabs mark the categories whose words are all chosen, whichever way they were chosen; unchoosing all empties
    // the box and greys the go button again.
    [Fact]
    public void CategoriesTurnRedOnlyWhenAllTheirWordsAreChosen()
    {
        Commands commands = OpenPhonics();
        // dog and frog are chosen one by one on the Words tab, not through a category.
        commands.Run("click " + Selection + "Tabs/Words", "wait 0.5", "click \"" + Words + "dog\"", "click \"" + Words + "frog\"", "wait 1");
        commands.Run("click \"" + Selection + "Tabs/By vowel\"", "wait 0.5");
        Sprite[] vowels = Commands.Find(Selection + "Panels/By vowel").GetComponentsInChildren<PhonicsCategoriesButton>().Select(b => b.GetComponent<Image>().sprite).ToArray();
        // Only the second vowel category turns red: all of its words are chosen.
        Assert.Equal(new[] { "Green button", "Red button", "Green button", "Green button" }, vowels.Select(s => s.name));
        // Clicking the red category unchooses all its words, which empties the box and greys the
        // go button.
        commands.Run("click \"" + Selection + "Panels/By vowel/Category 2\"", "wait 0.5");
        Assert.Equal("", Text(Selection + "SelectedWords/Text"));
        Assert.Equal(Color.grey, ColourOf(Selection + "Go/GoButton"));
        Assert.False(Get<Image>(Selection + "Go/GoButton").raycastTarget);
    }

    // ---- phonics game ----

    [Fact]
    public void PhonicsGameRevealsLettersWithTheirSoundsWordByWord()
    {
        Commands commands = OpenPhonics();
        // Category 4 by vowel holds sun and bus; 1.3 s after Go the board is not yet ready.
        commands.Run("click \"" + Selection + "Tabs/By vowel\"", "wait 0.5", "click \"" + Selection + "Panels/By vowel/Category 4\"", "wait 0.5", "click " + Selection + "Go/GoButton", "wait 1.3");
        Assert.Equal("sun bus ", Text(Selection + "SelectedWords/Text"));
        // A Next click before the board is ready plays no sound; after another second it does.
        Assert.DoesNotContain("audio: play", Printed(commands, Next));
        commands.Run("wait 1");
        // Each Next reveals the next letter and plays its sound, named by the word and then the
        // letter.
        Assert.Contains("audio: play Button pressed", Printed(commands, Next));
        Assert.Equal("s", Text(Game + "Board/WordFrames/Frame 0/Letter"));
        Assert.Contains("audio: play sun s", Printed(commands, Next));
        Assert.Equal("", Text(Game + "Board/WordFrames/Frame 1/Letter"));
        // A revealed frame replays its letter, and the screen plays the whole word.
        Assert.Contains("audio: play sun s", Printed(commands, "click \"" + Game + "Board/WordFrames/Frame 0\""));
        Assert.Contains("audio: play sun", Printed(commands, "click " + Game + "Board/Screen"));

        // After OneClick, two Next clicks reveal u and then n, finishing sun.
        commands.Run("click " + Game + "OneClick");
        string heard = Printed(commands, Next, Next);
        Assert.Contains("audio: play sun u", heard);
        Assert.Contains("audio: play sun n", heard);
        Assert.Equal("n", Text(Game + "Board/WordFrames/Frame 2/Letter"));
        // The right arrow key moves on to bus, and the finished word turns yellow in the
        // catalogue.
        commands.Run("press right", "release right", "wait 2");
        Assert.Equal("bus", SpriteOf(Game + "Board/Screen/Picture"));
        Assert.Equal(Color.yellow, ColourOf(Game + "Catalogue/Viewport/Words/Word(Clone)"));
        // After four more Next clicks on the last word, the Next button is destroyed.
        commands.Run(Next, Next, Next, Next);
        Assert.Null(Commands.Find(Game + "Next"));

        // Picking a word in the catalogue goes back to sun and brings the Next button back.
        commands.Run("click " + Game + "Catalogue/CatalogueButton", "wait 0.6", "click " + Game + "Catalogue/Viewport/Words/Word", "wait 0.2");
        Assert.Equal("sun", SpriteOf(Game + "Board/Screen/Picture"));
        Assert.NotNull(Commands.Find(Game + "Next"));
    }
}
