/*
 * Plays a win celebration. It silences every active AudioSource, fades in a cover panel whose
 * gradient keeps rotating, moves the winner card into that panel, and centres, scales and swings
 * it while bursts of explosion prefabs spawn. When the card's scale tween finishes, HandleTitle
 * lifts the card's third child, a text, into the panel, appends " Wins !" to it, and pulses and
 * tints it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIEffects;
using TMPro;

public class Celebration_withCrowd : MonoBehaviour, ICelebration
{
	public AudioClip celebrationSound;
	public Image coverUpPanel;
	private GameObject textGameObject;
	public GameObject[] ListOfExplotions;
	private UIGradient mygradient;

	public void StartCelebration(GameObject winnerCard)
	{
		mygradient = coverUpPanel.GetComponent<UIGradient>();
		var audioGameObjects = FindObjectsOfType<AudioSource>();
		textGameObject = winnerCard.transform.GetChild(2).gameObject;
		for (int i = 0; i < audioGameObjects.Length; i++)
			audioGameObjects[i].Stop();
		// Alpha is set to 0 instantly before the panel is activated, so the one-second fade starts
		// from fully transparent.
		coverUpPanel.CrossFadeAlpha(0, 0, true);
		coverUpPanel.gameObject.SetActive(true);
		coverUpPanel.CrossFadeAlpha(1, 1, true);
		// The gradient rotation swings between -99 and 10 over 8 s, starting after 1 s and
		// repeating forever.
		LeanTween.value(gameObject, ChangeTheGradient, -99, 10, 8).setDelay(1).setEaseInOutElastic().setLoopPingPong(-1);
		GetComponent<AudioSource>().clip = celebrationSound;
		GetComponent<AudioSource>().Play();
		winnerCard.transform.SetParent(coverUpPanel.transform);
		(winnerCard.transform as RectTransform).pivot = Vector2.one * 0.5f;
		LeanTween.moveLocal(winnerCard, Vector3.zero, 0.7f).setEaseOutElastic();
		LeanTween.scale(winnerCard, Vector3.one, 0.7f).setEaseOutExpo().setOnComplete(HandleTitle);
		LeanTween.rotateZ(winnerCard, 15, 0.7f).setDelay(0.7f).setEaseOutCirc();
		// When the 0.7 s tilt to 15 degrees ends at 1.4 s, the card starts rocking to -15 and back
		// forever.
		LeanTween.rotateZ(winnerCard, -15, 1.4f).setDelay(1.4f).setEaseInOutCirc().setLoopPingPong(-1);
		StartCoroutine(SpawnExplosions_coroutine());
	}
	private void ChangeTheGradient(float val) => mygradient.rotation = val;
	private void HandleTitle()
	{
		textGameObject.transform.SetParent(coverUpPanel.transform);
		LeanTween.moveLocal(textGameObject, Vector2.up * 340f, 0.7f);
		LeanTween.scale(textGameObject, Vector3.one * 2, 2f).setEaseInOutBounce().setLoopPingPong(-1).setDelay(0.7f);
		textGameObject.GetComponent<TMP_Text>().text += " Wins !";
		LeanTween.value(textGameObject, SetColorCallback, Color.white, Color.yellow, 2).setDelay(0.7f);
	}

	void SetColorCallback(Color c)
	{
		// Forces full opacity whatever alpha the tweened color carries.
		c.a = 1;
		textGameObject.GetComponent<TMP_Text>().color = c;
	}
	public IEnumerator SpawnExplosions_coroutine()
	{
		// For example, a 1920 by 1080 panel gives spawn ranges of ±1720 and ±980.
		var maxX = (int)(coverUpPanel.transform as RectTransform).rect.width - 200;
		var maxY = (int)(coverUpPanel.transform as RectTransform).rect.height - 100;
		var loops = 24;
		var halfSec = new WaitForSeconds(0.4f);
		for (int i = 0; i < loops; i++)
		{
			// Each burst has 4 to 7 explosions, since the int upper bound is excluded; 24 bursts
			// 0.4 s apart last about 9.6 s.
			var ExplotionCount = Random.Range(4, 8);
			for (int j = 0; j < ExplotionCount; j++)
			{
				var chosenExplotion = Instantiate(ListOfExplotions[Random.Range(0, ListOfExplotions.Length)], coverUpPanel.transform);
				(chosenExplotion.transform as RectTransform).anchoredPosition = new Vector2(Random.Range(-maxX, maxX), Random.Range(-maxY, maxY));
				chosenExplotion.transform.localScale = Vector3.one * Random.Range(0.8f, 1.2f);
			}
			yield return halfSec;
		}
	}
}
