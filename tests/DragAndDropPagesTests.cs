/*
 * Tests the gap fill, sticker and table drag-and-drop pages in both input modes. Open starts up,
 * optionally changes the SettingsManager's DragAndDropisTapTap setting to 1 for drag tests, and
 * loads the page. Tap clicks paths one by one with a pause after each, while Drag sends a single
 * drag command. Assertions read slot text, sprite names and check states, and Show All is always
 * tapped twice to see what undoing it restores.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Gap fill, stickers, table: task pages opened through GameMaster.LoadSceneByPath, filled by tap-tap or
// by drag (SettingsManager.isTapTap), driven by the small check buttons and the toolbar's Check and Show All.
public class DragAndDropPagesTests
{
    /// <summary>
    /// These are full object paths, so Tap clicks them like any entry.
    /// </summary>
    const string Check = "UI_canvas/Navigation/Toolbar/CheckSocket/Check";
    const string ShowAll = "UI_canvas/Navigation/Toolbar/ShowAllSocket/ShowAll";
    const string C = "Game_canvas/Page/ZoomArea/Content/";
    const string E = C + "ScrollArea/ScrollView/Entries/";
    const string S1 = E + "Sentence 1/";
    const string S2 = E + "Sentence 2/";

    /// <summary>
    /// Opens a page by name. For example, Open("GapFill") loads DragAndDropPages.Folder +
    /// "GapFill.unity" and waits five seconds before the test proceeds.
    /// </summary>
    static Commands Open(string page, bool drag = false)
    {
        Commands commands = StartUp();
        if (drag)
        {
            // The setting is changed before the load, so the page opens with it already in place.
            commands.Run("call GameMaster SettingsManager ChangeInIWBSettings DragAndDropisTapTap 1");
        }
        commands.Run("load " + DragAndDropPages.Folder + page + ".unity", "wait 5");
        return commands;
    }

    /// <summary>
    /// Each click gets its own half-second wait, and the outputs are joined so a caller can search
    /// the whole run for "refused". With no paths it returns "".
    /// </summary>
    static string Tap(Commands commands, params string[] paths)
    {
        string printed = "";
        foreach (string path in paths)
        {
            printed += commands.Run("click " + path, "wait 0.5");
        }
        return printed;
    }

    static void Drag(Commands commands, string from, string to)
    {
        // A target containing a slash is an object path and is quoted because paths hold spaces.
        // Otherwise it is passed bare as screen coordinates, such as "1800 900" for a drop on
        // empty space.
        commands.Run("drag \"" + from + "\" " + (to.Contains("/") ? "\"" + to + "\"" : to), "wait 0.1");
    }

    static string TextOf(string slot)
    {
        // A slot's text lives on its first child's TMP_Text.
        return Commands.Find(slot).transform.GetChild(0).GetComponent<TMP_Text>().text;
    }

    // ---- drag and drop gap fill ----

    [Fact]
    public void GapFillByTapTapChecksShowsFinalFormAndCelebrates()
    {
        Commands commands = Open("GapFill");
        Assert.Equal("Check grey", SpriteOf(Check));
        // In tap-tap a word and then a slot places the word. The word's button turns grey and
        // refuses a second pick.
        Tap(commands, C + "Words/Word do not", S1 + "Slots/Slot1", C + "Words/Word drinks", S2 + "Slots/Slot");
        Assert.Equal("A", Text(S1 + "Letter"));
        Assert.Equal("Word grey", SpriteOf(C + "Words/Word do not"));
        Assert.Contains("refused", Tap(commands, C + "Words/Word do not"));
        Tap(commands, C + "Words/Word likes", S2 + "Slots/Slot2", Check);
        // After a correct check, slot 1 shows don't instead of the picked do not, and both of
        // sentence 2's checks pass.
        Assert.Equal("don't", TextOf(S1 + "Slots/Slot1"));
        Assert.Equal("Check correct", SpriteOf(S2 + "Check1"));
        Assert.Equal("Check correct", SpriteOf(S2 + "Check2"));
        Assert.Equal(1, Celebrations(DragAndDropPages.Folder + "GapFill.unity"));
    }

    [Fact]
    public void GapFillCheckButtonIsOnWhileASlotIsFilled()
    {
        Commands commands = Open("GapFill");
        Tap(commands, C + "Words/Word do not", S1 + "Slots/Slot1", C + "Words/Word drinks", S2 + "Slots/Slot");
        // A filled slot and then Outside empties that slot. The toolbar Check stays up while slot
        // 1 still holds a word.
        Tap(commands, S2 + "Slots/Slot", C + "Outside");
        Assert.Equal("", TextOf(S2 + "Slots/Slot"));
        Assert.Equal("Check up", SpriteOf(Check));
        // Tapping slot 1 and then another word empties slot 1 without placing eats. do not turns
        // blue again, and with every slot empty Check greys.
        Tap(commands, S1 + "Slots/Slot1", C + "Words/Word eats");
        Assert.Equal("", TextOf(S1 + "Slots/Slot1"));
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word do not"));
        Assert.Equal("Check grey", SpriteOf(Check));
    }

    [Fact]
    public void GapFillShowCorrectGivesBothAnswersAndSurvivesShowAll()
    {
        Commands commands = Open("GapFill");
        // swims fails slot 2, and Correct2 fills the slot with both accepted answers joined by " /
        // ".
        Tap(commands, C + "Words/Word do not", S1 + "Slots/Slot1", C + "Words/Word swims", S2 + "Slots/Slot2", S2 + "Check2");
        Assert.Equal("Check wrong", SpriteOf(S2 + "Check2"));
        Tap(commands, S2 + "Correct2");
        Assert.Equal("eats / likes", TextOf(S2 + "Slots/Slot2"));
        // Show All fills every slot and removes Correct2. Undoing it restores the learner's do
        // not, keeps the Correct2 text and brings that button back.
        Tap(commands, ShowAll);
        Assert.Equal("don't", TextOf(S1 + "Slots/Slot1"));
        Assert.Equal("drinks", TextOf(S2 + "Slots/Slot"));
        Assert.Null(Commands.Find(S2 + "Correct2"));
        Tap(commands, ShowAll);
        Assert.Equal("do not", TextOf(S1 + "Slots/Slot1"));
        Assert.Equal("eats / likes", TextOf(S2 + "Slots/Slot2"));
        Assert.Equal("Orange pen", SpriteOf(S2 + "Correct2"));
    }

    [Fact]
    public void GapFillByDragMovesAndEmptiesSlots()
    {
        Commands commands = Open("GapFill", true);
        // A word dropped away from any slot stays in the list and blue.
        Drag(commands, C + "Words/Word swims", "1800 900");
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word swims"));
        Drag(commands, C + "Words/Word drinks", S2 + "Slots/Slot");
        Drag(commands, C + "Words/Word likes", S2 + "Slots/Slot2");
        // Dragging a filled slot out empties it and frees its word. The empty slot's check becomes
        // disabled while the filled one stays available.
        Drag(commands, S2 + "Slots/Slot", "1800 900");
        Assert.Equal("", TextOf(S2 + "Slots/Slot"));
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word drinks"));
        Assert.Equal("Check disabled", SpriteOf(S2 + "Check1"));
        Assert.Equal("Check available", SpriteOf(S2 + "Check2"));
        // Dragging one slot onto another moves the word and leaves the source slot empty.
        Drag(commands, S2 + "Slots/Slot2", S1 + "Slots/Slot1");
        Assert.Equal("likes", TextOf(S1 + "Slots/Slot1"));
        Assert.Equal("", TextOf(S2 + "Slots/Slot2"));
    }

    [Fact]
    public void GapFillRepeatKeepsOneWordOutOfBothSlotsOfASentence()
    {
        Commands commands = Open("GapFillRepeat");
        // In the repeat page a placed word stays blue and can be placed again.
        Tap(commands, C + "Words/Word likes", S1 + "Slots/Slot1", C + "Words/Word likes", S2 + "Slots/Slot2");
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word likes"));
        // Moving likes into sentence 2's other slot is not carried out while sentence 2 already
        // holds likes. The target stays empty and sentence 1 keeps the word.
        Tap(commands, S1 + "Slots/Slot1", S2 + "Slots/Slot");
        Assert.Equal("", TextOf(S2 + "Slots/Slot"));
        Assert.Equal("likes", TextOf(S1 + "Slots/Slot1"));
    }

    // ---- stickers ----

    [Fact]
    public void StickersByDragAcceptAnAlternativeAndCelebrateOnce()
    {
        Commands commands = Open("Stickers", true);
        // A dropped sticker leaves the list and appears as a Sticker child of its slot.
        Drag(commands, C + "Stickers/Sticker cat", E + "Slot 1");
        Drag(commands, C + "Stickers/Sticker dog", E + "Slot 2");
        Drag(commands, C + "Stickers/Sticker parrot", E + "Slot 3");
        Assert.Null(Commands.Find(C + "Stickers/Sticker parrot"));
        Assert.Equal("Sticker parrot", SpriteOf(E + "Slot 3/Sticker"));
        // Three taps check, uncheck and check again. Parrot in slot 3 is accepted, and the
        // celebration count stays at 1.
        Tap(commands, Check, Check, Check);
        Assert.Equal("Check correct", SpriteOf(E + "Check 3"));
        Assert.True(Get<Image>(E + "Name 3").enabled);
        Assert.Equal(1, Celebrations(DragAndDropPages.Folder + "Stickers.unity"));
        // Show All puts bird in slot 3 and enables the caption, and undoing it brings parrot back.
        Tap(commands, ShowAll);
        Assert.Equal("Sticker bird", SpriteOf(E + "Slot 3/Sticker"));
        Assert.True(Get<Image>(E + "Caption").enabled);
        Tap(commands, ShowAll);
        Assert.Equal("Sticker parrot", SpriteOf(E + "Slot 3/Sticker"));
    }

    [Fact]
    public void StickerTappedOutOfItsSlotGoesBackAndShowCorrectSurvivesShowAll()
    {
        Commands commands = Open("Stickers");
        // Tapping a filled slot and then Outside returns the sticker to the list and restores the
        // slot's Dots sprite and Placeholder.
        Tap(commands, C + "Stickers/Sticker cat", E + "Slot 1", E + "Slot 1", C + "Outside");
        Assert.Equal("Dots", SpriteOf(E + "Slot 1"));
        Assert.NotNull(Commands.Find(E + "Slot 1/Placeholder"));
        Assert.NotNull(Commands.Find(C + "Stickers/Sticker cat"));
        // Bird fails slot 1, and Correct 1 replaces it with cat. Two Show All taps leave Correct 1
        // and the wrong result in place.
        Tap(commands, C + "Stickers/Sticker dog", E + "Slot 2", C + "Stickers/Sticker bird", E + "Slot 1", E + "Check 1", E + "Correct 1");
        Assert.Equal("Sticker cat", SpriteOf(E + "Slot 1/Sticker"));
        Tap(commands, ShowAll, ShowAll);
        Assert.Equal("Orange pen", SpriteOf(E + "Correct 1"));
        Assert.Equal("Check wrong", SpriteOf(E + "Check 1"));
    }

    [Fact]
    public void AStickerDraggedFromItsSlotMovesToTheSlotItIsDroppedOn()
    {
        Commands commands = Open("Stickers", true);
        Drag(commands, C + "Stickers/Sticker dog", E + "Slot 2");
        // The raw press, move and release drag the dog out of slot 2 at 960 720 toward slot 1 at
        // 460 720.
        commands.Run("mouse 960 720", "press", "wait 0.2", "mouse 460 720", "wait 0.2");
        // the copy that follows the mouse shows the sticker
        Assert.NotNull(Commands.Find("Sticker(Clone)"));
        Assert.Equal("Sticker dog", SpriteOf("Sticker(Clone)"));
        // On release the dog lands in slot 1, and slot 2 shows Dots again.
        commands.Run("release", "wait 0.2");
        Assert.Equal("Sticker dog", SpriteOf(E + "Slot 1/Sticker"));
        Assert.Equal("Dots", SpriteOf(E + "Slot 2"));
    }

    // ---- table drag and drop ----

    [Fact]
    public void TableByTapTapChecksByColumnAndShowsAWordOfTheColumn()
    {
        Commands commands = Open("Table");
        // Cat and red pass their cells while blue in cell 3 fails, each cell having its own check.
        Tap(commands, C + "Words/Word cat", E + "Cell 1/Slot", C + "Words/Word red", E + "Cell 2/Slot");
        Tap(commands, C + "Words/Word blue", E + "Cell 3/Slot", Check);
        Assert.Equal("Check correct", SpriteOf(E + "Cell 1/Check"));
        Assert.Equal("Check wrong", SpriteOf(E + "Cell 3/Check"));
        // Show All puts dog in cell 3 and blue in cell 4. Undoing it restores the learner's blue,
        // empties cell 4 and makes dog blue again.
        Tap(commands, ShowAll);
        Assert.Equal("dog", TextOf(E + "Cell 3/Slot"));
        Assert.Equal("blue", TextOf(E + "Cell 4/Slot"));
        Tap(commands, ShowAll);
        Assert.Equal("blue", TextOf(E + "Cell 3/Slot"));
        Assert.Equal("", TextOf(E + "Cell 4/Slot"));
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word dog"));
    }

    [Fact]
    public void TableByDragMovesCellsAndFreesTheWordDraggedOut()
    {
        Commands commands = Open("Table", true);
        Drag(commands, C + "Words/Word dog", E + "Cell 2/Slot");
        // Dragging a filled cell onto another moves its word. Dragging it to empty space frees the
        // word back to the list.
        Drag(commands, E + "Cell 2/Slot", E + "Cell 3/Slot");
        Assert.Equal("dog", TextOf(E + "Cell 3/Slot"));
        Assert.Equal("", TextOf(E + "Cell 2/Slot"));
        Drag(commands, E + "Cell 3/Slot", "1800 900");
        Assert.Equal("", TextOf(E + "Cell 3/Slot"));
        Assert.Equal("Word blue", SpriteOf(C + "Words/Word dog"));

        // Opens the repeat table in drag mode. A filled cell makes both its own check and the
        // toolbar Check active.
        commands = Open("TableRepeat", true);
        Drag(commands, C + "Words/Word dog", E + "Cell 1/Slot");
        Assert.Equal("Check available", SpriteOf(E + "Cell 1/Check"));
        Assert.Equal("Check up", SpriteOf(Check));
        Drag(commands, E + "Cell 1/Slot", "1800 900");
        Drag(commands, C + "Words/Word dog", E + "Cell 1/Slot");
        // After the two Show All taps, dog reads grey, and dragging its cell out leaves it grey.
        Tap(commands, ShowAll, ShowAll);
        Assert.Equal("Word grey", SpriteOf(C + "Words/Word dog"));
        Drag(commands, E + "Cell 1/Slot", "1800 900");
        Assert.Equal("Word grey", SpriteOf(C + "Words/Word dog"));
    }
}
