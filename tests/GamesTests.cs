/*
 * Plays the team, board, voice and face games through text commands and checks labels, team
 * scores, pawn positions and printed audio lines. Each test opens a scene in game mode and seeds
 * Unity's Random before the Start click, so every turn the test relies on comes out the same on
 * each run. Team scores are read as the child count under each team's label. WaitFor polls a
 * condition in 0.1 s steps and fails after its time limit. PlayBoard, Shown and Clickable drive
 * the board games by answering whichever control is active next: the question panel or the die or
 * coin.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The team, board, voice and face games, each opened as the games menu opens it (game mode, then
// GameMaster.LoadSceneByPath); a fixed Random seed where dice, coins or choices decide the outcome.
public class GamesTests
{
    /// <summary>
    /// Path prefix under which the board games keep their die, coin, cards, tiles, pawns and
    /// question panel.
    /// </summary>
    const string Board = "Game_canvas/Board/";

    // The Player up, game mode on (what the games menu's EnableGameMode sets), the game loaded.
    static Commands Open(string scene)
    {
        Commands commands = StartUp();
        // Set before the load command, as the menu sets it before it loads a game.
        BookNavigation.isGameMode = true;
        commands.Run("load \"" + scene + "\"", "wait 3");
        return commands;
    }

    /// <summary>
    /// Seeds Random just before the start so the draws made after Start repeat on every run. Then
    /// it picks the team count and optionally switches on the turn timer.
    /// </summary>
    static void StartTeams(Commands commands, int seed, int teams = 1, bool timer = false)
    {
        UnityEngine.Random.InitState(seed);
        commands.Run("click Game_canvas/SelectPlayers/TeamNumbers/" + teams);
        if (timer)
        {
            commands.Run("click Game_canvas/SelectPlayers/Timer");
        }
        commands.Run("click Game_canvas/SelectPlayers/Start");
    }

    /// <summary>
    /// The condition is checked before each 0.1 s wait, so a condition that is already true costs
    /// no time. The default of 30 s allows up to 300 steps before "timed out" fails the test.
    /// </summary>
    static void WaitFor(Commands commands, Func<bool> condition, float seconds = 30f)
    {
        for (float t = 0f; !condition(); t += 0.1f)
        {
            Assert.True(t < seconds, "timed out");
            commands.Run("wait 0.1");
        }
    }

    /// <summary>
    /// Builds the full hierarchy path recursively; a child B of root A gives "A/B".
    /// </summary>
    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// Resolves an object by name to a quoted click command; the quotes keep names with spaces
    /// intact.
    /// </summary>
    static string Click(string name)
    {
        return "click \"" + PathOf(GameObject.Find(name).transform) + "\"";
    }

    /// <summary>
    /// A panel counts as shown when it exists and its CanvasGroup blocks raycasts.
    /// </summary>
    static bool Shown(string path)
    {
        GameObject go = Commands.Find(path);
        return go != null && go.GetComponent<CanvasGroup>().blocksRaycasts;
    }

    /// <summary>
    /// A control counts as clickable when it exists and its Image is a raycast target.
    /// </summary>
    static bool Clickable(string path)
    {
        GameObject go = Commands.Find(path);
        return go != null && go.GetComponent<Image>().raycastTarget;
    }

    // ---- Find it ----

    [Fact]
    public void FindItTeamsTakeTurnsAndTheRobotNamesTheWinner()
    {
        Commands commands = StartUp();
        // Reaches Find It through the games menu: the tent entrance, a 7 s transition, then the
        // game's button, which sets the header title and game header.
        commands.Run("load \"" + MenuScenes.Games + "\"", "wait 3", "click Game_canvas/Page/Outside/TentEntrance", "wait 7");
        commands.Run("click \"Game_canvas/Page/Inside/Menu/Find It/Button\"", "wait 3");
        Assert.Equal("Find it", Text("Header_canvas/Title"));
        Assert.NotNull(Commands.Find("Header_canvas/HeaderMode/GameHeader"));
        StartTeams(commands, 35, 2);
        commands.Run("wait 4");
        Assert.Equal("Team Lion", Text("TeamLabels/Team 1"));
        Assert.Equal("Team Owl", Text("TeamLabels/Team 2"));
        // Seventeen turns in all. Turn 1 clicks a different findable object and gets "Um, no.";
        // every other turn clicks the named object and gets "Correct!". With seed 35 the 16
        // correct answers split 9 to 7.
        for (int turn = 0; turn < 17; turn++)
        {
            string word = Text("ObjectLabel");
            // The wrong choice is the first findable object whose name differs from the word asked
            // for.
            string other = UnityEngine.Object.FindObjectsOfType<FindableObject>().First(o => o.name != word).name;
            commands.Run(Click(turn == 1 ? other : word));
            Assert.Equal(turn == 1 ? "Um, no." : "Correct!", Text("ObjectLabel"));
            commands.Run("wait 4");
        }
        Assert.Equal(9, Commands.Find("TeamLabels/Team 1").transform.childCount);
        Assert.Equal(7, Commands.Find("TeamLabels/Team 2").transform.childCount);
        Assert.Equal("Team Lion wins!", Text("Game_canvas/Celebration/Robot/Bubble/Text"));
        // Only the winner's slot shows an image, the Lion sprite; Winner 2 stays disabled.
        Image winner = Commands.Find("Game_canvas/Celebration/Winner 1").GetComponent<Image>();
        Assert.True(winner.enabled);
        Assert.Equal("Lion", winner.sprite.name);
        Assert.False(Commands.Find("Game_canvas/Celebration/Winner 2").GetComponent<Image>().enabled);
    }

    [Fact]
    public void FindItTimesOutToTheNextTeam()
    {
        Commands commands = Open(GameScenes.FindIt);
        StartTeams(commands, 7, 2, true);
        commands.Run("wait 4");
        string word = Text("ObjectLabel");
        // With the timer on, the label changes to "Time is up" within 14 s. A click on the
        // asked-for object afterwards changes nothing, and 2 s later the Owl team is up with no
        // point scored by either team.
        WaitFor(commands, () => Text("ObjectLabel") == "Time is up", 14f);
        commands.Run(Click(word));
        Assert.Equal("Time is up", Text("ObjectLabel"));
        commands.Run("wait 2");
        Assert.Equal("Owl", Commands.Find("Game_canvas/AvatarCircle/Avatar").GetComponent<Image>().sprite.name);
        Assert.Equal(0, Commands.Find("TeamLabels/Team 1").transform.childCount + Commands.Find("TeamLabels/Team 2").transform.childCount);
    }

    // ---- Spot it ----

    [Fact]
    public void SpotItEndsWhenEveryTargetIsSpotted()
    {
        Commands commands = Open(GameScenes.SpotIt);
        StartTeams(commands, 36, 2);
        commands.Run("wait 6");
        // Five turns, turn 1 wrong: the four right answers split 3 to 1 and leave no spottable
        // object, which ends the game.
        for (int turn = 0; turn < 5; turn++)
        {
            string word = Text("ObjectLabel");
            commands.Run(Click(turn == 1 ? UnityEngine.Object.FindObjectsOfType<SpottableObject>().First(o => o.name != word).name : word), "wait 4");
        }
        Assert.Equal(3, Commands.Find("TeamLabels/Team 1").transform.childCount);
        Assert.Equal(1, Commands.Find("TeamLabels/Team 2").transform.childCount);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<SpottableObject>());
        Assert.Equal("Team Lion wins!", Text("Game_canvas/Celebration/Robot/Bubble/Text"));
    }

    // The slip: after a time-out the targets stayed clickable while the next team was announced.
    [Fact]
    public void SpotItTakesNoClickAfterATimeOut()
    {
        Commands commands = Open(GameScenes.SpotIt);
        StartTeams(commands, 36, 2, true);
        commands.Run("wait 6");
        string word = Text("ObjectLabel");
        // After the time-out the targets ignore clicks: the label stays "Time is up", Owl is up
        // with no point, and all four targets remain.
        WaitFor(commands, () => Text("ObjectLabel") == "Time is up", 14f);
        commands.Run(Click(word));
        Assert.Equal("Time is up", Text("ObjectLabel"));
        commands.Run("wait 2");
        Assert.Equal("Owl", Commands.Find("Game_canvas/AvatarCircle/Avatar").GetComponent<Image>().sprite.name);
        Assert.Equal(0, Commands.Find("TeamLabels/Team 2").transform.childCount);
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<SpottableObject>().Length);
    }

    // ---- Griniaris race ----

    // Rolls the die for each turn and answers each question with `answer`, until the celebration or `turns` rolls.
    static void PlayBoard(Commands commands, string roll, string answer, Func<bool> over, int turns = 60)
    {
        for (int i = 0; i < turns && !over(); i++)
        {
            WaitFor(commands, () => Clickable(roll) || Shown(Board + "Question") || over());
            if (Shown(Board + "Question"))
            {
                commands.Run("click " + Board + "Question/" + answer);
            }
            else if (!over())
            {
                commands.Run("click " + roll);
            }
        }
    }

    /// <summary>
    /// The CoverUp panel exists only during the end celebration.
    /// </summary>
    static bool Celebrating()
    {
        return Commands.Find(Board + "CoverUp") != null;
    }

    [Fact]
    public void GriniarisTeamGoesRoundTheBoardBackToItsStartTile()
    {
        Commands commands = Open(GameScenes.Griniaris);
        GriniarisManager manager = UnityEngine.Object.FindObjectOfType<GriniarisManager>();
        StartTeams(commands, 37);
        // Starts at 3, the tile the single team starts from; each roll first records the position
        // it is made from.
        int lastPosition = 3;
        string lastFace = null;
        for (int i = 0; i < 40 && !Celebrating(); i++)
        {
            WaitFor(commands, () => Clickable(Board + "Die/Icon") || Shown(Board + "Question") || Celebrating());
            if (Shown(Board + "Question"))
            {
                // The question asked is the text stored for the tile the pawn stands on.
                Assert.Equal(manager.questionText[manager.pawnPosition[0]], Text(Board + "Question/Text"));
                commands.Run("click " + Board + "Question/Right");
            }
            else if (!Celebrating())
            {
                lastPosition = manager.pawnPosition[0];
                commands.Run("click " + Board + "Die/Icon", "wait 1.2");
                // The die face is read 1.2 s after the click, once the roll has shown.
                lastFace = Commands.Find(Board + "Die/Icon").GetComponent<Image>().sprite.name;
            }
        }
        Assert.True(Celebrating());
        Assert.Equal(3, manager.pawnPosition[0]);
        // the last roll was the auto-placing one: the die shows the move (the slip showed one pip more)
        Assert.True(lastPosition < 3);
        // For example, a last roll made from tile 1 must show "Die 2".
        Assert.Equal("Die " + (3 - lastPosition), lastFace);
        commands.Run("wait 2");
        Assert.Equal("Team Lion Wins !", Text(Board + "CoverUp/Name"));
    }

    [Fact]
    public void GriniarisWrongAnswerLosesTheNextTurn()
    {
        Commands commands = Open(GameScenes.Griniaris);
        StartTeams(commands, 37, 2);
        WaitFor(commands, () => Clickable(Board + "Die/Icon"));
        // The second click comes straight after the first and is refused, because the die turns
        // off its raycast target once clicked.
        commands.Run("click " + Board + "Die/Icon", "click " + Board + "Die/Icon");
        Assert.Contains("refused: " + Board + "Die/Icon (raycastTarget off)", Harness.Output.ToString());
        WaitFor(commands, () => Shown(Board + "Question"));
        commands.Run("click " + Board + "Question/Wrong", "wait 0.5");
        // A wrong answer shows the warning, and after 4 s team 1's card carries the Asleep marker.
        Assert.Equal("You miss your next turn.", Text(Board + "HoneyText"));
        commands.Run("wait 4");
        Assert.NotNull(Commands.Find(Board + "Cards/Card 1/Asleep"));
        WaitFor(commands, () => Clickable(Board + "Die/Icon"));
        commands.Run("click " + Board + "Die/Icon");
        WaitFor(commands, () => Shown(Board + "Question"));
        // After team 2's turn, team 1 is skipped: the message changes and the Asleep marker is
        // removed.
        commands.Run("click " + Board + "Question/Right", "wait 1");
        Assert.Equal("You miss this turn.", Text(Board + "HoneyText"));
        Assert.Null(Commands.Find(Board + "Cards/Card 1/Asleep"));
        WaitFor(commands, () => Clickable(Board + "Die/Icon"));
        commands.Run("wait 0.5");
        // Exact vector equality on card 2's local scale: (0.8, 0.8, 0) is expected at this point.
        Assert.True(new Vector3(0.8f, 0.8f, 0f) == Commands.Find(Board + "Cards/Card 2").transform.localScale);
    }

    // ---- Snakes and ladders ----

    [Fact]
    public void SnakesAndLaddersWinsOnTile24()
    {
        Commands commands = Open(GameScenes.SnakesAndLadders);
        SnakesAndLaddersManager manager = UnityEngine.Object.FindObjectOfType<SnakesAndLaddersManager>();
        StartTeams(commands, 38);
        // With seed 38 and every question answered OK, the game ends with the pawn exactly on tile
        // 24.
        PlayBoard(commands, Board + "Die/Icon", "OK", Celebrating);
        Assert.True(Celebrating());
        Assert.Equal(24, manager.pawnPosition[0]);
        commands.Run("wait 2");
        Assert.Equal("Team Lion Wins !", Text(Board + "CoverUp/Name"));
    }

    [Fact]
    public void SnakesAndWaterSlidesMoveThePawnAndOvershootingStays()
    {
        Commands commands = Open(GameScenes.SnakesAndLadders);
        SnakesAndLaddersManager manager = UnityEngine.Object.FindObjectOfType<SnakesAndLaddersManager>();
        StartTeams(commands, 38);
        WaitFor(commands, () => Clickable(Board + "Die/Icon"));
        // Calls the manager's result handler directly, which sets each move without rolling the
        // die.
        string report = "call Game_canvas/Board SnakesAndLaddersManager ReceiveDiceOrCoinResult ";
        // A move of 5 ends on tile 3 through a snake: the hiss plays and the question shows
        // picture "Snakes question 3".
        commands.Run(report + "5", "wait 7");
        Assert.Equal(3, manager.pawnPosition[0]);
        Assert.Contains("audio: play Snake hiss", Harness.Output.ToString());
        Assert.Equal("Snakes question 3", Commands.Find(Board + "Question/Picture").GetComponent<Image>().sprite.name);
        // From 3, a move of 4 reaches tile 7, where Water 7 takes the pawn to 12, and the pawn is
        // placed on tile 12's position.
        commands.Run("click " + Board + "Question/OK", report + "4", "wait 7");
        Assert.Equal(12, manager.pawnPosition[0]);
        Assert.NotNull(Commands.Find(Board + "Water 7"));
        Assert.True(Commands.Find(Board + "Tiles/Tile 12").transform.position == Commands.Find(Board + "Pawns/Pawn 1").transform.position);
        // After moves of 6 and then 4, the pawn is on 21. The last move raises no question and
        // leaves the die clickable again, so the pawn stays put rather than passing the end.
        commands.Run("click " + Board + "Question/OK", report + "6", "wait 8", "click " + Board + "Question/OK", report + "4", "wait 3");
        Assert.Equal(21, manager.pawnPosition[0]);
        Assert.False(Shown(Board + "Question"));
        Assert.True(Clickable(Board + "Die/Icon"));
    }

    // ---- Coin board game ----

    [Fact]
    public void CoinBoardGameReachesDot29()
    {
        Commands commands = Open(GameScenes.CoinBoard);
        SimpleBoardGameUI1 manager = UnityEngine.Object.FindObjectOfType<SimpleBoardGameUI1>();
        StartTeams(commands, 39);
        // With seed 39 and every answer right, the game ends with the pawn on dot 29 or beyond.
        PlayBoard(commands, Board + "Coin", "Right", Celebrating);
        Assert.True(Celebrating());
        Assert.True(manager.pawnsDotPosition[0] >= 29);
        commands.Run("wait 2");
        Assert.Equal("Team Lion Wins !", Text(Board + "CoverUp/Name"));
    }

    [Fact]
    public void CoinMovesOneOrTwoDotsAndAWrongAnswerMissesTheNextTurn()
    {
        Commands commands = Open(GameScenes.CoinBoard);
        SimpleBoardGameUI1 manager = UnityEngine.Object.FindObjectOfType<SimpleBoardGameUI1>();
        StartTeams(commands, 39, 2);
        WaitFor(commands, () => Clickable(Board + "Coin"));
        commands.Run("click " + Board + "Coin");
        WaitFor(commands, () => Shown(Board + "Question"));
        // After the first flip, the pawn's dot is one more than the coin controller's
        // lastPosition.
        Assert.Equal(manager.GetComponentInChildren<CoinController>().lastPosition + 1, manager.pawnsDotPosition[0]);
        commands.Run("click " + Board + "Question/Wrong", "wait 0.5");
        Assert.Equal("You miss your next turn.", Text(Board + "HoneyText"));
        WaitFor(commands, () => Clickable(Board + "Coin"));
        commands.Run("click " + Board + "Coin");
        WaitFor(commands, () => Shown(Board + "Question"));
        // The same missed-turn cycle as Griniaris, driven by the coin. After it, card 2 keeps
        // scale one.
        commands.Run("click " + Board + "Question/Right", "wait 1");
        Assert.Equal("You miss this turn.", Text(Board + "HoneyText"));
        WaitFor(commands, () => Clickable(Board + "Coin"));
        Assert.True(Vector3.one == Commands.Find(Board + "Cards/Card 2").transform.localScale);
    }

    // ---- Name it ----

    [Fact]
    public void NameItSaysTheMicrophoneAndNamedThingsVanish()
    {
        StandIn.MicrophoneDevices = new System.Collections.Generic.List<string> { "USB Microphone" };
        try
        {
            Commands commands = Open(GameScenes.NameIt);
            Assert.Equal("Microphone connected", Text("Game_canvas/MicrophoneCheck/Microphone"));
            Assert.Contains("USB Microphone", Text("Game_canvas/MicrophoneCheck/Description"));
            commands.Run("click Game_canvas/MicrophoneCheck/Start", "hover NameIt/Objects/banana");
            Assert.Equal("banana", Text("Game_canvas/ObjectName"));
            // Saying banana twice removes it once and pear removes another. Four objects leave 2,
            // and apple and "Orange" (matched despite the capital) leave 0.
            commands.Run("say banana", "say banana", "say pear");
            Assert.Null(Commands.Find("NameIt/Objects/banana"));
            Assert.Equal("Objects left 2", Text("Game_canvas/ObjectsLeft"));
            commands.Run("say apple", "say Orange");
            Assert.Equal("Objects left 0", Text("Game_canvas/ObjectsLeft"));
            // The celebration follows about 2 s after the last object, not at once.
            Assert.Null(Commands.Find("Game_canvas/Celebration"));
            commands.Run("wait 2.1");
            Assert.NotNull(Commands.Find("Game_canvas/Celebration"));
        }
        finally
        {
            StandIn.MicrophoneDevices = new System.Collections.Generic.List<string>();
        }
    }

    [Fact]
    public void NameItWithoutAMicrophoneHidesTheStartAndWarnsInGame()
    {
        StandIn.MicrophoneDevices = new System.Collections.Generic.List<string>();
        Commands commands = Open(GameScenes.NameIt);
        Assert.Equal("No microphone connected", Text("Game_canvas/MicrophoneCheck/Microphone"));
        Assert.StartsWith("This game uses voice recognition technology, you will need", Text("Game_canvas/MicrophoneCheck/Description"));
        // With no device the Start button is inactive, so the click is refused.
        Assert.Contains("refused: Game_canvas/MicrophoneCheck/Start (inactive)", commands.Run("click Game_canvas/MicrophoneCheck/Start"));

        StandIn.MicrophoneDevices.Add("USB Microphone");
        // The device list is checked again within 1.1 s, so once a device is added, Start works
        // and no warning shows.
        commands.Run("wait 1.1", "click Game_canvas/MicrophoneCheck/Start");
        Assert.Null(Commands.Find("Game_canvas/NoMicrophone"));
        StandIn.MicrophoneDevices.Clear();
        // Clearing the list mid-game brings up the NoMicrophone warning within 1.1 s.
        commands.Run("wait 1.1");
        Assert.NotNull(Commands.Find("Game_canvas/NoMicrophone"));
    }

    // ---- Face match ----

    [Fact]
    public void FaceMatchLocksTheRightPartAndTheMonsterHoldsAWrongOne()
    {
        Commands commands = Open(GameScenes.FaceMatch);
        MonsterLogic monster = UnityEngine.Object.FindObjectOfType<MonsterLogic>();
        commands.Run("wait 1");
        // The parts slide in from off screen: the nose is at x −16 after 1 s and at rest at (−7,
        // −3) after 11 s.
        Assert.Equal(-16f, Commands.Find("Items/Nose").transform.position.x, 2);
        commands.Run("wait 10");
        Assert.True(new Vector3(-7f, -3f, 0f) == Commands.Find("Items/Nose").transform.position);
        Assert.Equal(FaceItems.Eyes, monster.askingItem);

        // The monster asks for eyes first, so a dropped nose plays "Yuck" and is held at (4.5,
        // −1). ThrowAway sends it back to its rest spot.
        commands.Run("drag Items/Nose Face", "wait 1");
        Assert.Contains("audio: play Yuck", Harness.Output.ToString());
        Assert.True(new Vector3(4.5f, -1f, 0f) == Commands.Find("Items/Nose").transform.position);
        commands.Run("click Game_canvas/ThrowAway", "wait 1.5");
        Assert.True(new Vector3(-7f, -3f, 0f) == Commands.Find("Items/Nose").transform.position);

        // The right part is consumed: Eyes 3 leaves Items, the eye point holds its three children,
        // and the monster moves on to the nose with bubble "Asking 1".
        commands.Run("drag \"Items/Eyes 3\" Face", "wait 1.5");
        Assert.Null(Commands.Find("Items/Eyes 3"));
        Assert.Equal(3, Commands.Find("Face/EyePoint").transform.childCount);
        Assert.Equal(FaceItems.Nose, monster.askingItem);
        Assert.Equal("Asking 1", Commands.Find("Monster/Bubble").GetComponent<SpriteRenderer>().sprite.name);

        commands.Run("drag Items/Nose Face", "wait 0.5");
        // An accepted part is re-parented under its point on the face.
        Assert.Equal(Commands.Find("Face/NosePoint").transform, Commands.Find("Face/NosePoint/Nose").transform.parent);
    }

    [Fact]
    public void FaceMatchEyesFollowTheMouseGrowSleepyAndCloseWhenPoked()
    {
        Commands commands = Open(GameScenes.FaceMatch);
        commands.Run("wait 11", "drag \"Items/Eyes 2\" Face", "wait 1");
        Transform eye = Commands.Find("Face/EyePoint").transform.GetChild(0);
        // Screen points near each edge; for each one, the pupil's offset from the eye centre must
        // point that way by more than 0.09.
        foreach ((string mouse, Vector3 way) in new[] { ("960 1060", Vector3.up), ("960 20", Vector3.down), ("20 620", Vector3.left), ("1900 620", Vector3.right) })
        {
            commands.Run("mouse " + mouse, "wait 0.2");
            Assert.True(Vector3.Dot(eye.GetChild(0).GetChild(0).position - eye.GetChild(0).position, way) > 0.09f, mouse);
        }
        // Top lid at local y 1.182 means the eye is open. Ten idle seconds lower it to 0.63, and
        // moving the mouse raises it back.
        Assert.Equal(1.182f, eye.GetChild(1).GetChild(0).localPosition.y, 3);
        commands.Run("wait 10");
        Assert.Equal(0.63f, eye.GetChild(1).GetChild(0).localPosition.y, 3);
        commands.Run("mouse 900 500", "mouse 850 450", "mouse 800 400", "mouse 750 350", "wait 0.3");
        Assert.Equal(1.182f, eye.GetChild(1).GetChild(0).localPosition.y, 3);

        // Hovering the left eye's poke area lowers the right eye's top lid to 0.642, and leaving
        // it reopens the lid to 1.182.
        commands.Run("hover Monster/Eyes/LeftEye/Poke", "wait 0.3");
        Assert.Equal(0.642f, Commands.Find("Monster/Eyes/RightEye/Lids/Top").transform.localPosition.y, 3);
        commands.Run("leave Monster/Eyes/LeftEye/Poke", "wait 0.3");
        Assert.Equal(1.182f, Commands.Find("Monster/Eyes/RightEye/Lids/Top").transform.localPosition.y, 3);
    }

    [Fact]
    public void FaceMatchPartDroppedOffTheFaceStaysOut()
    {
        Commands commands = Open(GameScenes.FaceMatch);
        // The drop point is well below the face, so the part stays in Items, the eye point gets no
        // child and no "Yuck" plays.
        commands.Run("wait 11", "drag \"Items/Eyes 2\" 960 100", "wait 1");
        Assert.NotNull(Commands.Find("Items/Eyes 2"));
        Assert.Equal(0, Commands.Find("Face/EyePoint").transform.childCount);
        Assert.DoesNotContain("audio: play Yuck", Harness.Output.ToString());
    }
}
