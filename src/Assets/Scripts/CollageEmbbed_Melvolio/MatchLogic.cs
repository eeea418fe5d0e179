/*
 * Runs a matching exercise: the player clicks a sender dot and a receiver dot in either order, and
 * DrawLine joins them with an animated line, links the two dots by ID and enables the sender's own
 * check button. Clicking a dot that is already linked destroys its line and unlinks both ends
 * before the new selection goes ahead. NumberOfSlotsActive counts linked pairs and
 * NumberOfSlotsChecked counts selected solo checks, and each change re-syncs the shared check
 * button on gameMaster without firing it. Check grades every linked sender at once, ShowAll
 * overlays green answer lines pairing Senders[i] with Receivers[i], and ReInstatePlayerSelections
 * removes them and restores the player's lines and colours.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MatchLogic : MonoBehaviour, IInteractiveModuleLogic
{
    //Configurable options
    public GameMaster gameMaster;
    /// <summary>
    /// The selected dot's first child is tweened to this multiple of its normal scale, then back to
    /// 1 when it is deselected or joined.
    /// </summary>
    public float buttonScaleFactor = 2f;
    public GameObject content_Container;
    /// <summary>
    /// Parent of the invisible bend points that DrawLine creates, so their anchoredPosition is set
    /// in this container's space.
    /// </summary>
    public GameObject entries_Container;
    //Internal tracking numbers
    public int NumberOfSlotsActive;
    /// <summary>
    /// Number of solo check buttons currently selected; the global check button shows as toggled
    /// only while this equals NumberOfSlotsActive.
    /// </summary>
    public int NumberOfSlotsChecked;
    /// <summary>
    /// Invoked after ShowAll has started drawing the answer lines, if anything is subscribed.
    /// </summary>
    public System.Action MassShowAllSubscription;
    /// <summary>
    /// Invoked at the end of ReInstatePlayerSelections, if anything is subscribed.
    /// </summary>
    public System.Action MassRevertAllSubscription;
    /// <summary>
    /// Each dot's ID is used as its index into these lists (linkedID indexes the opposite list), so
    /// a dot's ID must equal its position. A pair counts as correct when the sender's linkedID
    /// equals its own ID.
    /// </summary>
    public List<MatchDot> Senders = new List<MatchDot>();
    public List<MatchDot> Receivers = new List<MatchDot>();
    public GameObject DrawLinePrefab;
    /// <summary>
    /// Player lines, searched with IndexOf to remove a line when its dots are unlinked. Answer
    /// lines from ShowAll are added here as well.
    /// </summary>
    public List<GameObject> Lines = new List<GameObject>();
    /// <summary>
    /// Holds only the most recently started line coroutine.
    /// </summary>
    public IEnumerator LineCreatorCoroutine;
    public Transform LineContainer;
    /// <summary>
    /// Answer lines are moved here so ReInstatePlayerSelections can delete them all by clearing
    /// this container's children.
    /// </summary>
    public Transform ShowAllLinesContainer;
    //User assigned colour
    private Color lineColor;
    /// <summary>
    /// lineColor and targetToColor are overwritten at the start of every DrawLine call, and
    /// ReInstatePlayerSelections uses locals of the same names instead.
    /// </summary>
    private UnityEngine.UI.Image targetToColor;
    //Colour of the answer lines
    public Color ValrirexGreen = new Color(0f, 0.8f, 0f, 1f);
    public bool oneToOne = true;
    /// <summary>
    /// The sender and receiver waiting to be joined; a line is drawn as soon as both are set, and
    /// both are then cleared.
    /// </summary>
    public MatchDot lastClickedSender;
    public MatchDot lastClickedReceiver;
    public AudioSource audioSource;
    public AudioClip Correct;
    public AudioClip Wrong;
    IEnumerator PlayingAudioCoroutine;

    /// <summary>
    /// Segments from the most recent DrawLine call; LineIncrease and LineIncrease2 resize whatever
    /// these fields hold when each tween update fires.
    /// </summary>
    public GameObject newLine;
    public GameObject newLine2;
    public LeanTweenType easeType;
    public int lineCounter = 0;
    /// <summary>
    /// Its x scale converts anchored-space distances into the world-space length of the raycasts in
    /// DrawLine.
    /// </summary>
    public Transform CanvasTransform;

    /// <summary>
    /// Stores the GameMaster whose audioSource and checkButton are used by Check, the sound methods
    /// and the solo-check counters.
    /// </summary>
    public void PassGameMaster(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;
    }
    public void Start()
    {
        // Sets the static navigation flag as soon as this component starts.
        BookNavigation.goStraightToTent = true;
    }
    /// <summary>
    /// When checkToggled is true, grades every linked sender and marks its solo check selected;
    /// otherwise clears every selected solo check. Always returns false.
    /// </summary>
    public bool Check(bool checkToggled, bool playSound)
    {
        // inCorrectCounter counts linked senders whose SoloCheck fails; fullyCompleted turns false
        // if any sender is still unlinked.
        int inCorrectCounter = 0;
        bool fullyCompleted = true;
        if (checkToggled)
        {
            for (int i = 0; i < Senders.Count; i++)
            {
                if (Senders[i].linkedID != -1)
                {
                    // A sender whose solo check is already selected is counted again below, so it
                    // is taken off NumberOfSlotsChecked first.
                    if (Senders[i].soloCheckButton.isSelected) NumberOfSlotsChecked--;
                    if (!Senders[i].SoloCheck(false))
                        inCorrectCounter++;

                    Senders[i].soloCheckButton.isSelected = true;
                }
                else
                {
                    fullyCompleted = false;
                }
                // Runs once per sender, leaving the global button toggled without raising its
                // event.
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }

        }
        else
        {

            for (int i = 0; i < Senders.Count; i++)
            {
                if (Senders[i].soloCheckButton.isSelected)
                {
                    Senders[i].SoloUncheck();
                    Senders[i].soloCheckButton.isSelected = false;
                }
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();

            }
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }


        if (checkToggled == true)
        {
            if (playSound)
            {
                // No wrong links gives the correct sound, even if nothing is linked yet; the
                // celebration also needs every sender linked. Example: 4 senders, 3 linked and
                // right plays the correct sound but does not celebrate.
                if (inCorrectCounter == 0)
                {
                    PlaySound(true);

                    if (fullyCompleted)
                    {
                        Celebrate();
                    }

                }

                else
                {
                    PlaySound(false);
                }
            }
        }
        return false;

    }
    /// <summary>
    /// Only acts when showAllPressed is true. Hides the player's lines, blocks clicks on every dot
    /// and solo button, and draws a green answer line from each sender to the receiver at the same
    /// index, so Receivers must have at least as many entries as Senders.
    /// </summary>
    public void ShowAll(bool showAllPressed)
    {
        List<IEnumerator> listOfCoroutines = new List<IEnumerator>();
        if (showAllPressed)
        {
            LineContainer.gameObject.SetActive(false);
            for (int i = 0; i < Senders.Count; i++)
            {
                Senders[i].GetComponent<Image>().raycastTarget = false;
                Receivers[i].GetComponent<Image>().raycastTarget = false;
                Senders[i].soloCheckButton.GetComponent<Image>().raycastTarget = false;
                IEnumerator newLine = DrawLine(Senders[i], Receivers[i], true);
                listOfCoroutines.Add(newLine);

            }
            // All coroutines are built first and started afterwards; each runs up to its yield
            // inside StartCoroutine, so every line exists once this loop ends.
            for (int i = 0; i < Senders.Count; i++)
            {

                StartCoroutine(listOfCoroutines[i]);


            }

            if (MassShowAllSubscription != null)
            {
                MassShowAllSubscription();
            }

        }

    }

    /// <summary>
    /// Undoes ShowAll: restores clicks, deletes the answer lines, shows the player's lines again
    /// and recolours each linked pair. The first loop indexes Senders by the Receivers count, so
    /// both lists must be the same length.
    /// </summary>
    public void ReInstatePlayerSelections()
    {

        for (int i = 0; i < Receivers.Count; i++)
        {
            Receivers[i].GetComponent<Image>().raycastTarget = true;

            if (Receivers[i].colorItem)
            {
                Receivers[i].colorItem.color = Color.white;
            }

            if (Senders[i].colorItem)
            {
                Senders[i].colorItem.color = Color.white;
            }

        }

        for (int i = 0; i < Senders.Count; i++)
        {
            // The GameObject's Unity truth test means a solo button is clickable again only while
            // its sender still has a line.
            if (Senders[i].lineConnected)
            {
                Senders[i].soloCheckButton.GetComponent<Image>().raycastTarget = true;
            }
            // A sender whose pair has been checked stays locked, and so does its linked receiver.
            // This needs linkedID to be valid for every checked sender.
            if (!Senders[i].soloCheckButton.isSelected)
            {
                Senders[i].GetComponent<Image>().raycastTarget = true;
            }
            else
            {
                Receivers[Senders[i].linkedID].GetComponent<Image>().raycastTarget = false;
            }
        }
        // Destroy is deferred to the end of the frame, so childCount stays the same while this
        // loop runs and every child is reached.
        for (int i = 0; i < ShowAllLinesContainer.childCount; i++)
        {
            Destroy(ShowAllLinesContainer.GetChild(i).gameObject);
        }
        LineContainer.gameObject.SetActive(true);
        for (int i = 0; i < Senders.Count; i++)
        {

            UnityEngine.UI.Image targetToColor = null;

            Color lineColor = Color.white;
            // Uses the same priority as DrawLine: the sender's colour item and line colour first,
            // then the receiver's, otherwise white. Only linked senders are recoloured.
            if (Senders[i].linkedID != -1)
            {
                if (Senders[i].colorItem != null)
                {
                    targetToColor = Senders[i].colorItem;
                }
                else if (Receivers[Senders[i].linkedID].colorItem != null)
                {
                    targetToColor = Receivers[Senders[i].linkedID].colorItem;
                }
                if (Senders[i].lineColor.a != 0f)
                {
                    lineColor = Senders[i].lineColor;
                }
                else if (Receivers[Senders[i].linkedID].lineColor.a != 0f)
                {
                    lineColor = Receivers[Senders[i].linkedID].lineColor;
                }
                if (targetToColor != null)
                {
                    targetToColor.color = lineColor;
                }

            }

        }

        if (MassRevertAllSubscription != null)
        {
            MassRevertAllSubscription();
        }

    }
    /// <summary>
    /// True while at least one pair is linked.
    /// </summary>
    public bool ShouldCheckReActivate()
    {
        if (NumberOfSlotsActive > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Replaces the shared source's clip and restarts it, so any sound it was playing is cut off,
    /// unlike PlayCorrect and PlayWrong.
    /// </summary>
    public void PlaySound(bool playCorrectSound)
    {
        if (playCorrectSound)
        {
            gameMaster.audioSource.clip = Correct;
        }
        else
        {

            gameMaster.audioSource.clip = Wrong;
        }
        gameMaster.audioSource.Play();

    }
    public bool hasShowAll() { return true; }
    public void TasksToStopWhenSceneUnloads() { }
    public Modules ReturnModuleType() { return Modules.Match; }
    /// <summary>
    /// Entry point for every dot click, routed by the dot's isReceiver flag.
    /// </summary>
    public void DotClicked(MatchDot matchDot)
    {
        if (matchDot.isReceiver)
        {
            ReceiverPressed(matchDot);
        }
        else
        {
            SenderPressed(matchDot);
        }


    }
    /// <summary>
    /// Clicking the same sender again deselects it. Otherwise the new sender is enlarged and
    /// selected, its old line (if any) is removed, and a line is drawn at once if a receiver is
    /// already waiting.
    /// </summary>
    private void SenderPressed(MatchDot newDotScript)
    {
        if (lastClickedSender == newDotScript)
        {//If we click the same button again, reset and remove last clicked reciever
            LeanTween.scale(lastClickedSender.transform.GetChild(0).gameObject, Vector2.one, 0.4f).setEase(easeType);
            lastClickedSender = null;
        }
        else
        {
            if (lastClickedSender != null)
            {
                LeanTween.scale(lastClickedSender.transform.GetChild(0).gameObject, Vector2.one, 0.3f).setEase(easeType);
                LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * buttonScaleFactor, 0.3f).setEase(easeType);
            }
            else
            {
                LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * buttonScaleFactor, 0.3f).setEase(easeType);
            }
            lastClickedSender = newDotScript;//Add or Reset current clicked sender
            if (newDotScript.lineConnected != null)
            {
                // Unlinking: shrink the old partner, clear both links, lower the active count,
                // then destroy the line at once and drop it from Lines. DestroyImmediate also
                // removes a second segment, which DrawLine parents under the first.
                LeanTween.scale(Receivers[newDotScript.linkedID].transform.GetChild(0).gameObject, Vector2.one, 0.3f).setEase(easeType);
                Receivers[newDotScript.linkedID].lineConnected = null;
                Receivers[newDotScript.linkedID].linkedID = -1;
                newDotScript.linkedID = -1;
                DissableSoloCheckButton(newDotScript);
                int tempLine = Lines.IndexOf(newDotScript.lineConnected);
                if (newDotScript.colorItem != null)
                {
                    newDotScript.colorItem.color = Color.white;
                }
                DestroyImmediate(Lines[tempLine]);
                Lines.RemoveAt(tempLine);
                newDotScript.lineConnected = null;
            }
            if (lastClickedReceiver != null)
            {//IF we have a line ready to draw
                // DrawLine reads lastClickedSender and lastClickedReceiver for the link IDs before
                // its first yield, which happens inside StartCoroutine, so the two fields must
                // only be cleared after this call.
                LineCreatorCoroutine = DrawLine(newDotScript, lastClickedReceiver, false);
                StartCoroutine(LineCreatorCoroutine);
                // Stops the enlarge tween started above so it cannot fight the shrink that
                // follows.
                LeanTween.cancel(newDotScript.transform.GetChild(0).gameObject);
                LeanTween.scale(lastClickedReceiver.transform.GetChild(0).gameObject, Vector2.one, 0.1f).setEase(easeType);
                LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one, 0.1f).setEase(easeType);

                EnableSoloCheckButton(lastClickedSender);
                lastClickedSender = null;
                lastClickedReceiver = null;

            }
        }
    }
    /// <summary>
    /// Mirror of SenderPressed for receivers, except that after a line is drawn both dots shrink
    /// only after a 0.31 s delay.
    /// </summary>
    private void ReceiverPressed(MatchDot newDotScript)
    {
        if (lastClickedReceiver == newDotScript)
        {
            LeanTween.scale(lastClickedReceiver.transform.GetChild(0).gameObject, Vector2.one, 0.4f).setEase(easeType);
            lastClickedReceiver = null;
            return;
        }
        if (lastClickedReceiver != null)
        {
            LeanTween.scale(lastClickedReceiver.transform.GetChild(0).gameObject, Vector2.one, 0.3f).setEase(easeType);
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * buttonScaleFactor, 0.3f).setEase(easeType);
        }
        else
        {
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one * buttonScaleFactor, 0.3f).setEase(easeType);
        }
        lastClickedReceiver = newDotScript;//Start a new line
        if (newDotScript.lineConnected != null)
        {//wipe the other slot it previously had connected
            // The old sender's colour item is reset here. Its linkedID is cleared before the
            // receiver's own, because the receiver's linkedID is what finds that sender.
            if (Senders[newDotScript.linkedID].colorItem != null)
            {
                Senders[newDotScript.linkedID].colorItem.color = Color.white;
            }

            LeanTween.scale(Senders[newDotScript.linkedID].transform.GetChild(0).gameObject, Vector2.one, 0.3f).setEase(easeType);
            Senders[newDotScript.linkedID].lineConnected = null;
          

            DissableSoloCheckButton(Senders[newDotScript.linkedID]);
            Senders[newDotScript.linkedID].linkedID = -1;
            newDotScript.linkedID = -1;
            int tempLine = Lines.IndexOf(newDotScript.lineConnected);
            DestroyImmediate(Lines[tempLine]);
            Lines.RemoveAt(tempLine);
            newDotScript.lineConnected = null;
        }
        if (lastClickedSender != null)
        {//IF we have a line ready to draw
            // As in SenderPressed, StartCoroutine runs DrawLine up to its yield while both
            // selection fields are still set, and they are cleared only after it.
            LineCreatorCoroutine = DrawLine(lastClickedSender, newDotScript, false);
            LeanTween.cancel(newDotScript.transform.GetChild(0).gameObject);
            LeanTween.scale(lastClickedSender.transform.GetChild(0).gameObject, Vector2.one, 0.1f).setEase(easeType).setDelay(0.31f);
            LeanTween.scale(newDotScript.transform.GetChild(0).gameObject, Vector2.one, 0.1f).setEase(easeType).setDelay(0.31f);

            StartCoroutine(LineCreatorCoroutine);
            EnableSoloCheckButton(lastClickedSender);
            lastClickedSender = null;
            lastClickedReceiver = null;
        }

    }
    /// <summary>
    /// Keeps NumberOfSlotsChecked in step with a solo button changing state. Example: 3 active
    /// pairs, 2 checked; selecting a third makes 3 == 3, so the global button is shown toggled.
    /// </summary>
    public void SoloCheckIsSelected(bool isSelected)
    {
        if (isSelected)
        {
            NumberOfSlotsChecked++;
        }
        else
        {
            NumberOfSlotsChecked--;
        }

        if (NumberOfSlotsChecked == NumberOfSlotsActive)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
        }
        else
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
        }
    }
    /// <summary>
    /// Celebrates only when every sender is checked and linked to the receiver with its own ID. An
    /// empty Senders list also passes, since 0 == 0.
    /// </summary>
    public void AreAllTheSoloChecksGreen()
    {
        int tempAmount = 0;
        for (int i = 0; i < Senders.Count; i++)
        {

            if (Senders[i].soloCheckButton.isSelected && Senders[i].linkedID == Senders[i].ID)
            {
                tempAmount++;
            }
        }
        if (tempAmount == Senders.Count)
        {
            Celebrate();
        }
    }
    /// <summary>
    /// Called when a line is drawn: raises the active count and enables the sender's solo button.
    /// The global check button is switched on by the first pair, and its toggled look is then
    /// matched to whether every active pair is checked.
    /// </summary>
    public void EnableSoloCheckButton(MatchDot lastClickedSender)
    {
        NumberOfSlotsActive++;

        lastClickedSender.soloCheckButton.EnableSmallButton();

        if (NumberOfSlotsActive == 1)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOnButton();
        }

        if (NumberOfSlotsActive > 0)
        {
            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }

    }
    /// <summary>
    /// Called when a line is removed: when the last pair goes the global button is switched off;
    /// otherwise its toggled look is re-synced to the new count.
    /// </summary>
    public void DissableSoloCheckButton(MatchDot lastClickedSender)
    {
        NumberOfSlotsActive--;
        lastClickedSender.soloCheckButton.DisableSmallButton();


        if (NumberOfSlotsActive == 0)
        {
            gameMaster.checkButton.GetComponent<MyUIToggle>().TurnOffButton();
        }
        else
        {

            if (NumberOfSlotsChecked == NumberOfSlotsActive)
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyToggle();
            }
            else
            {
                gameMaster.checkButton.GetComponent<MyUIToggle>().SillentyUntoggle();
            }
        }
    }

    /// <summary>
    /// Builds a line from sender to receiver. It goes straight if a raycast finds nothing in the
    /// way, otherwise as two segments meeting at a bend point. Player lines grow by tween and link
    /// both dots; answer lines (isTemporaryLine) are green, full size at once, and moved to
    /// ShowAllLinesContainer.
    /// </summary>
    public IEnumerator DrawLine(MatchDot _sender, MatchDot _receiver, bool isTemporaryLine)
    {
        Transform SenderTransform = _sender.transform;
        Transform ReceiverTransform = _receiver.transform;
        lineColor = Color.clear;
        targetToColor = null;
        RectTransform rectTransform = null;
        RectTransform rectTransform2 = null;
        Vector2 lineDistanceDelta = new Vector2(0f, 0f);
        Vector2 lineDistanceDelta2;
        newLine = Instantiate(DrawLinePrefab, LineContainer);
        rectTransform = newLine.GetComponent<RectTransform>();
        // The sender's colour is applied after the receiver's, so it wins when both have a visible
        // colour. A colour with zero alpha counts as none.
        if (_receiver.lineColor.a != 0f)
        {
            lineColor = _receiver.lineColor;
            newLine.GetComponent<Image>().color = lineColor;
        }
        if (_sender.lineColor.a != 0f)
        {
            lineColor = _sender.lineColor;
            newLine.GetComponent<Image>().color = lineColor;
        }
        if (_sender.colorItem != null)
        {
            targetToColor = _sender.colorItem;
        }
        else if (_receiver.colorItem != null)
        {
            targetToColor = _receiver.colorItem;
        }
        // The colour item is painted after 0.2 s, the same length as the line tween, and only when
        // both a colour and a target were found.
        if ((lineColor != Color.clear) && (targetToColor != null))
        {
            StartCoroutine(ColorInTarget_coroutine(lineColor, targetToColor));
        }
        Lines.Add(newLine);
        newLine.transform.position = SenderTransform.position;

        // The name uses the index the line now has in Lines.
        newLine.name = "Line" + (Lines.Count - 1).ToString();

        if (!isTemporaryLine)
        {
            _sender.lineConnected = newLine;
            // The link IDs come from the selection fields, not the arguments, which is why the
            // callers clear those fields only after this code has run.
            _sender.linkedID = lastClickedReceiver.ID;
            _receiver.lineConnected = newLine;
            _receiver.linkedID = lastClickedSender.ID;
        }
        else
        {
            newLine.GetComponent<Image>().color = ValrirexGreen;
        }

        Vector2 differenceNormalised = ((ReceiverTransform.GetComponent<RectTransform>().anchoredPosition) - (SenderTransform.GetComponent<RectTransform>().anchoredPosition)).normalized;

        float DistanceTo = Vector2.Distance(SenderTransform.GetComponent<RectTransform>().anchoredPosition, ReceiverTransform.GetComponent<RectTransform>().anchoredPosition);

        Vector2 _direction = (ReceiverTransform.position - SenderTransform.position).normalized;

        // The anchored distance times the canvas x scale gives the world length; the ray stops one
        // unit short of it.
        RaycastHit2D _hit = Physics2D.Raycast(SenderTransform.position, _direction, CanvasTransform.localScale.x * DistanceTo - 1);

        if (_hit.collider != null)
        {
            // Bend point: 42% of the way along x and 20 units below the receiver. Example: sender
            // (0,0), receiver (100,200) gives (42,180).
            float differenceOfX = (ReceiverTransform.GetComponent<RectTransform>().anchoredPosition.x - SenderTransform.GetComponent<RectTransform>().anchoredPosition.x) * 0.42f;

            Vector2 newposition = new Vector2(SenderTransform.GetComponent<RectTransform>().anchoredPosition.x + differenceOfX, ReceiverTransform.GetComponent<RectTransform>().anchoredPosition.y - 20f);

            // A bare object with a RectTransform under entries_Container turns the anchored bend
            // point into a world position for the second raycast and for placing the second
            // segment.
            GameObject emptyDot = new GameObject();

            emptyDot.name = "dadot";

            emptyDot.transform.SetParent(entries_Container.transform);
            emptyDot.AddComponent<RectTransform>();

            emptyDot.GetComponent<RectTransform>().anchoredPosition = newposition;

            float newDistanceTo = Vector2.Distance(SenderTransform.GetComponent<RectTransform>().anchoredPosition, newposition);
            _direction = (emptyDot.transform.position - SenderTransform.position).normalized;

            RaycastHit2D _hit2 = Physics2D.Raycast(SenderTransform.position, _direction, CanvasTransform.localScale.x * newDistanceTo - 1);

            // If the path to the bend is also blocked, the bend drops to 20 units below the sender
            // instead; the example above becomes (42,-20).
            if (_hit2.collider != null)
            {
                differenceOfX = (ReceiverTransform.GetComponent<RectTransform>().anchoredPosition.x - SenderTransform.GetComponent<RectTransform>().anchoredPosition.x) * 0.42f;

                newposition = new Vector2(SenderTransform.GetComponent<RectTransform>().anchoredPosition.x + differenceOfX, SenderTransform.GetComponent<RectTransform>().anchoredPosition.y - 20f);
                emptyDot.GetComponent<RectTransform>().anchoredPosition = newposition;

            }

            Vector2 differenceNormalisedLine1 = (newposition - SenderTransform.GetComponent<RectTransform>().anchoredPosition).normalized;

            float DistanceToLine1 = Vector2.Distance(SenderTransform.GetComponent<RectTransform>().anchoredPosition, newposition);

            // Segment angle in degrees from the direction; for (42,180) this is about 76.9.
            float rotZ1 = Mathf.Atan2(differenceNormalisedLine1.y, differenceNormalisedLine1.x) * Mathf.Rad2Deg;
            newLine.transform.localEulerAngles = new Vector3(0, 0, rotZ1);

            newLine2 = Instantiate(DrawLinePrefab, LineContainer);

            if (isTemporaryLine)
            {
                newLine2.GetComponent<Image>().color = ValrirexGreen;
            }


            newLine2.transform.position = emptyDot.transform.position;
            // The second segment reuses the first segment's name and is not added to Lines.
            newLine2.name = "Line" + (Lines.Count - 1).ToString();



            Vector2 differenceNormalisedLine2 = ((ReceiverTransform.GetComponent<RectTransform>().anchoredPosition) - (newposition)).normalized;

            float DistanceToLine2 = Vector2.Distance(newposition, ReceiverTransform.GetComponent<RectTransform>().anchoredPosition);

            float rotZ2 = Mathf.Atan2(differenceNormalisedLine2.y, differenceNormalisedLine2.x) * Mathf.Rad2Deg;
            newLine2.transform.localEulerAngles = new Vector3(0, 0, rotZ2);

            if (isTemporaryLine)
            {
                lineDistanceDelta = new Vector2(DistanceToLine1, 10f);
                lineDistanceDelta2 = new Vector2(DistanceToLine2, 10f);
                rectTransform.sizeDelta = lineDistanceDelta;
                rectTransform2 = newLine2.GetComponent<RectTransform>();
                rectTransform2.sizeDelta = lineDistanceDelta2;
                newLine.transform.SetParent(ShowAllLinesContainer);
                newLine2.transform.SetParent(ShowAllLinesContainer);

            }
            else
            {
                var seq = LeanTween.sequence();



                // The first segment grows to 2 units past the bend over 0.2 s, then the second
                // grows over the next 0.2 s.
                seq.append(LeanTween.value(newLine, 0, DistanceToLine1 + 2, .2f).setOnUpdate(LineIncrease));
                seq.append(LeanTween.value(newLine2, 0, DistanceToLine2, .2f).setOnUpdate(LineIncrease2));

                // Parenting under the first segment makes destroying the first line also destroy
                // this one.
                newLine2.transform.SetParent(newLine.transform);
            }

        }
        else
        {
            float rotZ = Mathf.Atan2(differenceNormalised.y, differenceNormalised.x) * Mathf.Rad2Deg;

            newLine.transform.localEulerAngles = new Vector3(0, 0, rotZ);
            if (isTemporaryLine)
            {
                lineDistanceDelta = new Vector2(DistanceTo, 10f);
                rectTransform.sizeDelta = lineDistanceDelta;
                newLine.transform.SetParent(ShowAllLinesContainer);
            }
            else
            {
                LeanTween.value(newLine, 0, DistanceTo, 0.2f).setOnUpdate(LineIncrease);
            }
        }
        // Everything above runs inside the StartCoroutine call, before this yield.
        yield return null;
    }
    /// <summary>
    /// Waits 0.2 s, then paints the target with the line colour.
    /// </summary>
    public IEnumerator ColorInTarget_coroutine(Color _lineColor, Image _targetToColor)
    {
        yield return new WaitForSeconds(0.2f);

        _targetToColor.color = _lineColor;
    }
    /// <summary>
    /// Tween callback that sets the width of the line in the newLine field, keeping its height at
    /// 10.
    /// </summary>
    public void LineIncrease(float width)
    {
        RectTransform rect = newLine.GetComponent<RectTransform>();
        Vector2 newsize = new Vector2(width, 10f);
        rect.sizeDelta = newsize;
    }
    public void LineIncrease2(float width)
    {
        newLine2.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 10f);
    }
    public void PlayCorrect()
    {

        // PlayOneShot plays over the clip already playing instead of replacing it.
        gameMaster.audioSource.PlayOneShot(Correct);

    }
    public void PlayWrong()
    {
        gameMaster.audioSource.PlayOneShot(Wrong);
    }
    /// <summary>
    /// Set by the first Celebrate call and never cleared here, so a celebration runs at most once
    /// per component.
    /// </summary>
    bool haveWeCelebrated;

    public void Celebrate()
    {
        if (haveWeCelebrated)
        {
            return;
        }
        haveWeCelebrated = true;
        StartCelebration();
    }

    public void StartCelebration()
    {
        // Does nothing if there is no TaskCelebrationManager on this same GameObject.
        TaskCelebrationManager celebrationManager = GetComponent<TaskCelebrationManager>(); // Get the TaskCelebrationManager component
        if (celebrationManager != null) // If the component is found
        {
            celebrationManager.StartCelebration(); // Start the celebration
        }
    }
}
