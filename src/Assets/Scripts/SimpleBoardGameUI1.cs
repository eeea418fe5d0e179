/*
 * Runs a turn-based board game for teams. CreateThePlayers starts GeneratePlayers, which reveals a
 * pawn and a card per team and then starts the game. PlayersUpkeep passes the turn to the next
 * player and either skips them or asks CoinController for a coin. MovePlayer walks the pawn dot by
 * dot, then AskQuestion shows the question for the new board position. ReceiveAnswer passes the
 * turn, marking a wrong answer as a missed next turn. Reaching dot 29 triggers the celebration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SimpleBoardGameUI1 : MonoBehaviour, ICreatePlayers
{
    public List<Sprite> ListInGameOfAvatars = new List<Sprite>();
    /// <summary>
    /// missTurn, pawnPosition and pawnsDotPosition are parallel lists indexed by ActivePlayerIndex.
    /// pawnPosition counts board positions and indexes the questions, while pawnsDotPosition counts
    /// dots along the path.
    /// </summary>
    public List<bool> missTurn = new List<bool>();
    public List<GameObject> Pawns = new List<GameObject>();

    public List<int> pawnPosition = new List<int>();
    /// <summary>
    /// Entry p is the number of dots between board position p and the next one. It is summed when a
    /// pawn moves.
    /// </summary>
    public List<int> dotsToNextPosition = new List<int>();
    public List<int> pawnsDotPosition = new List<int>();
    public List<GameObject> playerCards = new List<GameObject>();
    public List<Transform> dots = new List<Transform>();

    private int gameTimeLimit;
    /// <summary>
    /// Starts at -1 so the first PlayersUpkeep increment selects player 0.
    /// </summary>
    private int ActivePlayerIndex = -1;
    public int numberOfPlayers = 1;
    public CoinController coinController;
    Vector3 smallCardSize = new Vector3(0.5f, 0.5f, 0);
    public Vector3 largeCardSize = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// Units per second along the dot path. A hop of the default 160 takes 160 / 300 ≈ 0.53 s.
    /// </summary>
    private float moveSpeed = 300;

    public List<Sprite> questionImages = new List<Sprite>();
    public CanvasGroup questionCanvas;
    public Image questionImage;
    
    public List<Sprite> honeySleepingFrames = new List<Sprite>();
    public List<Sprite> honeyWakingFrames = new List<Sprite>();
    public Image honeyImage;
    public TMP_Text Honeytext;
    public Image HoneyWhiteBackground;

    private AudioSource audioSource;
    public AudioClip correct;
    public AudioClip wrong;

    /// <summary>
    /// Cached waits reused for every animation frame: 0.1 s per sleeping frame and 0.22 s per
    /// waking frame.
    /// </summary>
    private WaitForSeconds pointZeroOne = new WaitForSeconds(0.1f);
    private WaitForSeconds pointZeroFour = new WaitForSeconds(0.22f);

    public MusicButton musicButton;

    public void Start()
    {
        if (BookNavigation.isGameMode)
        {
            BookNavigation.goStraightToTent = false;
        }
        else
        {
            BookNavigation.goStraightToTent = true;
        }
        audioSource = GetComponent<AudioSource>();
    }
    public void ChangeInNumberOfPossibleAnswers(int possibleAnswers)
    {
    }

    public void CreateThePlayers(List<Sprite> TeamAvatars)
    {
        // Keeps the caller's list reference, not a copy.
        ListInGameOfAvatars = TeamAvatars;

        StartCoroutine(GeneratePlayers());
    }

    public void SetTimeLimit(int timeLimit)
    {
        gameTimeLimit = timeLimit;
    }

    public IEnumerator GeneratePlayers()
    {
        missTurn.Clear();
        // Waits 2 s before the first team appears, then reveals the teams 0.5 s apart.
        yield return new WaitForSeconds(2);

        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            // Pawns and playerCards need at least as many entries as there are avatars. Card child
            // 1 holds the avatar, child 2 the name (a sprite named "Red" gives "Team Red"), and
            // child 3 the missed-turn marker.
            Pawns[i].SetActive(true);
            playerCards[i].transform.GetChild(1).GetComponent<Image>().sprite = ListInGameOfAvatars[i];
            playerCards[i].transform.GetChild(2).GetComponent<TMP_Text>().text = "Team " + ListInGameOfAvatars[i].name;
            playerCards[i].SetActive(true);
            missTurn.Add(false);
            pawnsDotPosition.Add(0);
            pawnPosition.Add(0);
            yield return new WaitForSeconds(0.5f);
        }
        yield return null;
        // Set only after every player is created, so PlayersUpkeep wraps at the right count.
        numberOfPlayers = ListInGameOfAvatars.Count;
        StartGame();
    }

    public void StartGame()
    {
        PlayersUpkeep();
    }

    private void PlayersUpkeep()
    {
        ActivePlayerIndex++;
        // Cycles the turn order. With 3 players the index runs 0, 1, 2, 0.
        if (ActivePlayerIndex == numberOfPlayers)
        {
            ActivePlayerIndex = 0;
        }

        // Brings the active card to the front and cancels any running tween on it before growing
        // it.
        playerCards[ActivePlayerIndex].transform.SetAsLastSibling();
        //check for missed turn, and make the player skip the turn
        LeanTween.cancel(playerCards[ActivePlayerIndex]);
        LeanTween.scale(playerCards[ActivePlayerIndex], largeCardSize, 0.4f).setEaseInOutExpo();
        // A flagged player hides their marker and clears the flag. PlayerSkipsTurn then waits 5 s
        // while the waking animation plays, shrinks the card and calls PlayersUpkeep again, so
        // this player never gets a coin.
        if (missTurn[ActivePlayerIndex])
        {
            playerCards[ActivePlayerIndex].transform.GetChild(3).gameObject.SetActive(false);
            missTurn[ActivePlayerIndex] = false;
            StartCoroutine(PlayerSkipsTurn());
        }
        else
        {
            coinController.PlaceCoin();
        }
    }

    private IEnumerator PlayerSkipsTurn()
    {
        StartCoroutine(PlayAnimationHoneyWaking_coroutine());

        yield return new WaitForSeconds(5f);
        EndOfPlayersTurn();
        PlayersUpkeep();
    }

    public void MovePlayer(int amount)
    {
        // Adds one to the value passed in, so 0 moves the pawn one board position and 1 moves it
        // two.
        StartCoroutine(MovePawn_coroutine(amount + 1));
    }

    /// <summary>
    /// Here lies the cool pawn's movement.
    /// </summary>
    /// <param name="amount"></param>
    /// <returns></returns>
    private IEnumerator MovePawn_coroutine(int amount)
    {
        Vector3 variationVector;
        // Gives each of the first four players a different resting offset from the dot. Any higher
        // index reuses player 0's offset.
        switch (ActivePlayerIndex)
        {
            case 0:
                variationVector = new Vector3(0, 30, 0);
                break;
            case 1:
                variationVector = new Vector3(0, -32, 0);
                break;
            case 2:
                variationVector = new Vector3(25, -2, 0);
                break;
            case 3:
                variationVector = new Vector3(-25, -2, 0);
                break;
            default:
                variationVector = new Vector3(0, 30, 0);
                break;
        }
        List<Transform> JourneyDots = new List<Transform>();

        int dotsOfJourney = 0;
        // Adds up the dots for each position crossed. For example, from position 2 with amount 2
        // and entries 3 and 4, the pawn walks 7 dots. dotsToNextPosition must reach index
        // pawnPosition + amount − 1.
        for (int n = 0; n < amount; n++)
        {
            dotsOfJourney += dotsToNextPosition[pawnPosition[ActivePlayerIndex] + n];
        }

        // From dot 2 onward, the pawn first slides from its offset spot back onto the dot it
        // stopped on.
        if (pawnsDotPosition[ActivePlayerIndex] > 1)
        {
            LeanTween.move(Pawns[ActivePlayerIndex], dots[pawnsDotPosition[ActivePlayerIndex] - 1].position, 0.13f).setEaseInOutCirc();
            yield return new WaitForSeconds(0.13f);
        }

        // Visits each dot in turn, timing every hop by its distance. The very first dot, index 0,
        // assumes a distance of 160.
        for (int i = pawnsDotPosition[ActivePlayerIndex]; i < pawnsDotPosition[ActivePlayerIndex] + dotsOfJourney; i++)
        {
            JourneyDots.Add(dots[i]);

            float dotDistance = 160;
            if (i != 0)
            {
                dotDistance = Vector2.Distance((dots[i - 1] as RectTransform).anchoredPosition, (dots[i] as RectTransform).anchoredPosition);
            }

            float journeyTime = dotDistance / moveSpeed;

            LeanTween.move(Pawns[ActivePlayerIndex], dots[i].position, journeyTime);
            yield return new WaitForSeconds(journeyTime);
        }

        // Settles the pawn on the last dot visited, shifted by this player's offset.
        LeanTween.move(Pawns[ActivePlayerIndex], dots[pawnsDotPosition[ActivePlayerIndex] + dotsOfJourney - 1].position + variationVector, 0.13f);
        yield return new WaitForSeconds(0.13f);

        pawnPosition[ActivePlayerIndex] += amount;
        // After this, pawnsDotPosition points one past the last dot visited.
        pawnsDotPosition[ActivePlayerIndex] += dotsOfJourney;

        if (pawnsDotPosition[ActivePlayerIndex] >= 29)
        {
            StartCelebration();
        }
        else
        {
            AskQuestion();
        }
    }

    public void AskQuestion()
    {
        // The question is chosen by board position, so questionImages needs an entry for every
        // reachable position.
        questionImage.sprite = questionImages[pawnPosition[ActivePlayerIndex]];

        questionCanvas.interactable = true;
        // Input is enabled before the 0.4 s fade-in, so answers are accepted while the panel is
        // still fading.
        questionCanvas.blocksRaycasts = true;

        LeanTween.value(questionCanvas.gameObject, 0, 1, 0.4f).setOnUpdate((float val) =>
        {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();
    }

    public void ReceiveAnswer(bool answer)
    {
        questionCanvas.interactable = false;
        questionCanvas.blocksRaycasts = false;
        LeanTween.value(questionCanvas.gameObject, 1, 0, 0.4f).setOnUpdate((float val) =>
        {
            questionCanvas.alpha = val;
        }).setEaseInOutSine();

        if (answer == false)
        {
            audioSource.PlayOneShot(wrong);
            // Flags the player to skip their next turn. Ending the turn and passing it are delayed
            // 3.7 s through Invoke by name. The sleeping animation lasts 3 × frames × 0.1 s + 0.6
            // s (10 frames give 3.6 s) and reads ActivePlayerIndex when it finishes.
            missTurn[ActivePlayerIndex] = true;

            StartCoroutine(PlayAnimationHoneySleeping_coroutine());

            Invoke("EndOfPlayersTurn", 3.7f);
            Invoke("PlayersUpkeep", 3.7f);
        }
        else
        {
            audioSource.PlayOneShot(correct);
            missTurn[ActivePlayerIndex] = false;
            // A correct answer shrinks the card and passes the turn at once.
            EndOfPlayersTurn();
            PlayersUpkeep();
        }
    }

    private void EndOfPlayersTurn()
    {
        LeanTween.scale(playerCards[ActivePlayerIndex], smallCardSize, 0.4f).setEaseInOutExpo();
    }

    private IEnumerator PlayAnimationHoneySleeping_coroutine()
    {
        Honeytext.text = "You miss your next turn.";
        Honeytext.enabled = true;
        HoneyWhiteBackground.enabled = true;


        // Centres and resets the honey image, then plays the sleeping frames forward, backward and
        // forward again.
        honeyImage.rectTransform.anchoredPosition = Vector2.zero;
        honeyImage.transform.localScale = Vector3.one;
        honeyImage.sprite = honeySleepingFrames[0];
        honeyImage.SetNativeSize();
        honeyImage.enabled = true;

        int i = 0;
        while (i < honeySleepingFrames.Count)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
            i++;
        }

        i = honeySleepingFrames.Count - 1;
        while (i >= 0)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
            i--;
        }

        i = 0;
        while (i < honeySleepingFrames.Count)
        {
            honeyImage.sprite = honeySleepingFrames[i];
            yield return pointZeroOne;
            i++;
        }

        Honeytext.enabled = false;
        HoneyWhiteBackground.enabled = false;

        // Shrinks and flies the honey image onto card child 3, then shows that marker.
        // PlayersUpkeep hides the marker again when the skipped turn comes round.
        LeanTween.scale(honeyImage.gameObject, Vector3.one * 0.818f, 0.6f);
        LeanTween.move(honeyImage.gameObject, playerCards[ActivePlayerIndex].transform.GetChild(3).transform.position, 0.6f);
        yield return new WaitForSeconds(0.6f);
        playerCards[ActivePlayerIndex].transform.GetChild(3).gameObject.SetActive(true);
        honeyImage.enabled = false;
    }

    private IEnumerator PlayAnimationHoneyWaking_coroutine()
    {
        Honeytext.text = "You miss this turn.";
        Honeytext.enabled = true;
        HoneyWhiteBackground.enabled = true;
        // Mirrors the sleeping animation. It starts at the card marker, grows and moves to the
        // centre over 0.4 s, then plays each waking frame for 0.22 s plus one extra wait. Six
        // frames take 0.4 + 7 × 0.22 ≈ 1.9 s.
        honeyImage.transform.position = playerCards[ActivePlayerIndex].transform.GetChild(3).transform.position;
        honeyImage.transform.localScale = Vector3.one * 0.818f;
        honeyImage.sprite = honeyWakingFrames[0];
        honeyImage.SetNativeSize();
        honeyImage.enabled = true;

        LeanTween.scale(honeyImage.gameObject, Vector3.one, 0.4f);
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

    public void ReceiveDiceOrCoinResult(int value)
    {
    }

    public void StartCelebration()
    {
        musicButton.ExternalStop();
        Destroy(musicButton.gameObject);
        Destroy(coinController.gameObject);
        // Bounces the winning pawn to local y 440 after a 0.4 s delay, ping-ponging 4 times.
        LeanTween.moveLocalY(Pawns[ActivePlayerIndex], 440, 0.4f).setEaseInBounce().setDelay(0.4f).setLoopPingPong(4);
        // Needs a component implementing ICelebration on this GameObject, which receives the
        // winner's card.
        GetComponent<ICelebration>().StartCelebration(playerCards[ActivePlayerIndex]);
    }
}
