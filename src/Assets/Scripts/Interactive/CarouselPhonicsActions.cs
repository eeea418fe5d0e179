/*
 * Plays music and bobs carousel horse sprites while the pointer hovers, then settles them on exit.
 * Enter starts five endless ping-pong tweens, each rewriting one renderer's height at a fixed
 * width. Exit stops the audio, cancels those tweens and eases each height back over 0.6 seconds;
 * all tweens are registered on this gameObject, so one cancel call stops them.
 */
using System.Collections;
using UnityEngine;

public class CarouselPhonicsActions : MonoBehaviour, IObjectSpecificActions
{
	public AudioSource audioSource;
	public AudioClip objectMusic;

	public SpriteRenderer HorseF1Renderer;
	public SpriteRenderer HorseF2Renderer;
	public SpriteRenderer HorseF3Renderer;
	public SpriteRenderer HorseB1Renderer;
	public SpriteRenderer HorseB2Renderer;

	private int tweenId1;
	/// <summary>
	/// Clicking does nothing beyond yielding once.
	/// </summary>
	public IEnumerator ActionsToPerformOnMouseDown()
	{
		yield return null;
	}

	public IEnumerator ActionsToPerformOnMouseEnter()
	{
		audioSource.clip = objectMusic;
		audioSource.Play();

		LeanTween.value(gameObject, 1.96f, 2.3f, 1.2f).setOnUpdate((val) => { HorseF1Renderer.size = new Vector2(1.17f, val); }).setLoopPingPong(-1).setEaseInOutSine();
		LeanTween.value(gameObject, 1.96f, 2.3f, 1.2f).setOnUpdate((val) => { HorseF3Renderer.size = new Vector2(1.17f, val); }).setLoopPingPong(-1).setEaseInOutSine();
		// Runs from 2.51 down to 2, so this horse sinks while the other front horses rise.
		LeanTween.value(gameObject, 2.51f, 2f, 1.2f).setOnUpdate((val) => { HorseF2Renderer.size = new Vector2(1.33f, val); }).setLoopPingPong(-1).setEaseInOutSine();

		// The back horses use a 1 second cycle against 1.2 for the front row, so the two rows
		// drift out of step.
		LeanTween.value(gameObject, 1.92f, 1.55f, 1f).setOnUpdate((val) => { HorseB1Renderer.size = new Vector2(1.04f, val); }).setLoopPingPong(-1).setEaseInOutSine();
		LeanTween.value(gameObject, 2.00f, 1.78f, 1f).setOnUpdate((val) => { HorseB2Renderer.size = new Vector2(1.04f, val); }).setLoopPingPong(-1).setEaseInOutSine();

		yield return null;
	}

	public IEnumerator ActionsToPerformOnMouseExit()
	{
		audioSource.Stop();
		// Must run before the return tweens: the looping tweens would otherwise keep overwriting
		// heights, and cancelling afterwards would also kill the return tweens, which share this
		// gameObject.
		LeanTween.cancel(gameObject);
		LeanTween.value(gameObject, HorseF1Renderer.size.y, 1.96f, 0.6f).setOnUpdate((val) => { HorseF1Renderer.size = new Vector2(1.17f, val); }).setEaseOutSine();
		LeanTween.value(gameObject, HorseF2Renderer.size.y, 2.51f, 0.6f).setOnUpdate((val) => { HorseF2Renderer.size = new Vector2(1.33f, val); }).setEaseOutSine();
		LeanTween.value(gameObject, HorseF3Renderer.size.y, 1.99f, 0.6f).setOnUpdate((val) => { HorseF3Renderer.size = new Vector2(1.17f, val); }).setEaseOutSine();

		LeanTween.value(gameObject, HorseB1Renderer.size.y, 1.92472f, 0.6f).setOnUpdate((val) => { HorseB1Renderer.size = new Vector2(1.04f, val); }).setEaseOutSine();
		LeanTween.value(gameObject, HorseB2Renderer.size.y, 2.00f, 0.6f).setOnUpdate((val) => { HorseB2Renderer.size = new Vector2(1.04f, val); }).setEaseOutSine();

		yield return null;
	}
}
