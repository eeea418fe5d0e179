/*
 * Runs a board race for up to four teams. CreateThePlayers stores the avatars, and GeneratePlayers
 * then reveals one pawn and card per team. Turns cycle through PlayersUpkeep, which enlarges the
 * active card and places the die. A roll arrives through ReceiveDiceOrCoinResult, and
 * MovePawn_coroutine hops the pawn square by square along Bezier curves, after which
 * CheckForInteraction applies water jumps forward or snake slides back. Reaching square 24 exactly
 * starts the celebration; otherwise a question for the square is shown, and its OK button ends the
 * turn. The per-player lists pawnPosition and needStartingOffset are shared by all these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnakesAndLaddersManager : MonoBehaviour, ICreatePlayers    
{
    /// <summary>
    /// Replaced by CreateThePlayers; its count sets how many pawns and cards are shown and becomes
    /// numberOfPlayers.
    /// </summary>
    public List<Sprite> ListInGameOfAvatars = new List<Sprite>();    
    public List<GameObject> Pawns = new List<GameObject>();
    /// <summary>
    /// One entry per player, filled by GeneratePlayers with 0, the start before square 1.
    /// </summary>
    public List<int> pawnPosition = new List<int>();
    public List<GameObject> playerCards = new List<GameObject>();

    /// <summary>
    /// Board squares, where square n uses dots[n-1]; for example, the water jump to square 12
    /// targets dots[11].
    /// </summary>
    public List<Transform> dots = new List<Transform>();

    /// <summary>
    /// Starts at -1 so the first PlayersUpkeep advances it to player 0.
    /// </summary>
    int activePlayerIndex = -1;
    public int numberOfPlayers = 1;
    Vector3 smallCardSize = new Vector3(0.5f,0.5f,0);
    Vector3 largeCardSize = new Vector3(0.8f,0.8f,0);
    /// <summary>
    /// Per-player offset used when a pawn shares a square, so stacked pawns stay visible; it is
    /// indexed by player, so only four players can use it.
    /// </summary>
    public Vector3[] variationVector = { new Vector3(-23, 10, 0), new Vector3(16, -50, 0), new Vector3(60, -10, 0), new Vector3(-65, -30, 0)};


    public AudioClip[] TapSounds;

    public GameObject ClickAnimation;
    /// <summary>
    /// Rest position of the click animation, restored after each time it is reparented onto a pawn.
    /// </summary>
    Vector2 clickAnimationPosition;

    public DiceController dieController;
    public GameObject[] waterSpray;
    public List<Sprite> questionImages = new List<Sprite>();

    /// <summary>
    /// SnakePath[0], [1] and [2] are the slides used for squares 5, 10 and 20; bezierCurve[i] is
    /// the hop from square i to i+1.
    /// </summary>
    public SumBezierCurves[] SnakePath;
    public SumBezierCurves[] bezierCurve;

    AudioSource audioSource;

    public void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        // Read here, before any step reparents the animation and changes its anchored position.
        clickAnimationPosition = (ClickAnimation.transform as RectTransform).anchoredPosition;
    }

    public void Start()
    {
        // goStraightToTent is set to the opposite of isGameMode.
        if(BookNavigation.isGameMode)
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

    public void CreateThePlayers(List<Sprite> TeamAvatars)
    {
        
        ListInGameOfAvatars = TeamAvatars;
        StartCoroutine(GeneratePlayers());
    }

    public void SetTimeLimit(int timeLimit)
    {
        
    }


    public IEnumerator GeneratePlayers()
    {
        // Waits 2 s, then reveals one team every 0.5 s; with three teams the game starts after
        // about 3.5 s.
        yield return new WaitForSeconds(2);
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {            
            Pawns[i].SetActive(true);
            // Expects child 1 of each card to hold the avatar Image and child 2 to hold the name
            // text.
            playerCards[i].transform.GetChild(1).GetComponent<Image>().sprite = ListInGameOfAvatars[i];
            playerCards[i].transform.GetChild(2).GetComponent<TMPro.TMP_Text>().text = "Team " + ListInGameOfAvatars[i].name;
            playerCards[i].SetActive(true);
            pawnPosition.Add(0);

            yield return new WaitForSeconds(0.5f);
        }
        yield return null;
        numberOfPlayers = ListInGameOfAvatars.Count;
        // Sized once the player count is known; the move coroutine reads it from the first roll
        // on.
        needStartingOffset = new bool[numberOfPlayers];
        StartGame();
    }


    public void StartGame()
    {
        PlayersUpkeep();
    }

    void PlayersUpkeep()
    {
        // With three players, the index goes 0, 1, 2, then 3, which wraps back to 0.
        activePlayerIndex++;
        if (activePlayerIndex == numberOfPlayers)
        {
            activePlayerIndex = 0;
        }
        // Cancels the card's shrink tween from the previous turn so the grow tween is not
        // overridden.
        LeanTween.cancel(playerCards[activePlayerIndex]);
        LeanTween.scale(playerCards[activePlayerIndex], largeCardSize, 0.4f).setEaseInOutExpo();

        // The move starts only when the result comes back through ReceiveDiceOrCoinResult.
        dieController.PlaceDie();

    }

    /// <summary>
    /// Holds the running move so that a new roll stops it instead of running two moves at once.
    /// </summary>
    IEnumerator MovePawnCoroutine;
    public void MovePlayer(int amount)
    {
        
        // A stopped move leaves pawnPosition unchanged, because the position is only updated after
        // all hops.
        if (MovePawnCoroutine != null)
        {
            StopCoroutine(MovePawnCoroutine);
        }
        
        MovePawnCoroutine = MovePawn_coroutine(amount);
        StartCoroutine(MovePawnCoroutine);
    }
    
    /// <summary>
    /// True while the pawn rests at its offset beside another pawn, so its next path must start
    /// from that offset.
    /// </summary>
    bool[] needStartingOffset;
    IEnumerator MovePawn_coroutine(int amount)
    {            
        yield return new WaitForSeconds(0.8f);
        // Puts the moving pawn last among its siblings so it draws over the others.
        Pawns[activePlayerIndex].transform.SetAsLastSibling();
        // From square 21, a roll of 3 reaches 24 and moves; a roll of 4 would give 25, so the turn
        // passes without moving.
        if (pawnPosition[activePlayerIndex] + amount <= 24)
        {
            // Each pass moves one square: i is the square being left and i+1 the destination. The
            // active pawn's own entry still holds its start square, so the occupancy check below
            // never matches it.
            for (int i = pawnPosition[activePlayerIndex]; i < pawnPosition[activePlayerIndex]+amount; i++)
            {
                LeanTween.cancel(Pawns[activePlayerIndex]);

                //check if there are any pawns at the destination
                bool foundDestinationEmpty = true;
                for (int j = 0; j < numberOfPlayers; j++)
                {
                    if (pawnPosition[j] == i+1)
                    {
                        foundDestinationEmpty = false;

                    }
                }
           
               
                // On a free square the pawn ends at the centre and clears its offset flag; on an
                // occupied square it ends at its offset and sets the flag.
                if (foundDestinationEmpty)
                {
                    if (needStartingOffset[activePlayerIndex])
                    {
                        LeanTween.move(Pawns[activePlayerIndex], bezierCurve[i].GetBezierCurvePathWithStartOffset(variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();
                        needStartingOffset[activePlayerIndex] = false;
                    }
                    else
                    {
                        LeanTween.move(Pawns[activePlayerIndex], bezierCurve[i].GetBezierCurvePath(), 0.7f).setEaseInOutQuad();
                    }
                    // Grows the pawn to 1.1 and back once during the hop.
                    LeanTween.scale(Pawns[activePlayerIndex], Vector3.one * 1.1f, 0.35f).setEaseInOutQuad().setLoopPingPong(1);
                }
                else
                {

                    if (needStartingOffset[activePlayerIndex])
                    {
                        LeanTween.move(Pawns[activePlayerIndex], bezierCurve[i].GetBezierCurvePathWithStartAndEndOffset(variationVector[activePlayerIndex], variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();
                    }
                    else
                    {
                        LeanTween.move(Pawns[activePlayerIndex], bezierCurve[i].GetBezierCurvePathWithEndOffset(variationVector[activePlayerIndex]), 0.7f).setEaseInOutQuad();
                    }
                        LeanTween.scale(Pawns[activePlayerIndex], Vector3.one * 1.1f, 0.35f).setEaseInOutQuad().setLoopPingPong(1);
                    needStartingOffset[activePlayerIndex] = true;
                }
                // Each square takes 0.4 + 0.3 + 0.1 = 0.8 s, which is longer than the 0.7 s move
                // tween.
                yield return new WaitForSeconds(0.4f);

                // play footstep sound and animation
                audioSource.PlayOneShot(TapSounds[Random.Range(0,3)]);
                yield return new WaitForSeconds(0.3f);
                // Attaches the tap animation to the pawn so it plays at the pawn's new spot.
                ClickAnimation.transform.SetParent(Pawns[activePlayerIndex].transform);
                (ClickAnimation.transform as RectTransform).anchoredPosition = clickAnimationPosition;
                
                ClickAnimation.SetActive(true);
                yield return new WaitForSeconds(0.1f);

                
            }
            // For example, 4 plus a roll of 3 gives 7, which CheckForInteraction then turns into
            // 12.
            pawnPosition[activePlayerIndex] += amount;

            // May change pawnPosition again, and returns how long to wait for that animation.
            float extraTimeToPass = CheckForInteraction();

            yield return new WaitForSeconds(extraTimeToPass);
            // Checked after the interaction, so a jump or slide that leads to 24 also triggers the
            // celebration.
            if(pawnPosition[activePlayerIndex] == 24)
            {
                StartCelebration();
            }
            else
            {
                AskQuestion();
            }
            
        }
        else
        {
            // After an overshoot, the card shrinks and the next player's upkeep starts at once.
            EndOfPlayersTurn();
            PlayersUpkeep();

        }
        
    }

    /// <summary>
    /// Maps landing squares to new squares: water jumps 7→12, 13→16 and 18→21, snakes 5→3, 10→8 and
    /// 20→19. pawnPosition is written first, so the occupancy checks compare against the new
    /// square. The return value is the wait time: 1.3 s for water, 1.8 s for snakes, and 0
    /// otherwise.
    /// </summary>
    float CheckForInteraction()
    {
        bool foundDestinationEmpty = true;
        float extraTime = 0;
        switch (pawnPosition[activePlayerIndex])
        {
            case 7:
                // water movement stuff
                pawnPosition[activePlayerIndex] = 12;
                audioSource.PlayOneShot(watersplash);
                // The sequence first bounces the pawn onto the target dot, then optionally slides
                // it to its offset.
                LTSeq mySeqence = LeanTween.sequence(true);
                
                mySeqence.append(LeanTween.move(Pawns[activePlayerIndex], dots[11].position, 0.4f).setEaseOutBounce());
                for (int j = 0; j < numberOfPlayers; j++)
                {
                    // The active player must be skipped here, because its entry already equals the
                    // target square.
                    if (j != activePlayerIndex && pawnPosition[j] == pawnPosition[activePlayerIndex])
                    {
                        foundDestinationEmpty = false;

                    }
                }
                if (!foundDestinationEmpty)
                {
                    // If the target is occupied, after 0.3 s the pawn moves to its offset, and the
                    // flag makes its next hop start from there.
                    mySeqence.append(LeanTween.move(Pawns[activePlayerIndex], dots[11].position + variationVector[activePlayerIndex], 1.5f).setDelay(0.3f));
                    needStartingOffset[activePlayerIndex] = true;
                }
                extraTime = 1.3f;
                // Each water square turns on its own spray: index 0 for square 7, 1 for 13 and 2
                // for 18.
                waterSpray[0].SetActive(true);
                break;

            case 13:
                // water movement stuff
                pawnPosition[activePlayerIndex] = 16;
                audioSource.PlayOneShot(watersplash);
                LTSeq mySeqence2 = LeanTween.sequence(true);
                
                mySeqence2.append(LeanTween.move(Pawns[activePlayerIndex], dots[15].position, 0.4f).setEaseOutBounce());
                for (int j = 0; j < numberOfPlayers; j++)
                {
                    if (j != activePlayerIndex && pawnPosition[j] == pawnPosition[activePlayerIndex])
                    {
                        foundDestinationEmpty = false;

                    }
                }
                if (!foundDestinationEmpty)
                {
                    mySeqence2.append(LeanTween.move(Pawns[activePlayerIndex], dots[15].position + variationVector[activePlayerIndex], 1.5f).setDelay(0.3f));
                    needStartingOffset[activePlayerIndex] = true;
                }
                extraTime = 1.3f;
                waterSpray[1].SetActive(true);
                break;

            case 18:
                // water movement stuff
                pawnPosition[activePlayerIndex] = 21;
                audioSource.PlayOneShot(watersplash);
                LTSeq mySeqence3 = LeanTween.sequence(true);
                
                mySeqence3.append(LeanTween.move(Pawns[activePlayerIndex], dots[20].position, 0.4f).setEaseOutBounce());
                for (int j = 0; j < numberOfPlayers; j++)
                {
                    if (j != activePlayerIndex && pawnPosition[j] == pawnPosition[activePlayerIndex])
                    {
                        foundDestinationEmpty = false;

                    }
                }
                if (!foundDestinationEmpty)
                {
                    mySeqence3.append(LeanTween.move(Pawns[activePlayerIndex], dots[20].position + variationVector[activePlayerIndex], 1.5f).setDelay(0.3f));
                    needStartingOffset[activePlayerIndex] = true;
                }
                extraTime = 1.3f;
                waterSpray[2].SetActive(true);
                break;

            case 5:
                // snake movement stuff
                pawnPosition[activePlayerIndex] = 3;
                audioSource.PlayOneShot(snakehiss);
                extraTime = 1.8f;

                for (int j = 0; j < numberOfPlayers; j++)
                {
                    if (j != activePlayerIndex && pawnPosition[j] == pawnPosition[activePlayerIndex])
                    {
                        foundDestinationEmpty = false;

                    }
                }
                // For the snake on square 5, the slide ends either at square 3's centre or at the
                // player's offset, depending on occupancy.
                if (foundDestinationEmpty)
                {
                    LeanTween.move(Pawns[activePlayerIndex], SnakePath[0].GetBezierCurvePath(), 1.5f).setEaseOutQuad();
                }
                else
                {
                    LeanTween.move(Pawns[activePlayerIndex], SnakePath[0].GetBezierCurvePathWithEndOffset(variationVector[activePlayerIndex]), 1.5f).setEaseOutQuad();    
                }
                break;
            case 10:
                // snake movement stuff
                audioSource.PlayOneShot(snakehiss);
                pawnPosition[activePlayerIndex] = 8;
                extraTime = 1.8f;
                LTSeq mySeqence5 = LeanTween.sequence(true);
                mySeqence5.append(LeanTween.move(Pawns[activePlayerIndex], SnakePath[1].GetBezierCurvePath(), 1.5f).setEaseOutQuad());
                break;
            case 20:
                // snake movement stuff
                pawnPosition[activePlayerIndex] = 19;
                audioSource.PlayOneShot(snakehiss);
                extraTime = 1.8f;
                LTSeq mySeqence6 = LeanTween.sequence(true);
                mySeqence6.append(LeanTween.move(Pawns[activePlayerIndex], SnakePath[2].GetBezierCurvePath(), 1.5f).setEaseOutQuad());
                break;     

            default:
                break;
        }
        
        
        return extraTime;
    }
    public CanvasGroup questionCanvas;
    public Image questionImage;
    public void AskQuestion()
    {
        // The image is picked by square number, so the list needs entries at least up to index 23;
        // square 24 goes to the celebration instead.
        questionImage.sprite = questionImages[pawnPosition[activePlayerIndex]];
        questionCanvas.interactable = true;
        questionCanvas.blocksRaycasts = true;
        // Fades the question in over 0.4 s; input is enabled first so the OK button works during
        // the fade.
        LeanTween.value(questionCanvas.gameObject, 0, 1, 0.4f).setOnUpdate((float val) =>
        {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();
    }

    /// <summary>
    /// Turns off input at once, fades the question out, then passes the turn to the next player.
    /// </summary>
    public void ClickedOkInQuestionCanvas()
    {      
        questionCanvas.interactable = false;
        questionCanvas.blocksRaycasts = false;
        LeanTween.value(questionCanvas.gameObject, 1, 0, 0.4f).setOnUpdate((float val) =>
        {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();
        EndOfPlayersTurn();
        PlayersUpkeep();

    }

    void EndOfPlayersTurn()
    {
        LeanTween.scale(playerCards[activePlayerIndex], smallCardSize, 0.4f).setEaseInOutExpo();
    }

    /// <summary>
    /// Feeds the roll straight into a new move for the active player.
    /// </summary>
    public void ReceiveDiceOrCoinResult(int value)
    {
        MovePlayer(value);
    }

    
    
    public AudioClip watersplash;
    public AudioClip snakehiss;
    public MusicButton musicButton;
    /// <summary>
    /// Ends play: stops and removes the music button, destroys the die so no new turns can start,
    /// bounces the winner's pawn, and passes its card to the ICelebration component on this object.
    /// </summary>
    public void StartCelebration()
    {
        musicButton.ExternalStop();
        Destroy(musicButton.gameObject);
        Destroy(dieController.gameObject);
        

        // Lifts the pawn to local y 440 after 0.4 s and ping-pongs it 4 times.
        LeanTween.moveLocalY(Pawns[activePlayerIndex], 440, 0.4f).setEaseInBounce().setDelay(0.4f).setLoopPingPong(4);

        GetComponent<ICelebration>().StartCelebration(playerCards[activePlayerIndex]);
    }
}
