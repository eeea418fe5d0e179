/*
 * Builds the drag-and-drop task pages and registers each builder under a scene path; the gap-fill
 * and table builders take a flag so one builder serves both pages of a pair. Begin makes the page,
 * links it to the lesson and lays out a vertical scroll area, and every slot goes into its
 * Entries. The words or stickers sit at y -330, below that area. Buttons carry IDs that slots
 * compare against correctID. Each slot also gets a check button and an inactive show-correct pen
 * whose callbacks reach its component or slot.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

// The drag-and-drop task pages (gap fill, stickers, table); the "Repeat" twins let a word fill several
// slots. Page content: ScrollArea (moduleLinks.ScrollAreaRect) / ScrollView (ScrollRect) / Entries;
// the words or stickers below it; "Outside" behind all for a tap outside.
public static class DragAndDropPages
{
    public const string Folder = "Assets/Scenes/Prejunior/Tasks/";
    /// <summary>
    /// This is the Unit 1 Lesson 1 page that every page here is linked to in Begin.
    /// </summary>
    static readonly string Lesson = BuildList.BookPage("Coursebook", "Unit 1/Lesson 1/Lesson 1");

    public static void Register()
    {
        // true builds the one-use page and false builds the Repeat page. Table follows the same
        // pattern.
        StandIn.RegisterScene(Folder + "GapFill.unity", () => GapFill(true));
        StandIn.RegisterScene(Folder + "GapFillRepeat.unity", () => GapFill(false));
        StandIn.RegisterScene(Folder + "Stickers.unity", Stickers);
        StandIn.RegisterScene(Folder + "Table.unity", () => Table(true));
        StandIn.RegisterScene(Folder + "TableRepeat.unity", () => Table(false));
    }

    // ---- "I ___ like fish." (do not, shown as don't); "She ___ milk and ___ apples." (drinks; eats or likes) ----

    static void GapFill(bool onlyOne)
    {
        Page page = Begin("Fill the gaps", out Transform entries);
        DragAndDropLogic logic = page.module.AddComponent<DragAndDropLogic>();
        logic.ThereCanBeOnlyOne = onlyOne;
        // The Repeat page turns off ThereCanBeOnlyOne and sets DontAllowSameValuesInBothSlots
        // instead.
        logic.DontAllowSameValuesInBothSlots = !onlyOne;
        logic.ValrirexBlue = new Color(0f, 0.4f, 0.8f);
        logic.BlueButton = Kit.Sprite("Word blue");
        logic.SelectedButton = Kit.Sprite("Word selected");
        logic.DisabledButton = Kit.Sprite("Word grey");
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.content_Container = entries.gameObject;
        page.Celebration();
        Outside(page, logic.OutsidePointClicked);
        // A button's ID indexes this list: do not 0, drinks 1, eats 2, likes 3, swims 4. No slot
        // takes 4.
        string[] words = { "do not", "drinks", "eats", "likes", "swims" };
        logic.ListWithAllButtons.AddRange(words);
        logic.entries_Container = Kit.Ui("Words", page.content, 0f, -330f, 1600f, 100f);
        for (int i = 0; i < words.Length; i++)
        {
            // The words sit at x -500, -250, 0, 250 and 500.
            GameObject word = Word(words[i], logic.entries_Container.transform, -500f + 250f * i, 0f, logic.BlueButton);
            DragAndDropButton button = word.AddComponent<DragAndDropButton>();
            button.ID = i;
            button.dragAndDropLogic = logic;
            logic.Buttons.Add(word);
            // One usage count per button, at the same index as Buttons.
            logic.buttonUsageCounter.Add(0);
        }
        DragAndDropComponent first = Sentence(logic, entries, 1, "I ______ like fish.", new[] { "Slot1" }, new[] { 0 });
        // The slot accepts "do not" (ID 0) and displays the final form "don't".
        first.slots[0].GetComponent<DragAndDropSlot>().finalForm = "don't";
        // The LetterDisplay at x 650 reads its slot and writes to its own text.
        LetterDisplay letter = Kit.Text("Letter", first.transform, "", 650f, 0f, 60f, 60f).gameObject.AddComponent<LetterDisplay>();
        letter.mySlot = first.slots[0].GetComponent<DragAndDropSlot>();
        letter.ChangingText = letter.GetComponent<TMP_Text>();
        DragAndDropComponent second = Sentence(logic, entries, 2, "She ______ milk and ______ apples.", new[] { "Slot", "Slot2" }, new[] { 1, 2 });
        // The second gap takes eats (2) and also likes (3).
        second.slots[1].AddComponent<DragAndDropAcceptMultipleAnswers>().additionalCorrectAnswer = 3;
        // One slot in the first sentence plus two in the second.
        logic.numberOfSlots = 3;
    }

    static DragAndDropComponent Sentence(DragAndDropLogic logic, Transform entries, int number, string text, string[] slotNames, int[] correct)
    {
        // Sentence 1 sits at y 150 and sentence 2 at y -100.
        GameObject line = Kit.Ui("Sentence " + number, entries, 0f, 400f - 250f * number, 1600f, 200f);
        DragAndDropComponent component = line.AddComponent<DragAndDropComponent>();
        component.dragAndDropLogic = logic;
        logic.dragAndDropComponents.Add(component);
        Kit.Text("Text", line.transform, text, -500f, 0f, 500f, 60f);
        Transform slots = Kit.Ui("Slots", line.transform, 100f, 0f, 600f, 100f).transform;
        for (int j = 0; j < slotNames.Length; j++)
        {
            Image slotImage = Kit.Image(slotNames[j], slots, -150f + 300f * j, 0f, 260f, 70f, "Slot");
            Kit.Text("Text", slotImage.transform, "", 0f, 0f, 250f, 60f);
            DragAndDropSlot slot = slotImage.gameObject.AddComponent<DragAndDropSlot>();
            slot.correctID = correct[j];
            slot.dragAndDropComponent = component;
            // The slots and buttons are written by index, so the component's arrays need room for
            // each slot.
            component.slots[j] = slot.gameObject;
            // A fresh copy for each slot keeps each lambda on its own slot index.
            int id = j;
            // The check reads the stored button at click time, so it passes the button made on
            // this line.
            component.soloCheckButtons[j] = SoloCheck("Check" + (j + 1), line.transform, -50f + 300f * j, -70f, j, () => component.MonoCheckPressed(component.soloCheckButtons[id]));
            component.soloCheckCorrectButtons[j] = ShowCorrect("Correct" + (j + 1), line.transform, 50f + 300f * j, -70f, () => component.SoloShowButtonPressed(id));
        }
        return component;
    }

    // ---- stickers of a cat, a dog, a bird and a parrot for three slots (the bird's slot also takes the parrot) ----

    static void Stickers()
    {
        Page page = Begin("Stick the stickers", out Transform entries);
        DragAndDropStickersLogic logic = page.module.AddComponent<DragAndDropStickersLogic>();
        logic.DotsOnly = Kit.Sprite("Dots");
        logic.StickerBack = Kit.Sprite("Sticker back");
        logic.StickerSelected = Kit.Sprite("Sticker selected");
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.content_Container = entries.gameObject;
        // The parent of Entries is the ScrollView.
        logic.ScrollRectG = entries.parent.gameObject;
        page.Celebration();
        // With no action the outside area is a plain image, and the sticker's click-outside
        // component handles the tap.
        Outside(page, null).gameObject.AddComponent<DragAndDropStickerClickOutside>().dragAndDropLogic = logic;
        ShowMoreWithShowAllDragAndDrop showAll = page.module.AddComponent<ShowMoreWithShowAllDragAndDrop>();
        showAll.extraImages = new[] { Extra("Caption", entries, 0f, 300f) };
        ShowMoreWithCheckDragAndDrop withCheck = page.module.AddComponent<ShowMoreWithCheckDragAndDrop>();
        withCheck.extraImages = new Image[3];
        string[] names = { "cat", "dog", "bird", "parrot" };
        // Three slots for four stickers, placed at x -500, 0 and 500.
        for (int i = 0; i < 3; i++)
        {
            float x = -500f + 500f * i;
            Image background = Kit.Image("Slot " + (i + 1), entries, x, 80f, 200f, 200f, "Dots");
            Kit.Image("Placeholder", background.transform, 0f, 0f, 180f, 180f, "Placeholder " + names[i]).raycastTarget = false;
            Image sticker = Kit.Image("Sticker", background.transform, 0f, 0f, 180f, 180f);
            // The sticker image stays empty and clear until a sticker is placed.
            sticker.sprite = null;
            sticker.color = Color.clear;
            sticker.raycastTarget = false;
            StickerSlot slot = background.gameObject.AddComponent<StickerSlot>();
            slot.correctID = i;
            slot.dragAndDropLogic = logic;
            slot.soloCheckButton = SoloCheck("Check " + (i + 1), entries, x, -60f, i, slot.MonoCheckPressed);
            // This listener is added after the one SoloCheck added, so slot.MonoCheckPressed runs
            // first and then withCheck.SoloCheckPressed.
            slot.soloCheckButton.GetComponent<Button>().onClick.AddListener(() => withCheck.SoloCheckPressed(slot.soloCheckButton));
            slot.soloCheckCorrectButton = ShowCorrect("Correct " + (i + 1), entries, x + 100f, -60f, slot.SoloShowButtonPressed);
            withCheck.extraImages[i] = Extra("Name " + (i + 1), entries, x, 200f);
            logic.StickerSlots.Add(slot);
        }
        // The third slot (bird, ID 2) also accepts ID 3, the parrot.
        logic.StickerSlots[2].gameObject.AddComponent<AlternativeCorrectID>().AlternativeCorrectIDs.Add(3);
        Transform palette = Kit.Ui("Stickers", page.content, 0f, -330f, 1600f, 160f).transform;
        for (int i = 0; i < names.Length; i++)
        {
            // The stickers sit at x -450, -150, 150 and 450.
            Image back = Kit.Image("Sticker " + names[i], palette, -450f + 300f * i, 0f, 150f, 150f, "Sticker");
            Kit.Image("Picture", back.transform, 0f, 0f, 130f, 130f, "Sticker " + names[i]).raycastTarget = false;
            DragAndDropSticker sticker = back.gameObject.AddComponent<DragAndDropSticker>();
            sticker.ID = i;
            sticker.dragAndDropLogic = logic;
            sticker.StickerSprite = Kit.Sprite("Sticker");
            sticker.StickerSelectedSprite = Kit.Sprite("Sticker selected");
            back.gameObject.AddComponent<HandCursorUI2>();
            // A pointer down on the sticker calls StickerClicked.
            EventTrigger.Entry down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            down.callback.AddListener(data => sticker.StickerClicked());
            back.gameObject.AddComponent<EventTrigger>().triggers.Add(down);
            logic.Stickers.Add(sticker);
        }
    }

    static Image Extra(string name, Transform parent, float x, float y)
    {
        // Starts hidden and does not take raycasts.
        Image image = Kit.Image(name, parent, x, y, 200f, 50f);
        image.raycastTarget = false;
        image.enabled = false;
        return image;
    }

    // ---- a table of Animals | Colours; a word belongs to column ID % 2 (cat, red, dog, blue) ----

    static void Table(bool onlyOne)
    {
        Page page = Begin("Put the words in the table", out Transform entries);
        DragAndDropLogicForTable logic = page.module.AddComponent<DragAndDropLogicForTable>();
        logic.ThereCanBeOnlyOne = onlyOne;
        // This reads the links component that Begin added to the module.
        logic.moduleLinks = page.module.GetComponent<ShowMoreGrammarReferenceVideoLinks>();
        logic.content_Container = entries.gameObject;
        logic.BlueButton = Kit.Sprite("Word blue");
        logic.SelectedButton = Kit.Sprite("Word selected");
        logic.DisabledButton = Kit.Sprite("Word grey");
        logic.Correct = Kit.Clip("Correct", 0.5f);
        logic.Wrong = Kit.Clip("Wrong", 0.5f);
        logic.words.AddRange(new[] { "cat", "red", "dog", "blue" });
        Kit.Text("Animals", entries, "Animals", -300f, 300f, 400f, 60f);
        Kit.Text("Colours", entries, "Colours", 300f, 300f, 400f, 60f);
        for (int i = 0; i < 4; i++)
        {
            // Even i goes under Animals at x -300 and odd i under Colours at x 300; i / 2 gives
            // rows at y 180 and -40. Cell i expects word i, so the cells expect cat, red, dog and
            // blue.
            GameObject cellObject = Kit.Ui("Cell " + (i + 1), entries, i % 2 == 0 ? -300f : 300f, 180f - 220f * (i / 2), 400f, 200f);
            Image slot = Kit.Image("Slot", cellObject.transform, 0f, 20f, 300f, 80f);
            Kit.Text("Text", slot.transform, "", 0f, 0f, 280f, 70f);
            DragAndDropCell cell = cellObject.AddComponent<DragAndDropCell>();
            cell.correctID = i;
            cell.slot = slot.gameObject;
            cell.dragAndDropLogic = logic;
            cell.soloCheckButton = SoloCheck("Check", cellObject.transform, -50f, -60f, i, cell.MonoCheckPressed);
            // Passing no click means this pen gets no Button.
            cell.soloCheckCorrectButton = ShowCorrect("Correct", cellObject.transform, 50f, -60f, null);
            logic.dragAndDropCells.Add(cell);
            // One usage count per cell, and the four cells match the four words.
            logic.buttonUsageCounter.Add(0);
        }
        Transform words = Kit.Ui("Words", page.content, 0f, -330f, 1600f, 100f).transform;
        // The words show as blue, cat, red, dog, but each button keeps its word index as its ID,
        // so it still matches correctID.
        int[] order = { 3, 0, 1, 2 };
        for (int i = 0; i < order.Length; i++)
        {
            GameObject word = Word(logic.words[order[i]], words, -450f + 300f * i, 0f, logic.BlueButton);
            DragAndDropButton button = word.AddComponent<DragAndDropButton>();
            button.ID = order[i];
            button.dragAndDropLogicForTable = logic;
            logic.Buttons.Add(word);
        }
    }

    // ---- what the pages share ----

    static Page Begin(string title, out Transform entries)
    {
        // The page is tied to the lesson with index arguments 0 and 0.
        Page page = Page.Begin(title, true, true);
        page.Task(Lesson, 0, 0);
        ShowMoreGrammarReferenceVideoLinks links = page.module.AddComponent<ShowMoreGrammarReferenceVideoLinks>();
        // The area, view and Entries all measure 1600 by 700, and the area sits at y 100.
        GameObject area = Kit.Ui("ScrollArea", page.content, 0f, 100f, 1600f, 700f);
        links.ScrollAreaRect = (RectTransform)area.transform;
        GameObject view = Kit.Ui("ScrollView", area.transform, 0f, 0f, 1600f, 700f);
        entries = Kit.Ui("Entries", view.transform, 0f, 0f, 1600f, 700f).transform;
        ScrollRect scroll = view.AddComponent<ScrollRect>();
        scroll.content = (RectTransform)entries;
        // Scrolling is vertical only.
        scroll.horizontal = false;
        // The bar's centre at x 780 puts it at the right edge (1600 / 2 - 20).
        links.GameCanvasScrollBar = Kit.Ui("Bar", area.transform, 780f, 0f, 40f, 700f);
        Kit.Ui("Up", links.GameCanvasScrollBar.transform, 0f, 340f, 40f, 20f);
        Kit.Ui("Down", links.GameCanvasScrollBar.transform, 0f, -340f, 40f, 20f);
        // The arrows sit at ±340 (700 / 2 - 10), and the scrollbar's 660 leaves 20 for each arrow.
        Kit.Ui("Scrollbar", links.GameCanvasScrollBar.transform, 0f, 0f, 40f, 660f).AddComponent<Scrollbar>();
        return page;
    }

    // Behind everything on the page: a tap on no word and no slot.
    static Image Outside(Page page, UnityAction action)
    {
        // With an action the outside area is a full-screen button; without one it is a plain
        // full-screen image.
        Image image = action != null ? Kit.Button("Outside", page.content, 0f, 0f, 1920f, 1080f, action).GetComponent<Image>() : Kit.Image("Outside", page.content, 0f, 0f, 1920f, 1080f);
        // As first sibling it is drawn first, so every other element lies above it and receives
        // taps before it does.
        image.transform.SetAsFirstSibling();
        return image;
    }

    static GameObject Word(string text, Transform parent, float x, float y, Sprite sprite)
    {
        Image image = Kit.Image("Word " + text, parent, x, y, 220f, 70f);
        image.sprite = sprite;
        TMP_Text label = Kit.Text("Text", image.transform, text, 0f, 0f, 200f, 60f);
        // The label uses the same blue (0, 0.4, 0.8) that GapFill sets as ValrirexBlue.
        label.color = new Color(0f, 0.4f, 0.8f);
        return image.gameObject;
    }

    // A small check button (greyed until its slot holds something).
    static SoloCheckButton SoloCheck(string name, Transform parent, float x, float y, int id, UnityAction click)
    {
        Image image = Kit.Image(name, parent, x, y, 60f, 60f, "Check disabled");
        SoloCheckButton check = image.gameObject.AddComponent<SoloCheckButton>();
        Kit.CheckSprites(check, image);
        check.ID = id;
        Button button = image.gameObject.AddComponent<Button>();
        // With no transition the Button does not tint the sprites that CheckSprites set.
        button.transition = Selectable.Transition.None;
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return check;
    }

    // The "show correct" pen that a wrong check brings up.
    static GameObject ShowCorrect(string name, Transform parent, float x, float y, UnityAction click)
    {
        Image image = Kit.Image(name, parent, x, y, 60f, 60f, "Blue pen");
        OrangeBlueToggleButton pen = image.gameObject.AddComponent<OrangeBlueToggleButton>();
        pen.bluePen = Kit.Sprite("Blue pen");
        pen.orangePen = Kit.Sprite("Orange pen");
        // Without a click there is no Button, so the pen takes no presses of its own.
        if (click != null)
        {
            Button button = image.gameObject.AddComponent<Button>();
            button.transition = Selectable.Transition.None;
            button.onClick.AddListener(click);
        }
        // Returned inactive, so the pen stays hidden until it is shown.
        return Kit.Inactive(image.gameObject);
    }
}
