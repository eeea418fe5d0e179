/*
 * Runs a clickable UI die. PlaceDie slides the die to the centre and starts looping tweens on
 * three decorative children. A press stops that setup, hides and resets those children, and rolls
 * a value from 1 to 6. The roll flips through the frame sprites and lands on the result's frame.
 * It then slides the die aside and sends the result to the ICreatePlayers component on
 * boardManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DiceController : MonoBehaviour, IPointerDownHandler
{
	private Image dieImage;
	private Image dieIconImage;


	public List<Sprite> Frames = new List<Sprite>();
	private IEnumerator RollDieCoroutine; 
	private IEnumerator DieSetUpCoroutine; 
	public int dieResult = 1;
	/// <summary>
	/// A 0.05-second wait, cached and reused for every animation frame of a roll.
	/// </summary>
	private WaitForSeconds pointTwo = new WaitForSeconds(0.05f);

	private RectTransform dieRect;

	public GameObject boardManager;
    public Image blankWhitePanel;

    public void Awake()
	{
		dieImage = GetComponent<Image>();
		dieIconImage = transform.GetChild(0).GetComponent<Image>();

		dieRect = transform as RectTransform;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Stops a pending setup, so that it cannot reactivate and restart the child tweens while a
		// roll runs.
		if (DieSetUpCoroutine != null)
			StopCoroutine(DieSetUpCoroutine);

		dieIconImage.raycastTarget = false;
        blankWhitePanel.enabled = false;
        LeanTween.cancel(transform.GetChild(1).gameObject);
		LeanTween.cancel(transform.GetChild(2).gameObject);
		LeanTween.cancel(transform.GetChild(3).gameObject);

		transform.GetChild(1).gameObject.SetActive(false);
		transform.GetChild(2).gameObject.SetActive(false);
		transform.GetChild(3).gameObject.SetActive(false);

		(transform.GetChild(1) as RectTransform).anchoredPosition = new Vector2(-380.0f, 0);
		(transform.GetChild(2) as RectTransform).anchoredPosition = new Vector2(450.0f, 0);

		dieResult = RollDie();

	}
	public int RollDie()
	{
		// The upper bound of the integer overload is exclusive, so the value is 1 to 6.
		int dieValue = Random.Range(1, 7);
		RollDieCoroutine = RollDie_coroutine(dieValue);
		StartCoroutine(RollDieCoroutine);
		return dieValue;
	}
	IEnumerator RollDie_coroutine(int _outcome)
	{
		LeanTween.scale(gameObject, Vector3.one, 1.0f).setLoopPingPong(1).setEaseOutCirc();
		for (int i = 0; i < Frames.Count; i++)
		{
			dieIconImage.sprite = Frames[i];
			yield return pointTwo;
		}
		for (int i = 0; i < Frames.Count; i++)
		{
			dieIconImage.sprite = Frames[i];
			yield return pointTwo;
		}
		// Reads dieResult, which OnPointerDown assigns after RollDie returns. The frame yields of
		// the earlier loops come first. A result of 4 shows Frames[0] to Frames[3], so at least
		// six frames are needed. With six frames a roll of 4 takes 16 waits, or 0.8 s.
		for (int i = 0; i < dieResult; i++)
		{
			dieIconImage.sprite = Frames[i];
			yield return pointTwo;
		}


		LeanTween.move(dieRect, new Vector2(700, -200), 0.6f).setEaseInOutExpo();

		boardManager.GetComponent<ICreatePlayers>().ReceiveDiceOrCoinResult(dieResult);

	}

	public void PlaceDie()
	{
		DieSetUpCoroutine = DieSetup_coroutine();
		StartCoroutine(DieSetUpCoroutine);
	}
	
	public IEnumerator DieSetup_coroutine ()
	{
		dieIconImage.raycastTarget = true;
		blankWhitePanel.enabled = true;

		LeanTween.move(dieRect, Vector3.zero, 1.0f).setEaseInOutExpo();

		// Activates the children after 0.8 s, while the 1-second move is still finishing.
		yield return new WaitForSeconds(0.8f);

		transform.GetChild(0).gameObject.SetActive(true);
		transform.GetChild(1).gameObject.SetActive(true);
		transform.GetChild(2).gameObject.SetActive(true);
		transform.GetChild(3).gameObject.SetActive(true);

        // A loop count of -1 makes these tweens repeat until OnPointerDown cancels them.
        LeanTween.moveX(transform.GetChild(1).gameObject.transform as RectTransform, -450.0f, 1.2f).setEaseInOutSine().setLoopPingPong(-1);
		LeanTween.moveX(transform.GetChild(2).gameObject.transform as RectTransform, 510.0f, 1.2f).setEaseInOutSine().setLoopPingPong(-1);
		LeanTween.scale(transform.GetChild(3).gameObject, Vector3.one * 1.14f, 1.2f).setEaseInOutSine().setLoopPingPong(-1);

		DieSetUpCoroutine = null;
	}

	public void FakeRoll(int fakeOutcome)
	{
		// Maps outcomes 1 to 6 onto frame indexes 0 to 5.
		dieIconImage.sprite =  Frames[fakeOutcome - 1];
	}
}
