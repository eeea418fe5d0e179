/*
 * Runs a timed "find the named object" game. Pictures are grouped into tables, each matching one
 * left or right scene. A random target is announced by text and sound, and a click on a scene
 * object is scored by comparing its name with the target's name. Control cycles from
 * AnnounceATarget_coroutine to either ObjectClicked_coroutine or TimerCountdown_coroutine, and
 * each of these passes the turn on and announces again until MaxCorrectAnswers correct answers end
 * the game. The flashcard tables and the left and right panel and scene arrays share one index
 * scheme and shrink together as targets are found, and stars parented under team labels are the
 * score used to pick winners.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using System;

public class FindItManager : MonoBehaviour, ICreatePlayers
{
    [SerializeField]
    private Flashcard[][] flashcards = new Flashcard[6][];
    public Flashcard[] allFlashcards;
    public AudioSource objectAnnouncer;
    public TMP_Text objectTextLabel;
    public TMP_Text teamName;
    public AudioClip correct;
    public AudioClip wrong;
    public AnimationCurve myEase;
    /// <summary>
    /// Id of the tween that fades the timer bar toward red; it is cancelled on a click and whenever
    /// the bar is refilled.
    /// </summary>
    int ColorTweenID;

    public int activePlayer;
    public Image activePlayerAvatar;
    public Color[] AvatarColors;
    public Transform TeamLabels;
    /// <summary>
    /// Gate for clicks: true only from the end of an announcement until the next click or timeout.
    /// </summary>
    public bool targetsAreClickable;
    int TextZoomTweenID;
    public int timeLimit;
    public SpriteRenderer TimerBar;
    /// <summary>
    /// Width the 11.04-unit timer bar loses per second.
    /// </summary>
    float timerScaleFactor;
    IEnumerator TimerCoroutine;
    IEnumerator AnnounceATargetCoroutine;
    public GameObject StarAward;
    public GameObject Explotion;
    int CorrectAnswersGiven;
    /// <summary>
    /// Number of correct answers after which EndGame runs instead of another round.
    /// </summary>
    int MaxCorrectAnswers = 16;

    public GameObject[] leftPanels;
    public GameObject[] rightPanels;
    public GameObject[] leftScenes;
    public GameObject[] rightScenes;

    /// <summary>
    /// Side holding the current target; RemoveTheSelected uses it to decide which arrays to shrink.
    /// </summary>
    bool isLeft = true;

    public Flashcard selectedFlashcard = null;
    int SelectedTableNumber;
    int SelectedTableIndex;
    int leftIndex;
    int rightIndex;

    public GameObject CelebrationCanvas;

    public RobotActions robotActions;
    public MusicButton musicButton;

    int[] playerPoints;

    /// <summary>
    /// StartCoroutine runs GeneratePlayers at once up to its only yield, which is at its end, so
    /// playerPoints and the labels exist before StartTheGame runs.
    /// </summary>
    public void CreateThePlayers(List<Sprite> TeamAvatars)
    {
        ListInGameOfAvatars = TeamAvatars;

        StartCoroutine(GeneratePlayers());
        StartTheGame();
    }

    /// <summary>
    /// Splits allFlashcards into consecutive groups of six. For example, 18 cards give tables 0, 1
    /// and 2 holding cards 0–5, 6–11 and 12–17. The outer array has six slots, so up to 36 cards
    /// fit.
    /// </summary>
    public void Awake()
    {

        int mTable = -1;
        int mTableItemIndex = 0;

        for (int i = 0; i < allFlashcards.Length; i++)
        {
            // Each multiple of six starts a new table; on the first card mTable moves from -1 to
            // 0.
            if (i == 0 || i % 6 == 0)
            {
                mTableItemIndex = 0;
                mTable++;
                flashcards[mTable] = new Flashcard[6];
            }
            flashcards[mTable][mTableItemIndex] = allFlashcards[i];
            mTableItemIndex++;
        }

    }

    /// <summary>
    /// Hides the previously shown panels and scenes, shows a new random pair, and takes the target
    /// from the table of one side chosen by a coin flip.
    /// </summary>
    void SelectAnObject()
    {
        // Guarded because RemoveTheSelected may have shrunk the arrays, which can leave the old
        // index past the end.
        if(leftIndex < leftPanels.Length)
        {
            leftPanels[leftIndex].SetActive(false);
            leftScenes[leftIndex].SetActive(false);
        }
        
        if(rightIndex < rightPanels.Length)
        {
            rightPanels[rightIndex].SetActive(false);
            rightScenes[rightIndex].SetActive(false);
        }

        // Range with int arguments excludes the upper bound, so these are always valid indices.
        leftIndex = UnityEngine.Random.Range(0, leftScenes.Length);
        rightIndex = UnityEngine.Random.Range(0, rightScenes.Length);

        isLeft = true;
        if(UnityEngine.Random.value > .5f)
        {
            isLeft = false;
        }

        if (isLeft)
        {
            SelectedTableNumber = leftIndex;
            SelectedTableIndex = UnityEngine.Random.Range(0, flashcards[SelectedTableNumber].Length);
        }
        else
        {
            // Right tables follow the left ones. For example, with 3 left panels, right scene 1
            // uses table 4.
            SelectedTableNumber = rightIndex + leftPanels.Length;
            SelectedTableIndex = UnityEngine.Random.Range(0, flashcards[SelectedTableNumber].Length);
        }
        selectedFlashcard = flashcards[SelectedTableNumber][SelectedTableIndex];

        leftPanels[leftIndex].SetActive(true);
        rightPanels[rightIndex].SetActive(true);

        leftScenes[leftIndex].SetActive(true);
        rightScenes[rightIndex].SetActive(true);
    }

    public int selectedIndex = -1;
    public List<GameObject> Target = new List<GameObject>();
    public List<Sprite> ListInGameOfAvatars = new List<Sprite>();
    List<int> ListOfWinners = new List<int>();

    /// <summary>
    /// Shows one "Team &lt;sprite name&gt;" label per team, but only when there are several teams,
    /// and creates a zeroed score slot for each team.
    /// </summary>
    public IEnumerator GeneratePlayers()
    {
        if (ListInGameOfAvatars.Count > 1)
        {
            for (int i = 0; i < ListInGameOfAvatars.Count; i++)
            {
                TeamLabels.GetChild(i).GetComponent<TMP_Text>().text = "Team " + ListInGameOfAvatars[i].name;
                TeamLabels.GetChild(i).gameObject.SetActive(true);
            }
        }

        playerPoints = new int[ListInGameOfAvatars.Count];
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            playerPoints[i] = 0;
        }

        yield return null;
    }


    /// <summary>
    /// SetTimeLimit must run before this, because the timer bar and its scale factor are only
    /// prepared here; for example, timeLimit 10 gives 1.104 units per second. The announcement is
    /// started only if one is not already running.
    /// </summary>
    public void StartTheGame()
    {
        if(timeLimit > 0)
        {
            TimerBar.transform.parent.gameObject.SetActive(true);
            timerScaleFactor = 11.04f / (timeLimit);
        }

        if (AnnounceATargetCoroutine == null)
        {
            AnnounceATargetCoroutine = AnnounceATarget_coroutine();
            StartCoroutine(AnnounceATargetCoroutine);
        }
    }

    /// <summary>
    /// Starts one round: waits, introduces the active team if there are several, starts the
    /// countdown, picks a target, shows and speaks its name, then opens clicks. Clearing
    /// AnnounceATargetCoroutine at the end lets StartTheGame start a new one.
    /// </summary>
    public IEnumerator AnnounceATarget_coroutine()
    {
        // Stops the label pulse left from the previous round.
        LeanTween.cancel(TextZoomTweenID);
        yield return new WaitForSeconds(.8f);

        if (ListInGameOfAvatars.Count > 1)
        {
            StartCoroutine(AnnounceNextPlayer_coroutine());
            yield return new WaitForSeconds(1f);
        }

        if (timeLimit > 0)
        {
            // Kept in a field so that a click can stop this exact countdown.
            TimerCoroutine = TimerCountdown_coroutine();
            StartCoroutine(TimerCoroutine);
        }

        SelectAnObject();

        objectTextLabel.color = Color.white;
        objectTextLabel.text = selectedFlashcard.name;
        // Plays the first clip in the target's soundbytes, so each flashcard needs at least one
        // clip.
        objectAnnouncer.clip = selectedFlashcard.soundbytes[0];
        objectAnnouncer.Play();
        TextZoomTweenID = LeanTween.scale(objectAnnouncer.gameObject, Vector3.one * 1.3f, 1f).setLoopPingPong(2).setEaseInOutQuad().id;
        yield return null;

        // Clicks open only after the name is shown, although the countdown is already running by
        // then.
        targetsAreClickable = true;
        AnnounceATargetCoroutine = null;
    }

    /// <summary>
    /// Closes the gate before the coroutine starts, so a second click in the same round is ignored.
    /// </summary>
    public void ObjectClicked(GameObject clickedObject)
    {
        if (targetsAreClickable)
        {
            targetsAreClickable = false;
            StartCoroutine(ObjectClicked_coroutine(clickedObject));
        }
    }

    /// <summary>
    /// Stops the countdown and any speech, scores the click by object name, then either starts the
    /// next turn or ends the game.
    /// </summary>
    IEnumerator ObjectClicked_coroutine(GameObject clickedObject)
    {
        if (timeLimit > 0)
        {
            StopCoroutine(TimerCoroutine);
            LeanTween.cancel(ColorTweenID);
        }


        if (objectAnnouncer.isPlaying)
        {
            objectAnnouncer.Stop();
        }

        if (clickedObject.name == selectedFlashcard.name)
        {
            objectAnnouncer.PlayOneShot(correct);
            objectTextLabel.text = "Correct!";
            objectTextLabel.color = Color.green;
            playerPoints[activePlayer]++;
            CorrectAnswersGiven++;

            // With a single team no star is given; only playerPoints records the hit.
            if (ListInGameOfAvatars.Count != 1)
            {
                AwardPlayer(clickedObject.transform.position, activePlayer);
            }

            //DEstroy the clicked Object
            DestroyTarget(clickedObject);

            yield return new WaitForSeconds(2f); //Time for the Award Animation to be seen

        }
        else
        {
            // A wrong answer ends the turn at once, with no wait.
            objectAnnouncer.PlayOneShot(wrong);
            objectTextLabel.text = "Um, no.";
            objectTextLabel.color = Color.red;
        }

        // Right and wrong answers alike pass the turn to the next team.
        if (CorrectAnswersGiven < MaxCorrectAnswers)
        {
            ActivePlayerIsNextPlayer();
            StartCoroutine(AnnounceATarget_coroutine());
        }
        else
        {
            EndGame();
        }
    }

    /// <summary>
    /// Parents a star to the team's label and flies it to a slot right of the label. position_x =
    /// label width + 0.5 × (stars − 1) + 0.3, counting the new star; for example, a label of width
    /// 4 with a fifth star gives 6.3.
    /// </summary>
    public void AwardPlayer(Vector3 position, int playerIndex)
    {
        GameObject award = Instantiate(StarAward, position, Quaternion.identity);
        award.transform.SetParent(TeamLabels.GetChild(playerIndex));
        float position_x = TeamLabels.GetChild(playerIndex).GetComponent<RectTransform>().rect.width + .5f * (TeamLabels.GetChild(playerIndex).childCount - 1) + .3f;
        // Once the row passes 6.15, the target label and timer bar move right by 0.5 for each
        // further star.
        if (position_x > 6.15)
        {
            objectTextLabel.transform.position = objectTextLabel.transform.position + Vector3.right * .5f;
            TimerBar.transform.parent.position = TimerBar.transform.parent.position + Vector3.right * .5f;
        }
        // Moving to Vector3.right * position_x also sets the local y and z to zero, which lines
        // the stars up on the label.
        LeanTween.moveLocal(award, Vector3.right * (position_x), 2f).setDelay(.8f);
        LeanTween.rotateAround(award, Vector3.forward, 360, 1.9f).setDelay(.9f);

    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the object's position can still be read
    /// here to place the explosion.
    /// </summary>
    public void DestroyTarget(GameObject _targetGameObject)
    {
        Destroy(_targetGameObject);
        Explotion.transform.position = _targetGameObject.transform.position;
        Explotion.GetComponent<Animator>().enabled = true;
        Explotion.GetComponent<Animator>().Play("SmallExplosion", 0, 0);

        RemoveTheSelected();
    }


    /// <summary>
    /// Removes the found card by shifting the later entries down one place and shrinking the table.
    /// An emptied table is removed the same way, together with its side's destroyed panel and
    /// scene, which keeps right tables indexed after left ones. For example, emptying left table 1
    /// of 3 moves right scene 0's table from index 3 to 2 while leftPanels.Length drops to 2.
    /// </summary>
    void RemoveTheSelected()
    {
        for (int i = SelectedTableIndex; i < flashcards[SelectedTableNumber].Length - 1; i++)
        {
            flashcards[SelectedTableNumber][i] = flashcards[SelectedTableNumber][i + 1];
        }
        
        Array.Resize(ref flashcards[SelectedTableNumber], flashcards[SelectedTableNumber].Length - 1);

        if(flashcards[SelectedTableNumber].Length == 0)
        {
            for(int i = SelectedTableNumber; i < flashcards.Length-1; i++)
            {
                flashcards[i] = flashcards[i + 1];
            }

            Array.Resize(ref flashcards, flashcards.Length - 1);

            if (isLeft)
            {
                Destroy(leftPanels[leftIndex]);
                Destroy(leftScenes[leftIndex]);
                for (int i = leftIndex; i < leftPanels.Length - 1; i++)
                {
                    leftPanels[i] = leftPanels[i + 1];
                }

                Array.Resize(ref leftPanels, leftPanels.Length - 1);

                for (int i = leftIndex; i < leftScenes.Length - 1; i++)
                {
                    leftScenes[i] = leftScenes[i + 1];
                }

                Array.Resize(ref leftScenes, leftScenes.Length - 1);
            }
            else
            {
                Destroy(rightPanels[rightIndex]);
                Destroy(rightScenes[rightIndex]);
                for (int i = rightIndex; i < rightPanels.Length - 1; i++)
                {
                    rightPanels[i] = rightPanels[i + 1];
                }

                Array.Resize(ref rightPanels, rightPanels.Length - 1);

                for (int i = rightIndex; i < rightScenes.Length - 1; i++)
                {
                    rightScenes[i] = rightScenes[i + 1];
                }

                Array.Resize(ref rightScenes, rightScenes.Length - 1);
            }
        }
    }

    /// <summary>
    /// Wraps around; for example, with 3 teams player 2 is followed by player 0. A single team
    /// stays active.
    /// </summary>
    public void ActivePlayerIsNextPlayer()
    {
        if (ListInGameOfAvatars.Count != 1)
        {
            activePlayer++;
            if (activePlayer == ListInGameOfAvatars.Count)
            {
                activePlayer = 0;
            }
        }

    }

    /// <summary>
    /// Refills the timer bar over one second and pops up the active team's avatar on that team's
    /// colour. It shows the team name for 1.5 seconds, then shrinks the avatar back. AvatarColors
    /// needs one entry per team.
    /// </summary>
    IEnumerator AnnounceNextPlayer_coroutine()
    {
        objectTextLabel.text = string.Empty;

        LeanTween.value(gameObject, RefillBar, 0, 11.04f, 1);
        activePlayerAvatar.sprite = ListInGameOfAvatars[activePlayer];
        activePlayerAvatar.transform.parent.gameObject.SetActive(true);
        activePlayerAvatar.transform.parent.GetComponent<Image>().color = AvatarColors[activePlayer];
        LeanTween.scale(activePlayerAvatar.transform.parent.gameObject, Vector3.one * 2f, .8f).setEaseOutCirc();
        teamName.text = "Team " + ListInGameOfAvatars[activePlayer].name;
        teamName.color = AvatarColors[activePlayer];
        teamName.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        teamName.gameObject.SetActive(false);
        LeanTween.scale(activePlayerAvatar.transform.parent.gameObject, Vector3.one * .5f, .8f).setEaseInCirc();
        yield return null;
    }

    /// <summary>
    /// Tween callback that also cancels the red fade and resets the bar to its starting colour.
    /// </summary>
    void RefillBar(float value)
    {
        LeanTween.cancel(ColorTweenID);
        TimerBar.color = new Color(0.6462f, 1f, 0.7467f, 1f);
        TimerBar.size = new Vector2(value, .09f);
    }


    /// <summary>
    /// Builds the victory text from the team or teams with the most stars; if more than three teams
    /// tie, the opening congratulation text is kept. With a single team ListOfWinners stays empty,
    /// so no winner sprites are passed on.
    /// </summary>
    void EndGame()
    {
        activePlayerAvatar.transform.parent.gameObject.SetActive(false);
        int maxStars = ReturnTheMaxStars();
        string victoryText = "Congratulations team " + ListInGameOfAvatars[0].name;
        if (ListInGameOfAvatars.Count > 1)
        {
            PopulateWinnerList(maxStars);

            switch (ListOfWinners.Count)
            {
                case 1:
                    victoryText = "Team " + ListInGameOfAvatars[ListOfWinners[0]].name + " wins!";
                    break;
                case 2:
                    victoryText = "It's a tie! Well done teams " + ListInGameOfAvatars[ListOfWinners[0]].name + " and " + ListInGameOfAvatars[ListOfWinners[1]].name + ".";
                    break;
                case 3:
                    victoryText = "It's a triple tie! Well done teams " + Environment.NewLine + ListInGameOfAvatars[ListOfWinners[0]].name + ", " + ListInGameOfAvatars[ListOfWinners[1]].name + " and " + ListInGameOfAvatars[ListOfWinners[2]].name + "!";
                    break;
            }


        }


        robotActions.victoryText = victoryText;

        Sprite[] winnerSprites = new Sprite[ListOfWinners.Count];
        for(int i = 0; i < winnerSprites.Length; i++)
        {
            winnerSprites[i] = ListInGameOfAvatars[ListOfWinners[i]];
        }

        robotActions.StoreWinningSprites(winnerSprites);


        musicButton.ExternalStop();
        Destroy(musicButton.gameObject);
        CelebrationCanvas.SetActive(true);

    }

    /// <summary>
    /// Adds each team whose label holds exactly the maximum star count, so a tie gives several
    /// entries.
    /// </summary>
    void PopulateWinnerList(int _maxStars)
    {
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            if (TeamLabels.GetChild(i).childCount == _maxStars)
            {
                ListOfWinners.Add(i);
            }
        }
    }

    /// <summary>
    /// Counts the children of each team label, which are the stars AwardPlayer adds; returns 0 when
    /// no team has any.
    /// </summary>
    int ReturnTheMaxStars()
    {
        int _maxStars = 0;
        for (int i = 0; i < ListInGameOfAvatars.Count; i++)
        {
            if (TeamLabels.GetChild(i).childCount > _maxStars)
            {
                _maxStars = TeamLabels.GetChild(i).childCount;
            }
        }
        return _maxStars;
    }

    /// <summary>
    /// Shrinks the bar in 0.04-second steps while fading it toward red over timeLimit seconds; for
    /// example, timeLimit 10 gives about 250 steps. If no click stops it, the round is lost: clicks
    /// close, the first child shakes, and the turn passes.
    /// </summary>
    IEnumerator TimerCountdown_coroutine()
    {
        TimerBar.size = new Vector2(11.04f, .09f);
        ColorTweenID = LeanTween.color(TimerBar.gameObject, new Color(.98f, .36f, .37f), timeLimit).setEase(myEase).id;
        float timePassed = 0f;

        while (timePassed < timeLimit)
        {
            timePassed = timePassed + .04f;
            TimerBar.size = new Vector2(11.04f - (timePassed * timerScaleFactor), .09f);
            yield return new WaitForSeconds(.04f);
        }

        targetsAreClickable = false;
        objectTextLabel.text = "Time is up";
        objectTextLabel.color = Color.red;
        LeanTween.rotateY(transform.GetChild(0).gameObject, 5, .8f).setEaseInElastic().setLoopPingPong(1);
        ActivePlayerIsNextPlayer();
        StartCoroutine(AnnounceATarget_coroutine());
    }


    public void ChangeInNumberOfPossibleAnswers(int possibleAnswers)
    {
        ////Do nothing.
    }

    /// <summary>
    /// A value of zero or less turns the countdown off in every method that checks timeLimit.
    /// </summary>
    public void SetTimeLimit(int _timeLimit)
    {
        timeLimit = _timeLimit;
    }

    public void ReceiveDiceOrCoinResult(int value)
    {
    }
}
