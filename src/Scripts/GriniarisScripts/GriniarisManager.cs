/*
 * Runs a board game in which each team moves a pawn around a loop of tiles numbered 0 to 13.
 * CreateThePlayers starts GeneratePlayers, which shows the arrows, pawns and team cards, records
 * each team's start tile and then calls StartGame. A turn runs PlayersUpkeep, then die placement,
 * then ReceiveDiceOrCoinResult with the roll, then MovePlayer, then CheckForWin. That leads to
 * either the celebration or a question whose close, through ReceiveAnswer or
 * ClickedOkInQuestionCanvas, calls EndOfPlayersTurn and the next PlayersUpkeep. A wrong answer
 * sets missTurn for that team, so its next upkeep plays the waking animation and passes the turn
 * on without a roll. All of these steps share activePlayerIndex and pawnPosition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GriniarisManager : MonoBehaviour, ICreatePlayers
{
    // Characters avatar pictures
    public List<Sprite> ListInGameOfAvatars = new List<Sprite>();

    // Pawns of 4 teams
    public List<GameObject> Pawns = new List<GameObject>();

    // Previous position of player's pawns
    public List<int> pawnPosition = new List<int>();

    /// <summary>
    /// One clip is picked per step with Random.Range(0, 3), so at least three clips are needed.
    /// </summary>
    public AudioClip[] TapSounds;

    public GameObject ClickAnimation;

    /// <summary>
    /// Anchored position of ClickAnimation captured in Awake and restored each time the effect is
    /// re-parented onto a moving pawn.
    /// </summary>
    private Vector2 clickAnimationPosition;

    // List of the player cards UI elements
    public List<GameObject> playerCards = new List<GameObject>();

    // Points at each game tile
    public List<Transform> dots = new List<Transform>();

    // Start position of pawn
    public int[] PlayerStartingIndex;

    public GameObject[] EntranceArrows;

    /// <summary>
    /// While a team is active its arrow ping-pongs toward ExitDots; the rest positions are saved in
    /// ExitArrowPositions.
    /// </summary>
    public GameObject[] ExitArrows;

    /// <summary>
    /// Starts at -1 so the first PlayersUpkeep advances it to team 0.
    /// </summary>
    private int activePlayerIndex = -1;
    public int numberOfPlayers = 1;

    /// <summary>
    /// Target of each team's exit arrow during its turn and of its pawn on a win.
    /// </summary>
    public GameObject[] ExitDots;

    /// <summary>
    /// Card scales for an inactive and for the active team; z stays 0.
    /// </summary>
    private Vector3 smallCardSize = new Vector3(0.5f, 0.5f, 0);
    private Vector3 largeCardSize = new Vector3(0.8f, 0.8f, 0);

    public DiceController dieController;

    /// <summary>
    /// Handle of the running move, so MovePlayer can stop it before starting another.
    /// </summary>
    IEnumerator MovePawnCoroutine;

    /// <summary>
    /// Per team; set when the pawn's last step ended offset on an occupied tile, so the next step
    /// leaves from that offset instead of the tile centre.
    /// </summary>
    bool[] needStartingOffset;
    /// <summary>
    /// Per-team offsets, indexed by team, that keep a pawn from covering another pawn on a shared
    /// tile.
    /// </summary>
    public Vector3[] variationVector = new Vector3[] { new Vector3(-23, 10, 0), new Vector3(16, -50, 0), new Vector3(60, -10, 0), new Vector3(-65, -30, 0) };

    /// <summary>
    /// Set by a wrong answer, then checked and cleared at that team's next upkeep.
    /// </summary>
    public bool[] missTurn;

    // For return back to position
    Vector3[] ExitArrowPositions;

    // Question canvas and TMP text
    public CanvasGroup questionCanvas;
    public Sprite[] questionImages;
    public string[] questionText;
    public Image questionImage;
    public TMP_Text questionTMP;

    /// <summary>
    /// One path per tile, indexed by destination tile; each step of a move follows the curve of the
    /// tile it lands on.
    /// </summary>
    public SumBezierCurves[] bezierCurve;

    private AudioSource audioSource;

    #region Sprites, sounds and single scaties
    public Image honeyImage;
    public TMP_Text Honeytext;
    public Image HoneyWhiteBackground;

    public List<Sprite> honeySleepingFrames = new List<Sprite>();
    public List<Sprite> honeyWakingFrames = new List<Sprite>();

    /// <summary>
    /// Cached waits reused per animation frame: 0.1 s for the sleeping frames and 0.22 s for the
    /// waking frames.
    /// </summary>
    WaitForSeconds pointZeroOne = new WaitForSeconds(0.1f);
    WaitForSeconds pointZeroFour = new WaitForSeconds(0.22f);
    #endregion
    public MusicButton musicButton;

    /// <summary>
    /// Needs an AudioSource on this object; ClickAnimation's starting anchored position is read
    /// before it is ever moved under a pawn.
    /// </summary>
    public void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        clickAnimationPosition = ClickAnimation.transform.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start()
    {
        // goStraightToTent is set to the opposite of isGameMode.
        if (BookNavigation.isGameMode)
        {
            BookNavigation.goStraightToTent = false;
        }
        else
        {
            BookNavigation.goStraightToTent = true;
        }
    }

    public void ChangeInNumberOfPossibleAnswers(int possibleAnswers)
    {
    }

    /// <summary>
    /// Keeps the team avatars, whose count becomes numberOfPlayers, and starts the timed setup.
    /// </summary>
    public void CreateThePlayers(List<Sprite> TeamAvatars)
    {
        ListInGameOfAvatars = TeamAvatars;
        StartCoroutine(GeneratePlayers());
    }

    public void SetTimeLimit(int timeLimit)
    {
    }

    /// <summary>
    /// Shows the arrows, then one pawn and card every 0.5 s, then tweens every pawn to its start
    /// tile. EntranceArrows, ExitArrows, Pawns, playerCards and PlayerStartingIndex need at least
    /// as many entries as there are avatars.
    /// </summary>
    public IEnumerator GeneratePlayers()
    {
        // Show arrow for every player
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            EntranceArrows[i].SetActive(true);
            ExitArrows[i].SetActive(true);
        }
        yield return new WaitForSeconds(1.6f);

        // Set Pawns active and team names
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            Pawns[i].SetActive(true);
            // Card children are used by position: 1 is the avatar image, 2 the team name text and
            // 3 the missed-turn badge used by the Honey animations.
            playerCards[i].transform.GetChild(1).GetComponent<Image>().sprite = ListInGameOfAvatars[i];
            playerCards[i].transform.GetChild(2).GetComponent<TMP_Text>().text = "Team " + ListInGameOfAvatars[i].name;
            playerCards[i].SetActive(true);

            pawnPosition.Add(PlayerStartingIndex[i]);

            yield return new WaitForSeconds(0.5f);
        }

        yield return null;

        // The per-team arrays are sized only here, so nothing that reads missTurn or
        // needStartingOffset may run before this point.
        numberOfPlayers = ListInGameOfAvatars.Count;

        needStartingOffset = new bool[numberOfPlayers];

        ExitArrowPositions = new Vector3[numberOfPlayers];

        missTurn = new bool[numberOfPlayers];

        // Move all pawns on their start position
        for (int a = 0; a < numberOfPlayers; a++)
        {
            LeanTween.move(Pawns[a], dots[PlayerStartingIndex[a]], 0.8f).setEaseInOutCubic();

            // Read before any turn starts this arrow's ping-pong, so EndOfPlayersTurn can return
            // the arrow here.
            ExitArrowPositions[a] = ExitArrows[a].transform.position;

            missTurn[a] = false;
        }

        yield return new WaitForSeconds(1.2f);

        StartGame();
    }

    public void StartGame()
    {
        PlayersUpkeep();
    }

    /// <summary>
    /// Advances to the next team, wrapping after the last one, enlarges its card and ping-pongs its
    /// exit arrow with no loop limit (-1) until EndOfPlayersTurn cancels it. A team flagged in
    /// missTurn gets the flag and the badge cleared and skips the roll. Any other team gets the die
    /// placed.
    /// </summary>
    private void PlayersUpkeep()
    {
        activePlayerIndex++;

        // If the iterator has reach the last player cycle back to the first
        if (activePlayerIndex == numberOfPlayers)
        {
            activePlayerIndex = 0;
        }

        // Cancelling first stops a shrink tween left over from this card's previous turn from
        // fighting the enlarge.
        LeanTween.cancel(playerCards[activePlayerIndex]);
        LeanTween.scale(playerCards[activePlayerIndex], largeCardSize, 0.4f).setEaseInOutExpo();
        LeanTween.move(ExitArrows[activePlayerIndex], ExitDots[activePlayerIndex].transform.transform.position, 1f).setEaseInExpo().setLoopPingPong(-1);

        if (missTurn[activePlayerIndex])
        {
            playerCards[activePlayerIndex].transform.GetChild(3).gameObject.SetActive(false);

            missTurn[activePlayerIndex] = false;

            StartCoroutine(PlayerSkipsTurn());

            return;
        }

        dieController.PlaceDie();
    }

    /// <summary>
    /// The fixed 5 s wait covers the waking animation before the turn passes on.
    /// </summary>
    IEnumerator PlayerSkipsTurn()
    {

        StartCoroutine(PlayAnimationHoneyWaking_coroutine());

        // Wait for animation to finish
        yield return new WaitForSeconds(5f);

        EndOfPlayersTurn();

        PlayersUpkeep();
    }

    /// <summary>
    /// Stopping the stored coroutine first means only one move steps a pawn at a time.
    /// </summary>
    public void MovePlayer(int amount)
    {
        if (MovePawnCoroutine != null)
        {
            StopCoroutine(MovePawnCoroutine);
        }

        MovePawnCoroutine = MovePawn_coroutine(amount);

        StartCoroutine(MovePawnCoroutine);
    }

    /// <summary>
    /// Steps the active pawn one tile every 0.8 s (0.4 + 0.3 + 0.1) and stores the landing tile
    /// only after the last step. After tile 13 the index restarts from 0. From tile 12 with amount
    /// 4, the steps land on 13, 0, 1 and 2, so pawnPosition becomes 2.
    /// </summary>
    IEnumerator MovePawn_coroutine(int amount)
    {
        yield return new WaitForSeconds(0.8f);

        // As the last sibling, the pawn draws over the other UI pawns.
        Pawns[activePlayerIndex].transform.SetAsLastSibling();

        int overflow = -1;
        int index = 0;

        for (int i = pawnPosition[activePlayerIndex]; i < pawnPosition[activePlayerIndex] + amount; i++)
        {
            if (i + 1 > 13)
            {
                index = ++overflow;
            }
            else
            {
                index = i + 1;
            }

            // Check if its captured by a player
            bool noCapture = true;
            // A tile counts as occupied if any team's stored tile equals it, including the moving
            // team's own stored tile, which still holds the tile it left.
            for (int a = 0; a < numberOfPlayers; a++)
            {
                if (pawnPosition[a] == index)
                {
                    noCapture = false;
                }

            }

            // Move pawns to new position
            if (noCapture)
            {
                // Move with starting offset
                if (needStartingOffset[activePlayerIndex])
                {
                    // Leaves from the offset kept from the previous shared tile and ends on the
                    // tile centre, so the flag is cleared.
                    LeanTween.move(Pawns[activePlayerIndex], bezierCurve[index].GetBezierCurvePathWithStartOffset(variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();

                    needStartingOffset[activePlayerIndex] = false;
                }
                // Normal move
                else
                {
                    LeanTween.move(Pawns[activePlayerIndex], bezierCurve[index].GetBezierCurvePath(), 0.7f).setEaseInOutQuad();
                }

                // One ping-pong loop grows the pawn to 1.1 and back over about 0.7 s, in step with
                // the move.
                LeanTween.scale(Pawns[activePlayerIndex], Vector3.one * 1.1f, 0.35f).setEaseInOutQuad().setLoopPingPong(1);
            }
            else
            {

                // Move with starting offset
                if (needStartingOffset[activePlayerIndex])
                {
                    // Leaves from the previous offset and also ends offset by this team's vector
                    // so it does not cover the pawn already on the tile.
                    LeanTween.move(Pawns[activePlayerIndex], bezierCurve[index].GetBezierCurvePathWithStartAndEndOffset(variationVector[activePlayerIndex], variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();
                }
                // Normal move
                else
                {
                    LeanTween.move(Pawns[activePlayerIndex], bezierCurve[index].GetBezierCurvePathWithEndOffset(variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();
                }

                LeanTween.scale(Pawns[activePlayerIndex], Vector3.one * 1.1f, 0.35f).setEaseInOutQuad().setLoopPingPong(1);

                // Remembers the offset so the next step leaves from where this one stopped.
                needStartingOffset[activePlayerIndex] = true;
            }

            // Wait for move to complete
            yield return new WaitForSeconds(0.4f);

            audioSource.PlayOneShot(TapSounds[UnityEngine.Random.Range(0, 3)]);

            yield return new WaitForSeconds(0.3f);

            // The single click effect is moved under the pawn on every step and reset to its saved
            // local position.
            ClickAnimation.transform.SetParent(Pawns[activePlayerIndex].transform);
            ClickAnimation.transform.GetComponent<RectTransform>().anchoredPosition = clickAnimationPosition;
            ClickAnimation.SetActive(true);

            yield return new WaitForSeconds(0.1f);
        }

        pawnPosition[activePlayerIndex] = index;

        float time = CheckForWin();

        yield return new WaitForSeconds(time);
    }

    // Check if player reached end
    private float CheckForWin()
    {
        // A win is landing exactly back on the team's own start tile after a lap; otherwise the
        // question for the landing tile is shown. The returned wait is 0 in both cases.
        float time = 0;

        if (pawnPosition[activePlayerIndex] == PlayerStartingIndex[activePlayerIndex])
        {
            StartCoroutine(StartCelebration());

            return time;
        }
        else
        {
            AskQuestion();
        }

        return time;
    }

    /// <summary>
    /// questionImages and questionText are indexed by tile, so each needs an entry for every tile a
    /// pawn can land on. The canvas is made interactive and then faded in over 0.4 s.
    /// </summary>
    public void AskQuestion()
    {
        questionImage.sprite = questionImages[pawnPosition[activePlayerIndex]];
        questionTMP.text = questionText[pawnPosition[activePlayerIndex]];

        questionCanvas.interactable = true;
        questionCanvas.blocksRaycasts = true;

        LeanTween.value(questionCanvas.gameObject, 0, 1, 0.4f).setOnUpdate((float val) => {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();
    }

    /// <summary>
    /// Fades the question out and ends the turn. A wrong answer marks the team to miss its next
    /// turn and delays the turn change by 3.7 s so the sleeping animation plays first.
    /// </summary>
    public void ReceiveAnswer(bool answer)
    {
        questionCanvas.interactable = false;
        questionCanvas.blocksRaycasts = false;

        LeanTween.value(questionCanvas.gameObject, 1, 0, 0.4f).setOnUpdate((float val) => {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();

        // If the answer was wrong skip the next turn
        if (!answer)
        {
            missTurn[activePlayerIndex] = true;

            StartCoroutine(PlayAnimationHoneySleeping_coroutine());

            // Invoke finds these methods by their name string, so renaming EndOfPlayersTurn or
            // PlayersUpkeep would silently stop these calls.
            Invoke("EndOfPlayersTurn", 3.7f);

            Invoke("PlayersUpkeep", 3.7f);

            return;
        }
        else
        {
            missTurn[activePlayerIndex] = false;
        }

        EndOfPlayersTurn();

        PlayersUpkeep();
    }

    /// <summary>
    /// Closes the question without judging an answer, so missTurn stays as it was.
    /// </summary>
    public void ClickedOkInQuestionCanvas()
    {
        questionCanvas.interactable = false;
        questionCanvas.blocksRaycasts = false;

        LeanTween.value(questionCanvas.gameObject, 1, 0, 0.4f).setOnUpdate((float val) => {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();

        EndOfPlayersTurn();

        PlayersUpkeep();
    }

    /// <summary>
    /// Undoes the highlight from PlayersUpkeep by shrinking the card, cancelling the arrow
    /// ping-pong and returning the arrow to the rest position saved in GeneratePlayers.
    /// </summary>
    private void EndOfPlayersTurn()
    {
        LeanTween.scale(playerCards[activePlayerIndex], smallCardSize, 0.4f).setEaseInOutExpo();
        LeanTween.cancel(ExitArrows[activePlayerIndex]);
        LeanTween.move(ExitArrows[activePlayerIndex], ExitArrowPositions[activePlayerIndex], 0.3f);
    }

    /// <summary>
    /// Applies only when the pawn is below its start tile and fewer than 6 tiles from it. Then a
    /// 1-in-3 draw replaces the roll with the exact distance and shows it through FakeRoll;
    /// otherwise a roll that overshoots ends the turn without a move. Example: start 10, pawn on 7,
    /// roll 5 gives 12 &gt; 10, so the turn passes; a successful draw would have made the value 3.
    /// </summary>
    public void ReceiveDiceOrCoinResult(int value)
    {

        // In case the player is one die roll away from reaching the goal,there is a 33% chance that he will be auto placed to the goal
        bool TryToRollTheLastOne = false;

        if (pawnPosition[activePlayerIndex] < PlayerStartingIndex[activePlayerIndex] && PlayerStartingIndex[activePlayerIndex] - pawnPosition[activePlayerIndex] < 6)
        {
            if (Random.Range(0, 3) == 0)
            {
                value = PlayerStartingIndex[activePlayerIndex] - pawnPosition[activePlayerIndex];

                dieController.FakeRoll(value);
            }
            else
            {
                if (value + pawnPosition[activePlayerIndex] > PlayerStartingIndex[activePlayerIndex])
                {
                    TryToRollTheLastOne = true;
                }
            }
        }
       
        // Continue
        if (!TryToRollTheLastOne)
        {
            MovePlayer(value);
        }
        // Skip to the next player in queue
        else
        {
            EndOfPlayersTurn();
            PlayersUpkeep();
        }
    }

    /// <summary>
    /// Ends play for the active team. The music button and die are destroyed, so no further roll
    /// can be placed, and the pawn moves to its exit dot and bounces. The ICelebration component
    /// that must be on this object then takes over with the winning card.
    /// </summary>
    public IEnumerator StartCelebration()
    {
        musicButton.ExternalStop();
        Destroy(musicButton.gameObject);

        LeanTween.move(Pawns[activePlayerIndex], ExitDots[activePlayerIndex].transform.position, 1f);
        Destroy(dieController.gameObject);

        yield return new WaitForSeconds(1f);

        LeanTween.moveLocalY(Pawns[activePlayerIndex], 440, 0.4f).setEaseInBounce().setDelay(0.4f).setLoopPingPong(4);

        yield return new WaitForSeconds(0.4f);

        GetComponent<ICelebration>().StartCelebration(playerCards[activePlayerIndex]);
    }

    /// <summary>
    /// Plays the sleeping frames forward, backward and forward again at 0.1 s each. It then shrinks
    /// Honey to 0.818 and flies it onto the card's badge (child 3), which is shown in its place.
    /// </summary>
    IEnumerator PlayAnimationHoneySleeping_coroutine()
    {
        Honeytext.text = "You miss your next turn.";

        Honeytext.enabled = true;
        HoneyWhiteBackground.enabled = true;

        honeyImage.rectTransform.anchoredPosition = Vector2.zero;
        honeyImage.transform.localScale = Vector3.one;
        honeyImage.sprite = honeySleepingFrames[0];

        honeyImage.SetNativeSize();

        honeyImage.enabled = true;

        for (int i = 0; i < honeySleepingFrames.Count; i++)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
        }

        for (int i = honeySleepingFrames.Count - 1; i >= 0; i--)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
        }

        for (int i = 0; i < honeySleepingFrames.Count; i++)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
        }

        Honeytext.enabled = false;
        HoneyWhiteBackground.enabled = false;

        LeanTween.scale(honeyImage.gameObject, Vector3.one * 0.818f, 0.6f);

        LeanTween.move(honeyImage.gameObject, playerCards[activePlayerIndex].transform.GetChild(3).transform.position, 0.6f);

        yield return new WaitForSeconds(0.6f);

        playerCards[activePlayerIndex].transform.GetChild(3).gameObject.SetActive(true);

        honeyImage.enabled = false;
    }

    /// <summary>
    /// Reverses the sleeping animation: starts at the badge's position and scale, grows back to
    /// full size at the centre, then plays the waking frames at 0.22 s each.
    /// </summary>
    IEnumerator PlayAnimationHoneyWaking_coroutine()
    {
        Honeytext.text = "You miss this turn.";

        Honeytext.enabled = true;
        HoneyWhiteBackground.enabled = true;

        honeyImage.transform.position = playerCards[activePlayerIndex].transform.GetChild(3).transform.position;
        honeyImage.transform.localScale = Vector3.one * 0.818f;
        honeyImage.sprite = honeyWakingFrames[0];

        honeyImage.SetNativeSize();
        honeyImage.enabled = true;

        LeanTween.scale(honeyImage.gameObject, Vector3.one, 0.4f);
        // Anchored position zero is the same spot the sleeping animation starts from.
        LeanTween.move(honeyImage.transform as RectTransform, Vector2.zero, 0.4f);

        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < honeyWakingFrames.Count; i++)
        {
            honeyImage.sprite = honeyWakingFrames[i];
            yield return pointZeroFour;
        }

        yield return pointZeroFour;

        honeyImage.enabled = false;

        Honeytext.enabled = false;
        HoneyWhiteBackground.enabled = false;
    }
}
