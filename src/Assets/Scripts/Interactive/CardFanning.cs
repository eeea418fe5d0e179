/*
 * Scales, moves and fades parts of a card with LeanTween when the pointer enters or leaves it.
 * Each component records the IDs of the tweens it starts in leanTweenIDs. An enter or exit cancels
 * those tweens and clears the list before starting its own, so an animation already running is
 * stopped before the opposite one begins. The variants with several pages run the enter side as a
 * coroutine, which lets the exit handler stop it partway. CardFanning5WayToGrammar also runs its
 * exit side as a coroutine and adds a flipping sign and tooth, sparkles and a sound.
 * CardFanningManager only holds a list of objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Single-page card: on hover the page grows by 10%, the text stretches to 1.2 by 1.25 and the glow
/// fades in over 0.3 s, and leaving reverses all of it in 0.2 s.
/// </summary>
public class CardFanning1 : MonoBehaviour
{
	public LeanTweenType easeType = LeanTweenType.easeInBounce;
	public GameObject Page;
	public GameObject Text;
	public RectTransform Glow;
	/// <summary>
	/// IDs of the tweens this card currently owns. Cancelling them before new ones start keeps
	/// enter and exit tweens from driving the same object at once.
	/// </summary>
	public List<int> leanTweenIDs = new();

	public bool mouseEntered;


	public void MouseEnter()
	{
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		leanTweenIDs.Add(LeanTween.scale(Page, Vector3.one * 1.1f, 0.3f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.scale(Text, new Vector3(1.2f, 1.25f, 1f), 0.3f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.alpha(Glow, 1f, 0.3f).id);
	}

	public void MouseExit()
	{
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		leanTweenIDs.Add(LeanTween.scale(Page, Vector3.one, 0.2f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.2f).setEase(easeType).id);
		// Once the glow has faded out, EmptyList drops the IDs, so the next enter has nothing left
		// to cancel.
		leanTweenIDs.Add(LeanTween.alpha(Glow, 0f, 0.2f).setOnComplete(EmptyList).id);
	}

	public void EmptyList() => leanTweenIDs.Clear();

}

/// <summary>
/// Card with several pages that spread apart sideways on hover.
/// </summary>
public class CardFanning2 : MonoBehaviour
{
	public LeanTweenType easeType = LeanTweenType.easeInBounce;
	public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
	public List<GameObject> Pages;
	public GameObject Text;
	public RectTransform Glow;
	public List<int> leanTweenIDs = new();
	public bool mouseEntered;
	private IEnumerator DisplayCoroutine;

	public void MouseEnter()
	{
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		// The coroutine has no wait before its tweens, so StartCoroutine runs it up to its single
		// yield at once and every enter tween starts within this call.
		DisplayCoroutine = Display_coroutine();
		StartCoroutine(DisplayCoroutine);
	}
	public IEnumerator Display_coroutine()
	{
		for (int i = 0; i < Pages.Count; i++)
		{
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.1f, 0.3f).setEase(easeType).id);
			// Page i moves to x = i * 260 - 130, so two pages land at -130 and 130.
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], i * 260 - 130, 0.3f).setEase(easeType).id);
		}
		leanTweenIDs.Add(LeanTween.scale(Text, new Vector3(1.2f, 1.25f, 1f), 0.3f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.alpha(Glow, 1f, 0.3f).id);
		yield return null;
	}
	public void MouseExit()
	{
		// Stopping the coroutine first keeps it from adding enter tweens after the list is cleared
		// below.
		if (DisplayCoroutine != null)
			StopCoroutine(DisplayCoroutine);
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		for (int i = 0; i < Pages.Count; i++)
		{
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.2f).setEase(easeType).id);
			// Pages return to x = i * 236 - 118, e.g. -118 and 118 for two pages, over 0.3 s,
			// while their scale settles in 0.2 s.
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], i * 236 - 118, 0.3f).setEase(easeType).id);
		}
		leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.2f).setEase(easeType).id);
		leanTweenIDs.Add(LeanTween.alpha(Glow, 0f, 0.2f).id);
	}

}

/// <summary>
/// Card whose pages lift and spread one after another on hover, while Oral widens slightly and the
/// text and glow grow in.
/// </summary>
public class CardFanning5 : MonoBehaviour
{
	public LeanTweenType easeType = LeanTweenType.easeInBounce;
	public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
	public GameObject Oral;
	public List<GameObject> Pages = new();
	public GameObject Text;
	public RectTransform Glow;
	/// <summary>
	/// Rest positions of the pages, matched by index. It needs at least as many entries as Pages,
	/// because both the coroutine and the exit handler index it by page index.
	/// </summary>
	public List<Vector3> StartingPositions = new();
	public List<int> leanTweenIDs = new();
	public bool mouseEntered;
	private IEnumerator DisplayCoroutine;

	public void MouseEnter()
	{
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		DisplayCoroutine = Display_coroutine();
		StartCoroutine(DisplayCoroutine);
	}
	public void MouseExit()
	{
		// Halts the staggered enter sequence so no further page is lifted after the exit tweens
		// start.
		if (DisplayCoroutine != null)
			StopCoroutine(DisplayCoroutine);
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}
		leanTweenIDs.Clear();
		leanTweenIDs.Add(LeanTween.scaleX(Oral, 1f, 1.2f).setEase(easeType2).id);
		leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one, 0.4f).setEase(easeType2).id);
		leanTweenIDs.Add(LeanTween.alpha(Glow, 0f, 0.4f).id);
		for (int i = 0; i < Pages.Count; i++)
		{
			// Each page goes back to its stored rest position and unit scale in 0.5 s.
			leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y, 0.5f).setEase(easeType).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x, 0.5f).setEase(easeType).id);
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.5f).setEase(easeType).id);
		}
	}
	public IEnumerator Display_coroutine()
	{
		leanTweenIDs.Add(LeanTween.scaleX(Oral, 1.05f, 1.2f).setEase(easeType2).id);
		leanTweenIDs.Add(LeanTween.scale(Text, Vector3.one * 1.25f, 0.5f).setEase(easeType2).id);
		leanTweenIDs.Add(LeanTween.alpha(Glow, 1f, 0.5f).id);
		for (int i = 0; i < Pages.Count; i++)
		{
			leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y + 22f, 0.5f).setEase(easeType).id);
			// The term 10 * (i - 2) spreads the pages around the third one: with five pages the
			// offsets are -20, -10, 0, 10 and 20.
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x + 10 * (i - 2), 0.5f).setEase(easeType).id);
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.05f, 0.5f).setEase(easeType).id);
			// Waiting 0.2 s per page makes the pages lift one after another rather than all
			// together.
			yield return new WaitForSeconds(0.2f);
		}
		yield return null;
	}
}
/// <summary>
/// Card that, on hover, fans its pages, flips a sign and a tooth half a turn, knocks the tooth
/// against a point, shows sparkles and plays a sound; leaving runs the reverse as a second
/// coroutine.
/// </summary>
public class CardFanning5WayToGrammar : MonoBehaviour
{
	public LeanTweenType easeType = LeanTweenType.easeInBounce;
	public LeanTweenType easeType2 = LeanTweenType.easeInBounce;
	public LeanTweenType easeType3 = LeanTweenType.easeInBounce;
	public List<GameObject> Pages = new();

	public List<Vector3> StartingPositions = new();

	public AnimationCurve curve;
	public List<int> leanTweenIDs = new();

	public int toothXStartPosition = 110, toothXEndPosition = 98;

	public RectTransform UnitText;
	private Vector3 OriginalSignScale = Vector3.one, OriginalToothScale = Vector3.one;

	public int AnimationXpos = 100;

	public bool isThreeD = true;
	public float SignMove1 = -0.58f;
	/// <summary>
	/// Local X targets for the tooth: ToothMove1 while it flips, ToothBangPoint for the final knock
	/// and ToothInitialPosition on restore.
	/// </summary>
	public float ToothMove1 = 0.86f, ToothBangPoint = 0.964f, ToothInitialPosition = 1.018f;
	public bool mouseEntered;
	/// <summary>
	/// Each handle is set while its coroutine runs and set to null when that coroutine ends or is
	/// stopped. The enter and exit handlers use this to tell whether the other sequence is still
	/// running.
	/// </summary>
	private IEnumerator DisplayCoroutine, RestoreCoroutine;

	public GameObject Sign, Tooth, SparklesParticles;

	public AudioSource audioSource;
	public void MouseEnter()
	{
		// Only a restore that hasn't finished still owns tweens worth cancelling; once it has run
		// to the end, the list is just cleared.
		if (RestoreCoroutine != null)
		{
			StopCoroutine(RestoreCoroutine);
			RestoreCoroutine = null;
			for (int i = 0; i < leanTweenIDs.Count; i++)
			{
				LeanTween.cancel(leanTweenIDs[i]);
			}
		}

		leanTweenIDs.Clear();
		DisplayCoroutine = Display_coroutine();
		StartCoroutine(DisplayCoroutine);
	}
	public void MouseExit()
	{
		if (DisplayCoroutine != null)
		{
			StopCoroutine(DisplayCoroutine);
			DisplayCoroutine = null;
			for (int i = 0; i < leanTweenIDs.Count; i++)
			{
				LeanTween.cancel(leanTweenIDs[i]);
			}
		}

		leanTweenIDs.Clear();
		RestoreCoroutine = Restore_coroutine();
		StartCoroutine(RestoreCoroutine);
	}

	IEnumerator Restore_coroutine()
	{
		SparklesParticles.SetActive(false);

		if (UnitText)
		{
			leanTweenIDs.Add(LeanTween.moveY(UnitText, 150f, 1.2f).setEase(easeType2).id);
		}
		if (isThreeD)
		{
			leanTweenIDs.Add(LeanTween.scale(Sign, OriginalSignScale, 0.4f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Sign, 0f, 0.5f).setEase(easeType2).id);
			// Rotating around local right by the current X angle turns back the half turn left by
			// the enter sequence; the angles are zeroed at the end to remove any remainder.
			rotationAmount = Sign.transform.eulerAngles.x;
			leanTweenIDs.Add(LeanTween.rotateAroundLocal(Sign, Vector3.right, rotationAmount, 0.5f).setEase(easeType2).id);

			leanTweenIDs.Add(LeanTween.scale(Tooth, OriginalToothScale, 0.4f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothInitialPosition, 0.5f).setEase(easeType2).id);
			rotationAmount = Tooth.transform.eulerAngles.x;
			leanTweenIDs.Add(LeanTween.rotateAroundLocal(Tooth, Vector3.right, rotationAmount, 0.5f).setEase(easeType2).id);

			// Moves the tooth's parent back to AnimationXpos, undoing the offset of 10 applied on
			// enter.
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, AnimationXpos, 0.3f).setEase(easeType2).id);
		}
		else
		{
			leanTweenIDs.Add(LeanTween.scale(Tooth.transform.parent.gameObject, Vector3.one, 0.4f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 100f, 0.5f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -10f, 0.5f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, 0f, 0.3f).id);
		}

		for (int i = 0; i < Pages.Count; i++)
		{
			leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y, 0.5f).setEaseInCubic().id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x, 0.5f).setEaseInCubic().id);
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one, 0.5f).setEase(easeType).id);
		}
		// Waits for the 0.5 s tweens above to finish before snapping both angles to zero, so the
		// snap doesn't compete with the rotation tweens.
		yield return new WaitForSeconds(0.5f);
		Sign.transform.eulerAngles = Vector3.zero;
		Tooth.transform.eulerAngles = Vector3.zero;
		RestoreCoroutine = null;
	}

	/// <summary>
	/// Scratch angle, filled just before each rotateAroundLocal call that uses it.
	/// </summary>
	private float rotationAmount;
	public IEnumerator Display_coroutine()
	{
		for (int i = 0; i < leanTweenIDs.Count; i++)
		{
			LeanTween.cancel(leanTweenIDs[i]);
		}

		leanTweenIDs.Clear();

		SparklesParticles.SetActive(true);
		if (UnitText)
		{
			leanTweenIDs.Add(LeanTween.moveY(UnitText, -30f, 1.2f).setEase(easeType).id);
		}
		if (isThreeD)
		{
			leanTweenIDs.Add(LeanTween.scale(Sign, OriginalSignScale * 1.2f, 0.5f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Sign, SignMove1, 0.5f).setEase(easeType2).id);
			// Turns by whatever remains up to 180 degrees around local left: from 0 the turn is a
			// full 180, from 30 only 150.
			rotationAmount = 180 - Sign.transform.localEulerAngles.x;
			leanTweenIDs.Add(LeanTween.rotateAroundLocal(Sign, Vector3.left, rotationAmount, 0.5f).setEase(easeType2).id);

			leanTweenIDs.Add(LeanTween.scale(Tooth, OriginalToothScale * 1.2f, 0.4f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothMove1, 0.5f).setEase(easeType2).id);
			rotationAmount = 180 - Tooth.transform.localEulerAngles.x;
			leanTweenIDs.Add(LeanTween.rotateAroundLocal(Tooth, Vector3.left, rotationAmount, 0.5f).setEase(easeType2).id);

			// The delays form a timeline. At 0.5 s the sign slides and the tooth pulls back to 2.
			// At 1 s the tooth snaps to ToothBangPoint in 0.2 s. At 1.2 s the parent jolts to
			// AnimationXpos - 10 along the curve.
			leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -0.12f, 0.8f).setEase(easeType2).setDelay(0.5f).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 2f, 0.5f).setEaseInCubic().setDelay(0.5f).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, ToothBangPoint, 0.2f).setEase(easeType2).setDelay(1f).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth.transform.parent.gameObject, AnimationXpos - 10, 0.3f).setEase(curve).setDelay(1.2f).id);


		}
		else
		{
			leanTweenIDs.Add(LeanTween.scale(Sign.transform.parent.gameObject, Vector3.one * 1.25f, 0.5f).setEase(easeType2).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Sign, -0.12f, 0.8f).setEase(easeType2).setDelay(0.5f).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 140f, 0.4f).setEase(easeType2).setDelay(0.6f).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Tooth, 97f, 0.2f).setEase(easeType2).setDelay(1f).id);
		}

		for (int i = 0; i < Pages.Count; i++)
		{
			leanTweenIDs.Add(LeanTween.moveLocalY(Pages[i], StartingPositions[i].y + 22f, 0.5f).setEase(easeType).id);
			leanTweenIDs.Add(LeanTween.moveLocalX(Pages[i], StartingPositions[i].x + 10 * (i - 2), 0.5f).setEase(easeType).id);
			leanTweenIDs.Add(LeanTween.scale(Pages[i], Vector3.one * 1.05f, 0.5f).setEase(easeType).id);
			yield return new WaitForSeconds(0.2f);
		}
		// Pads the page stagger out to 1.2 s from the start, the moment the knock lands: with five
		// pages the loop took 1 s, so this waits 0.2 s before the sound.
		yield return new WaitForSeconds(1.2f - (Pages.Count) * 0.2f);
		// Pitch is randomised between 0.66 and 1.46 so that repeated knocks don't sound identical.
		audioSource.pitch = 1.06f + UnityEngine.Random.Range(-0.4f, 0.4f);
		audioSource.Play();
		yield return null;
		// After one more frame the angles are set to exactly a half turn, which Restore_coroutine
		// reads back as the amount to rotate.
		Sign.transform.eulerAngles = Vector3.left * (-180f);
		Tooth.transform.eulerAngles = Vector3.left * (180f);
		DisplayCoroutine = null;
	}
	/// <summary>
	/// Stops whichever sequence is running, and stops the sound only if the enter sequence was
	/// still running; tweens already started keep going.
	/// </summary>
	public void ChangingScene()
	{
		if (RestoreCoroutine != null)
		{
			StopCoroutine(RestoreCoroutine);
		}
		if (DisplayCoroutine != null)
		{
			StopCoroutine(DisplayCoroutine);
			audioSource.Stop();
		}
	}
}
/// <summary>
/// Holds a list of animation objects assigned in the Inspector.
/// </summary>
public class CardFanningManager : MonoBehaviour
{
	public List<GameObject> Animations = new();
}
