/*
 * Hover actions for a cart. Entering shows child 6 and the sprites of child 7 and of child 2's
 * first child, sets children 2 and 0 bobbing and swaying in endless ping-pong tweens, and plays a
 * random clip. Exiting cancels those tweens by their stored IDs and eases the children back to
 * fixed rest values in 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CartFlashcardsActions : MonoBehaviour, IObjectSpecificActions
{
	/// <summary>
	/// IDs of the three looping tweens from the latest enter, kept so that exit can cancel them;
	/// each enter overwrites them.
	/// </summary>
	private int ID1, ID2, ID3;
	public List<AudioClip> objectMusicList = new();
	public AudioSource audioSource;

	public IEnumerator ActionsToPerformOnMouseDown()
	{
		FillScreenWithPopCorn();
		yield return null;
	}

	public IEnumerator ActionsToPerformOnMouseEnter()
	{
		transform.GetChild(6).gameObject.SetActive(true);
		ID1 = LeanTween.moveLocalY(transform.GetChild(2).gameObject, 1f, 0.5f).setLoopPingPong().setEaseInCubic().id;
		// Snaps child 2 to 86 degrees first, so its ping-pong swings between 86 and 94.
		transform.GetChild(2).eulerAngles = new Vector3(0, 0, 86f);
		ID2 = LeanTween.rotateZ(transform.GetChild(2).gameObject, 94f, 1f).setLoopPingPong().setEaseInOutBounce().id;
		ID3 = LeanTween.rotateZ(transform.GetChild(0).gameObject, 85, 0.8f).setLoopPingPong().setEaseInOutCirc().id;
		// With int arguments Random.Range excludes the upper bound, so any clip in the list can be
		// picked.
		audioSource.clip = objectMusicList[Random.Range(0, objectMusicList.Count)];
		audioSource.Play();
		transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
		transform.GetChild(7).GetComponent<SpriteRenderer>().enabled = true;
		yield return null;
	}

	public IEnumerator ActionsToPerformOnMouseExit()
	{
		LeanTween.cancel(ID1);
		LeanTween.cancel(ID2);
		LeanTween.cancel(ID3);

		transform.GetChild(6).gameObject.SetActive(false);
		LeanTween.rotateZ(transform.GetChild(2).gameObject, 89.25f, 0.2f);
		LeanTween.moveLocalY(transform.GetChild(2).gameObject, 1.116f, 0.2f);
		LeanTween.rotateZ(transform.GetChild(0).gameObject, 90f, 0.2f);
		audioSource.Stop();
		transform.GetChild(2).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
		transform.GetChild(7).GetComponent<SpriteRenderer>().enabled = false;
		yield return null;

	}

	public void FillScreenWithPopCorn()
	{
	}
}
