/*
 * Exercises four kinds of choice task page by replaying scripted clicks and waits through a
 * Commands object. After each step it asserts on the sprite names shown by options, ticks and
 * check buttons, on the clip last given to the GameMaster's audio source, and on the count of
 * celebrations. Every test opens its page afresh through StartAt. Across the tests a second Check
 * or Show All undoes the first, and the file checks what each undo restores. Short waits sit
 * between a click and the assertions that read its result.
 */
using UnityEngine;
using Xunit;

// Multiple choice, true or false, tick the true sentence, tick several true sentences: task pages
// opened through GameMaster.LoadSceneByPath and driven by their buttons and the toolbar's Check and Show All.
public class ChoicePagesTests
{
    const string E = "Game_canvas/Page/ZoomArea/Content/ScrollView/Entries/";
    /// <summary>
    /// Q ends in a space so a number and a child name complete it: Q + "2/moo" is option moo under
    /// Question 2.
    /// </summary>
    const string Q = E + "Questions/Question ";

    // The clip that the last check played through the GameMaster's audio source.
    static string Played()
    {
        // Reads the name of the clip currently assigned to the source, so it reflects the latest
        // check only if that check assigned a clip.
        return Master().audioSource.clip.name;
    }

    // ---- multiple choice ----

    [Fact]
    public void MultipleChoiceChecksEachAnswerCelebratesOnceAndShowsAll()
    {
        Commands commands = StartAt(ChoicePages.MultipleChoicePath);
        // Run returns what the commands printed, so a refused click can be found by searching that
        // text.
        Assert.Contains("refused", commands.Run(Check));
        // Question 1 is answered right and Question 2 wrong, so the asserts show each question is
        // marked on its own and only the wrong one gains ShowCorrect.
        commands.Run("click " + Q + "1/miaow", "click " + Q + "2/moo", "wait 0.5", Check, "wait 0.5");
        Assert.Equal("Option correct", SpriteOf(Q + "1/miaow"));
        Assert.Equal("Option wrong", SpriteOf(Q + "2/moo"));
        Assert.Equal("Check wrong", SpriteOf(Q + "2/Check"));
        Assert.NotNull(Commands.Find(Q + "2/ShowCorrect"));
        Assert.Equal("Wrong", Played());
        // While the page is checked, a question's options refuse clicks.
        Assert.Contains("refused", commands.Run("click " + Q + "2/woof"));

        // The second Check removes the marks and frees the options. Picking woof on Question 2
        // replaces moo, whose sprite drops back to default, and ShowCorrect disappears.
        commands.Run(Check, "wait 0.5", "click " + Q + "2/woof", "click " + Q + "3/moo", "wait 0.5");
        Assert.Equal("Option default", SpriteOf(Q + "2/moo"));
        Assert.Null(Commands.Find(Q + "2/ShowCorrect"));
        commands.Run(Check, "wait 0.5");
        Assert.Equal("Correct", Played());
        // The count is read after the all-correct check and again after Check is toggled off and
        // on. It stays at 1, so the page celebrates only once.
        Assert.Equal(1, Celebrations(ChoicePages.MultipleChoicePath));
        commands.Run(Check, "wait 0.5", Check, "wait 0.5");
        Assert.Equal(1, Celebrations(ChoicePages.MultipleChoicePath));

        // With the page unchecked, moo replaces the right answer miaow on Question 1. Show All
        // then displays the picture and the right answers rather than the learner's choices.
        commands.Run(Check, "wait 0.5", "click " + Q + "1/moo", "wait 0.5", ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(E + "Picture"));
        Assert.Equal("Option correct", SpriteOf(Q + "1/miaow"));
        Assert.Equal("Option default", SpriteOf(Q + "1/moo"));
        // The second Show All restores the learner's moo, and the small check returns to available
        // rather than to a result.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Option selected", SpriteOf(Q + "1/moo"));
        Assert.Equal("Option default", SpriteOf(Q + "1/miaow"));
        Assert.Equal("Check available", SpriteOf(Q + "1/Check"));
    }

    [Fact]
    public void TakingBackTheOnlyChoiceDisablesTheChecks()
    {
        // Clicking the chosen option again deselects it. With nothing chosen, the question's small
        // check is disabled and the toolbar Check turns grey.
        Commands commands = StartAt(ChoicePages.MultipleChoicePath);
        commands.Run("click " + Q + "1/moo", "wait 0.5");
        Assert.Equal("Check up", SpriteOf(Toolbar + "CheckSocket/Check"));
        commands.Run("click " + Q + "1/moo", "wait 0.5");
        Assert.Equal("Check disabled", SpriteOf(Q + "1/Check"));
        Assert.Equal("Check grey", SpriteOf(Toolbar + "CheckSocket/Check"));
    }

    // ---- true or false ----

    [Fact]
    public void TrueOrFalseSmallCheckShowsTheResultOfTheCheck()
    {
        Commands commands = StartAt(ChoicePages.TrueOrFalsePath);
        string s = E + "Statement ";
        // Only Statement 1 carries the check clicked here, yet statements 2 and 3 are marked too,
        // so that button checks the whole list.
        commands.Run("click " + s + "1/True", "click " + s + "2/True", "click " + s + "3/True", "click " + s + "1/Check");
        Assert.Equal("Option wrong", SpriteOf(s + "2/True"));
        Assert.Equal("Option correct", SpriteOf(s + "3/True"));
        Assert.Equal("Check wrong", SpriteOf(s + "1/Check"));
        Assert.Equal("Wrong", Played());
        Assert.Contains("refused", commands.Run("click " + s + "2/False"));

        // Clicking the check again clears the marks, False replaces True on statement 2, and a
        // recheck plays Correct.
        commands.Run("click " + s + "1/Check", "click " + s + "2/False", "click " + s + "1/Check");
        Assert.Equal("Option default", SpriteOf(s + "2/True"));
        Assert.Equal("Option correct", SpriteOf(s + "2/False"));
        Assert.Equal("Check correct", SpriteOf(s + "1/Check"));
        Assert.Equal("Correct", Played());

        // Show All over a checked list disables the check. Undoing it restores the learner's False
        // and leaves the check available instead of correct.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Check disabled", SpriteOf(s + "1/Check"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Option selected", SpriteOf(s + "2/False"));
        Assert.Equal("Check available", SpriteOf(s + "1/Check"));
    }

    [Fact]
    public void TrueOrFalseKeepsOneChoicePerStatementAndDropsTheCheckWithNone()
    {
        Commands commands = StartAt(ChoicePages.TrueOrFalsePath);
        string s = E + "Statement 1/";
        // A statement keeps one choice: False after True moves the selection. Clicking the
        // selected False again clears it, and with no statement answered both checks go inactive.
        commands.Run("click " + s + "True", "click " + s + "False", "wait 0.5");
        Assert.Equal("Option default", SpriteOf(s + "True"));
        Assert.Equal("Option selected", SpriteOf(s + "False"));
        Assert.Equal("Check up", SpriteOf(Toolbar + "CheckSocket/Check"));
        commands.Run("click " + s + "False", "wait 0.5");
        Assert.Equal("Check disabled", SpriteOf(s + "Check"));
        Assert.Equal("Check grey", SpriteOf(Toolbar + "CheckSocket/Check"));
    }

    // ---- tick the true sentence ----

    [Fact]
    public void TickTheTrueSentenceChecksRefusesTicksWhileCheckedAndRevealsThePicture()
    {
        Commands commands = StartAt(ChoicePages.TickOnePath);
        string s = E + "Sentence ";
        // A wrong tick followed by the toolbar Check marks both the tick and the page's SmallCheck
        // wrong.
        commands.Run("click " + s + "1/Tick", Check, "wait 0.5");
        Assert.Equal("Tick wrong", SpriteOf(s + "1/Tick"));
        Assert.Equal("Check wrong", SpriteOf(E + "SmallCheck"));
        Assert.Equal("Wrong", Played());
        // The toolbar Check's position is stored so the next refused tick can be shown to move it.
        // Only a change is asserted, not a direction.
        Vector3 before = Commands.Find(Toolbar + "CheckSocket/Check").transform.localPosition;
        commands.Run("click " + s + "2/Tick");
        Assert.NotEqual(before, Commands.Find(Toolbar + "CheckSocket/Check").transform.localPosition);
        Assert.Equal("Tick default", SpriteOf(s + "2/Tick"));

        // The wait lets that movement end before Check unchecks. Ticking sentence 2 twice then
        // leaves it unticked, and with no tick the SmallCheck is disabled.
        commands.Run("wait 1", Check, "wait 0.5", "click " + s + "2/Tick", "click " + s + "2/Tick");
        Assert.Equal("Tick default", SpriteOf(s + "2/Tick"));
        Assert.Equal("Check disabled", SpriteOf(E + "SmallCheck"));
        // The page's SmallCheck gives the same marks and sound as the toolbar Check.
        commands.Run("click " + s + "2/Tick", "click " + E + "SmallCheck", "wait 0.5");
        Assert.Equal("Tick correct", SpriteOf(s + "2/Tick"));
        Assert.Equal("Check correct", SpriteOf(E + "SmallCheck"));
        Assert.Equal("Correct", Played());
        // A correctly ticked sentence gains a Show picture button that fills the pop-up's image.
        commands.Run("click " + s + "2/Show picture", "wait 0.5");
        Assert.Equal("Hot sun", SpriteOf("Game_canvas/Page/ZoomArea/Content/PopUp/Image"));
        // Example tick still selects on click while the page is checked.
        commands.Run("click " + E + "Example tick");
        Assert.Equal("Tick selected", SpriteOf(E + "Example tick"));

        // Unchecking removes Show picture. Show All brings it back, clears sentence 1's tick and
        // refuses new ticks.
        commands.Run("click " + E + "SmallCheck", "wait 0.5");
        Assert.Null(Commands.Find(s + "2/Show picture"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.NotNull(Commands.Find(s + "2/Show picture"));
        Assert.Equal("Tick default", SpriteOf(s + "1/Tick"));
        commands.Run("click " + s + "1/Tick");
        Assert.Equal("Tick default", SpriteOf(s + "1/Tick"));
        // After the wait, the second Show All removes Show picture again and restores the
        // learner's tick on sentence 2.
        commands.Run("wait 1", ShowAll, "wait 0.5");
        Assert.Null(Commands.Find(s + "2/Show picture"));
        Assert.Equal("Tick selected", SpriteOf(s + "2/Tick"));
    }

    // ---- tick several true sentences ----

    [Fact]
    public void TickSeveralSentencesChecksEachSetAndShowsTheCorrectOnes()
    {
        Commands commands = StartAt(ChoicePages.TickSeveralPath);
        string s = E + "Set ";
        // A set's check refuses clicks until one of its sentences is ticked.
        Assert.Contains("refused", commands.Run("click " + s + "1/Check"));
        commands.Run("click " + s + "1/Sentence 1", "click " + s + "1/Sentence 3", "click " + s + "1/Check");
        Assert.Equal("Check correct", SpriteOf(s + "1/Check"));
        Assert.Equal("Correct", Played());
        // The same two ticks that pass set 1 fail set 2, where sentence 3 is marked wrong.
        // ShowCorrect then ticks sentence 2 and clears sentence 3.
        commands.Run("click " + s + "2/Sentence 1", "click " + s + "2/Sentence 3", "click " + s + "2/Check");
        Assert.Equal("Tick wrong", SpriteOf(s + "2/Sentence 3"));
        Assert.Equal("Check wrong", SpriteOf(s + "2/Check"));
        Assert.Equal("Wrong", Played());
        commands.Run("click " + s + "2/ShowCorrect");
        Assert.Equal("Tick correct", SpriteOf(s + "2/Sentence 2"));
        Assert.Equal("Tick default", SpriteOf(s + "2/Sentence 3"));

        commands.Run("click " + s + "3/Sentence 2", Check, "wait 0.5");
        Assert.Equal("Check wrong", SpriteOf(s + "3/Check"));
        Assert.NotNull(Commands.Find(s + "3/ShowCorrect"));
        // Show All ticks set 3's right sentences and disables its check. The second Show All
        // restores set 3 and returns set 2's sentence 3 to its wrong mark, not to the ShowCorrect
        // view.
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Tick correct", SpriteOf(s + "3/Sentence 1"));
        Assert.Equal("Check disabled", SpriteOf(s + "3/Check"));
        commands.Run(ShowAll, "wait 0.5");
        Assert.Equal("Tick default", SpriteOf(s + "3/Sentence 1"));
        Assert.Equal("Tick wrong", SpriteOf(s + "2/Sentence 3"));
    }

    [Fact]
    public void UntickingTheLastSentenceOfASetDisablesItsCheck()
    {
        // Ticking one sentence makes its set's check available. Unticking it disables that check,
        // and with nothing ticked anywhere the toolbar Check greys.
        Commands commands = StartAt(ChoicePages.TickSeveralPath);
        string s = E + "Set 1/";
        commands.Run("click " + s + "Sentence 2", "wait 0.5");
        Assert.Equal("Check available", SpriteOf(s + "Check"));
        commands.Run("click " + s + "Sentence 2", "wait 0.5");
        Assert.Equal("Check disabled", SpriteOf(s + "Check"));
        Assert.Equal("Check grey", SpriteOf(Toolbar + "CheckSocket/Check"));
    }
}
