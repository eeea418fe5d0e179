/*
 * Runs a "spot it" minigame. Teams take turns, each hearing and reading a random word, then
 * clicking the matching target before an optional timer runs out. CreateThePlayers sets up team
 * labels and score slots, then StartTheGame launches the announce loop. From then on,
 * AnnounceATarget_coroutine, ObjectClicked_coroutine and TimerCountdown_coroutine hand control to
 * one another until no words remain. Correct answers remove the word and award a star under the
 * team's label. EndGame reads those star counts to name the winners and hands the result to the
 * celebration.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using TMPro;
using System.ComponentModel.Design.Serialization;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Playables;
using System.Linq;

public class SpotItManager : MonoBehaviour, ICreatePlayers {

    /// <summary>
    /// DisplayedText, TargetAudio and Target are parallel lists sharing one index. DestroyTarget
    /// removes the same index from all three to keep them aligned.
    /// </summary>
    public List<string> DisplayedText = new List<string>();
    public AudioSource objectAnnouncer;

    public TMP_Text objectTextLabel, teamName;
    public AudioClip correct, wrong;

    public List<GameObject> Target = new List<GameObject>();
    public List<AudioClip> TargetAudio = new List<AudioClip>();

    public AnimationCurve myEase;
    private int ColorTweenID;

    public int activePlayer; //Variable holds int of player who is currently active
    public Image activePlayerAvatar;
    public Color[] AvatarColors;

    public Transform TeamLabels;
    /// <summary>
    /// Index of the word currently asked for, chosen in AnnounceATarget_coroutine.
    /// </summary>
    public int selectedIndex = -1;

    /// <summary>
    /// Gate that lets only one click be handled per announced word.
    /// </summary>
    public bool targetsAreClickable;

    private int TextZoomTweenID;

    public int timeLimit;
    public SpriteRenderer TimerBar;
    /// <summary>
    /// Bar width lost per second of countdown, set in StartTheGame.
    /// </summary>
    private float timerScaleFactor = 0;

    public List<Sprite> ListInGameOfAvatars = new List<Sprite>();
    public List<int> playerPoints = new List<int>();

    private System.Collections.IEnumerator TimerCoroutine;
    private System.Collections.IEnumerator AnnounceATargetCoroutine;

    public GameObject StarAward, Explotion, CelebrationCanvas;

    public RobotActions robotActions;

    private List<int> ListOfWinners = new List<int>();

    public MusicButton musicButton;

    /// <summary>
    /// Both coroutines start in the same frame. GeneratePlayers finishes its labels and zeroed
    /// scores synchronously, well before StartTheGame's two-second wait ends.
    /// </summary>
    public void CreateThePlayers(List<Sprite> TeamAvatars) {
        ListInGameOfAvatars = TeamAvatars;

        StartCoroutine(GeneratePlayers());
        StartCoroutine(StartTheGame());
    }

    public System.Collections.IEnumerator GeneratePlayers() {
        //first enable the the labels
        if (ListInGameOfAvatars.Count > 1) {
            for (int i = 0; i < ListInGameOfAvatars.Count; i++) {
                TeamLabels.GetChild(i).GetComponent<TMP_Text>().text = "Team " + ListInGameOfAvatars[i].name;
                TeamLabels.GetChild(i).gameObject.SetActive(true);
            }
        }

        //then add the correct amount of zeroes
        for (int i = 0; i < ListInGameOfAvatars.Count; i++) {
            playerPoints.Add(0);
        }

        yield return null;
    }

    /// <summary>
    /// timeLimit is read after the two-second wait, so SetTimeLimit still applies if called within
    /// that window.
    /// </summary>
    public System.Collections.IEnumerator StartTheGame() {
        yield return new WaitForSeconds(2f);

        if (timeLimit > 0) {
            TimerBar.transform.parent.gameObject.SetActive(true);
            // The bar starts 11.04 wide. Example: a timeLimit of 10 gives 1.104 per second, so the
            // bar reaches zero exactly at the limit.
            timerScaleFactor = 11.04f / timeLimit;
        }


        // The stored reference keeps a second announce loop from starting while one is pending.
        // The coroutine clears it again when it finishes.
        if (AnnounceATargetCoroutine == null) {
            AnnounceATargetCoroutine = AnnounceATarget_coroutine();
            StartCoroutine(AnnounceATargetCoroutine);
        }
    }

    public System.Collections.IEnumerator AnnounceATarget_coroutine() {
        LeanTween.cancel(TextZoomTweenID);
        yield return new WaitForSeconds(0.8f);

        // playerPoints has one entry per team, so the turn announcement plays only in multi-team
        // games.
        if (playerPoints.Count != 1) {
            StartCoroutine(AnnounceNextPlayer_coroutine());
            yield return new WaitForSeconds(1f);
        }

        if (timeLimit > 0) {
            TimerCoroutine = TimerCountdown_coroutine();
            StartCoroutine(TimerCoroutine);
        }

        // The integer overload excludes the upper bound, so any index into DisplayedText can be
        // chosen. Callers only reach here while words remain.
        selectedIndex = UnityEngine.Random.Range(0, DisplayedText.Count);
        objectTextLabel.color = Color.white;

        objectTextLabel.text = DisplayedText[selectedIndex];
        objectAnnouncer.clip = TargetAudio[selectedIndex];
        objectAnnouncer.Play();
        TextZoomTweenID = LeanTween.scale(objectAnnouncer.gameObject, Vector3.one * 1.3f, 1f).setLoopPingPong(2).setEaseInOutQuad().id;

        // Clicks are enabled one frame after the word appears.
        yield return null;

        targetsAreClickable = true;
        AnnounceATargetCoroutine = null;
    }

    public void ObjectClicked(GameObject clickedObject) {
        if (targetsAreClickable) {
            // The flag drops before the coroutine starts, so rapid double clicks are handled once.
            targetsAreClickable = false;
            StartCoroutine(ObjectClicked_coroutine(clickedObject));
        }
    }

    private System.Collections.IEnumerator ObjectClicked_coroutine(GameObject clickedObject) {

        if (timeLimit > 0) {
            // TimerCoroutine is only assigned when timeLimit is positive, hence the matching
            // guard.
            StopCoroutine(TimerCoroutine);
            LeanTween.cancel(ColorTweenID);
        }

        if (objectAnnouncer.isPlaying) {
            objectAnnouncer.Stop();
        }

        // The match is by GameObject name, so each target's name must equal its displayed text
        // exactly.
        if (clickedObject.name == DisplayedText[selectedIndex]) {
            objectAnnouncer.PlayOneShot(correct);
            objectTextLabel.text = "Correct!";
            objectTextLabel.color = Color.green;
            playerPoints[activePlayer]++;

            if (ListInGameOfAvatars.Count != 1) {
                AwardPlayer(clickedObject.transform.position, activePlayer);
            }

            DestroyTarget(clickedObject);

            // The two-second pause applies only after a correct answer. A wrong answer moves
            // straight on, and the turn still passes to the next team.
            yield return new WaitForSeconds(2f);
        }

        else {
            objectAnnouncer.PlayOneShot(wrong);
            objectTextLabel.text = "Um, no.";
            objectTextLabel.color = Color.red;
            LeanTween.rotateY(transform.GetChild(1).gameObject, 5f, 0.8f).setEaseInElastic().setLoopPingPong(1);

        }

        // DisplayedText shrinks only on correct answers. The game ends right after the last word
        // is found.
        if (DisplayedText.Count != 0) {
            ActivePlayerIsNextPlayer();
            StartCoroutine(AnnounceATarget_coroutine());
        }

        else {
            EndGame();
        }
    }

    /// <summary>
    /// The star spawns at the clicked target and is parented under the team's label. It then slides
    /// right along the label.
    /// </summary>
    public void AwardPlayer(Vector3 position, int playerIndex) {
        GameObject newStar = Instantiate(StarAward, position, Quaternion.identity);

        newStar.transform.SetParent(TeamLabels.GetChild(playerIndex));

        //set the position
        float xPos =
            TeamLabels.GetChild(playerIndex).GetComponent<RectTransform>().rect.width +
            0.5f * (TeamLabels.GetChild(playerIndex).childCount - 1) + 0.3f;

        //if the star is too far out move all the labels to the right
        if (xPos > 6.15) {
            objectTextLabel.transform.position += Vector3.right * 0.5f;
            TimerBar.transform.parent.position += Vector3.right * 0.5f;
        }

        LeanTween.moveLocal(newStar, Vector3.right * xPos, 2f).setDelay(0.8f);
        LeanTween.rotateAround(newStar, Vector3.forward, 360f, 1.9f).setDelay(0.9f);
    }

    public void DestroyTarget(GameObject _targetGameObject) {
        // Destroy takes effect at the end of the frame, so the target's position can still be read
        // on the next line.
        Destroy(_targetGameObject);
        Explotion.transform.position = _targetGameObject.transform.position;
        Explotion.GetComponent<Animator>().enabled = true;
        // Restarting the clip at normalized time 0 replays the explosion even if it was already
        // playing.
        Explotion.GetComponent<Animator>().Play("SmallExplosion", 0, 0);

        TargetAudio.RemoveAt(selectedIndex);
        Target.RemoveAt(selectedIndex);
        DisplayedText.RemoveAt(selectedIndex);
    }

    /// <summary>
    /// Turns wrap around. With three teams, player 2 goes back to 0. A single team always stays at
    /// 0.
    /// </summary>
    public void ActivePlayerIsNextPlayer() {
        if (ListInGameOfAvatars.Count != 1) {
            activePlayer++;
            if (activePlayer == ListInGameOfAvatars.Count) {
                activePlayer = 0;
            }
        }
    }

    private System.Collections.IEnumerator AnnounceNextPlayer_coroutine() {

        objectTextLabel.text = string.Empty;

        //Start refilling the timerbar if needed
        LeanTween.value(this.gameObject, RefillBar, 0, 11.04f, 1f);

        //scale the avatar image in
        activePlayerAvatar.sprite = ListInGameOfAvatars[activePlayer];
        activePlayerAvatar.transform.parent.gameObject.SetActive(true);
        activePlayerAvatar.transform.parent.GetComponent<Image>().color = AvatarColors[activePlayer];
        LeanTween.scale(activePlayerAvatar.transform.parent.gameObject, Vector3.one * 1.5f, 0.8f).setEaseOutCirc();

        //announce the team
        teamName.text = "Team " + ListInGameOfAvatars[activePlayer].name;
        teamName.color = AvatarColors[activePlayer];
        teamName.gameObject.SetActive(true);

        yield return new WaitForSeconds(1.5f);
        teamName.gameObject.SetActive(false);

        //then scale the avatar back out

        LeanTween.scale(activePlayerAvatar.transform.parent.gameObject, Vector3.one * 0.5f, 0.8f).setEaseInCirc();
        yield return null;
    }

    /// <summary>
    /// Called on every tween step. It cancels any running colour tween and resets the bar to green,
    /// so the refill is not tinted by the previous countdown.
    /// </summary>
    private void RefillBar(float value) {
        LeanTween.cancel(ColorTweenID);
        TimerBar.color = new Color(0.6462f, 1f, 0.7467f, 1f);
        TimerBar.size = new Vector2(value, 0.09f);
    }

    /// <summary>
    /// Winners come from the number of stars under each label, not from playerPoints.
    /// </summary>
    private void EndGame() {
        activePlayerAvatar.transform.parent.gameObject.SetActive(false);

        //Find the highest number of stars
        int maxStars = ReturnTheMaxStars();

        //if there are several teams then populate the winner list
        string victoryText = "Congratulations team " + ListInGameOfAvatars[0].name;
        if (ListInGameOfAvatars.Count > 1) {
            PopulateWinnerList(maxStars);

            switch (ListOfWinners.Count) {
                case 1:
                    victoryText = "Team " + ListInGameOfAvatars[ListOfWinners[0]].name + " wins!";
                    break;
                case 2:
                    victoryText = "It's a tie! Well done teams " + ListInGameOfAvatars[ListOfWinners[0]].name + " and " + ListInGameOfAvatars[ListOfWinners[1]].name + ".";
                    break;
                case 3:
                    victoryText = "It's a triple tie! Well done teams " + Environment.NewLine + ListInGameOfAvatars[ListOfWinners[0]].name + ", " +
                        ListInGameOfAvatars[ListOfWinners[1]].name + " and " + ListInGameOfAvatars[ListOfWinners[2]].name + "!";
                    break;
            }
        }

        robotActions.victoryText = victoryText;
        // ListOfWinners is filled only in multi-team games, so a single team passes an empty
        // sprite array.
        Sprite[] images = new Sprite[ListOfWinners.Count];
        for(int i = 0;i < images.Length; i++) {
            images[i] = ListInGameOfAvatars[ListOfWinners[i]];
        }

        robotActions.StoreWinningSprites(images);
        // The music is stopped before its object is destroyed.
        musicButton.ExternalStop();
        Destroy(musicButton.gameObject);

        CelebrationCanvas.SetActive(true);
    }

    /// <summary>
    /// Every team whose star count equals the maximum is added, so ties give several entries.
    /// Example: counts 2, 3, 3 give winners 1 and 2.
    /// </summary>
    private void PopulateWinnerList(int _maxStars) {
        for (int i = 0; i < ListInGameOfAvatars.Count; i++) {
            if (TeamLabels.GetChild(i).childCount == _maxStars) {
                ListOfWinners.Add(i);
            }
        }
    }

    /// <summary>
    /// Returns 0 when no team has any stars. PopulateWinnerList then counts every team as a winner.
    /// </summary>
    private int ReturnTheMaxStars() {
        int maxStars = 0;
        for (int i = 0; i < ListInGameOfAvatars.Count; i++) {
            if (TeamLabels.GetChild(i).childCount > maxStars) {
                maxStars = TeamLabels.GetChild(i).childCount;
            }
        }
        return maxStars;
    }

    /// <summary>
    /// The bar is redrawn full width and its colour fades toward red over timeLimit seconds along
    /// myEase.
    /// </summary>
    private System.Collections.IEnumerator TimerCountdown_coroutine() {
        //draw the green bar
        TimerBar.size = new Vector2(11.04f, 0.09f);
        ColorTweenID = LeanTween.color(TimerBar.gameObject, new Color(0.98f, 0.36f, 0.37f), timeLimit).setEase(myEase).id;

        float timePassed = 0f;
        


        // Time is counted in 0.04-second steps rather than read from a clock. Example: a timeLimit
        // of 10 takes 250 steps, each shrinking the bar by 0.04 × 1.104 ≈ 0.044.
        while(timePassed < timeLimit) {
            timePassed += 0.04f;

            TimerBar.size = new Vector2(11.04f - timePassed*timerScaleFactor, 0.09f);

            yield return new WaitForSeconds(0.04f);
        }

        // Running out of time blocks clicks, shakes child 0 and passes the turn without removing
        // the word.
        targetsAreClickable = false;
        objectTextLabel.text = "Time is up";
        objectTextLabel.color = Color.red;
        LeanTween.rotateY(transform.GetChild(0).gameObject, 5f, 0.8f).setEaseInElastic().setLoopPingPong(1);

        ActivePlayerIsNextPlayer();
        StartCoroutine(AnnounceATarget_coroutine());
    }

    public void ChangeInNumberOfPossibleAnswers(int possibleAnswers) {

    }

    public void SetTimeLimit(int _timeLimit) {
        timeLimit = _timeLimit;
    }

    public void ReceiveDiceOrCoinResult(int value) {
    }
}
