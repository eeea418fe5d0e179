/*
 * Animates a clickable UI coin flip. A press hides three child hint objects, picks a random
 * outcome of 0 or 1, and starts a coroutine that cycles sprite frames, pulses the coin's scale,
 * slides it aside and passes the outcome to the board manager. PlaceCoin runs the reverse: it
 * moves the coin back to the centre, turns clicks back on and restarts the back-and-forth tweens
 * on the first two children. lastPosition carries the face last shown from one flip to the next.
 * raycastTarget stays off from the press until setup finishes, so presses on the coin image are
 * ignored in between.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.Video;
using System;

public class CoinController : MonoBehaviour, IPointerDownHandler {

  /// <summary>
  /// The face currently shown, 0 or 1; it picks the flip duration and the starting frame run, and
  /// it is the value handed to MovePlayer.
  /// </summary>
  public int lastPosition = 0;
  /// <summary>
  /// One 0.04 s wait object is reused for every frame step instead of allocating a new one per
  /// yield.
  /// </summary>
  private WaitForSeconds pointTwo = new WaitForSeconds(0.04f);

  // sprite controlers
  public List<Sprite> Frames = new List<Sprite>();
  private Image coinImage = null;

  private IEnumerator CoinFlipCoroutine = null;
  
  RectTransform coinRect;

  public SimpleBoardGameUI1 boardManager;
  public Image blankWhitePanel;

  public AudioSource audioSource;

  public void Awake()
  {
    coinImage = GetComponent<Image>();
    coinRect = transform as RectTransform;
    audioSource = GetComponent<AudioSource>();
  }

  public void OnPointerDown(PointerEventData eventData)
  {
    audioSource.Play();
    blankWhitePanel.enabled = false;
    // The looping ping-pong tweens on the hint children are cancelled before they are hidden and
    // repositioned; -380 and 450 are the start points that CoinSetup_coroutine tweens out to -450
    // and 510.
    LeanTween.cancel(transform.GetChild(0).gameObject);
    LeanTween.cancel(transform.GetChild(1).gameObject);
    LeanTween.cancel(transform.GetChild(2).gameObject);
    transform.GetChild(0).gameObject.SetActive(false);
    transform.GetChild(1).gameObject.SetActive(false);
    transform.GetChild(2).gameObject.SetActive(false);
    (transform.GetChild(0) as RectTransform).anchoredPosition = new Vector2(-380,0);
    (transform.GetChild(1) as RectTransform).anchoredPosition = new Vector2(450,0);
    coinImage.raycastTarget = false;
    // StartCoroutine runs the coroutine up to its first yield before returning, so the duration
    // and frame offset come from the previous lastPosition; this line then stores the new outcome,
    // which the coroutine sets again at its end.
    lastPosition = SpinCoin();
  }

  // Method to process coin spinning
  public int SpinCoin()
  {
    // Integer Random.Range excludes the upper bound, so temp is 0 or 1.
    int temp = UnityEngine.Random.Range(0,2);
    CoinFlipCoroutine = CoinFlip_coroutine(temp);
    StartCoroutine(CoinFlipCoroutine);
    return temp;
  }

  // Coroutine to actual processing of the coin spinning
  private IEnumerator CoinFlip_coroutine(int _outcome)
  {
    coinImage.raycastTarget = false;
    float duration = 0f;
    // For example, outcome 1 from face 0 gives 1.64 s; the scale tween below uses half of that and
    // ping-pongs once, so it lasts the full duration.
    if(_outcome == 0)
    {
      if(lastPosition == 0)
      {
        duration = 1.28f;
      }
      else
      {
        duration = 1.56f;
      }
    }
    else
    {
      if(lastPosition == 0)
        duration = 1.64f;
      else 
        duration = 1.92f;
    }
    LeanTween.scale(this.gameObject,Vector3.one,duration/2).setLoopPingPong(1).setEaseOutCirc();
    if (lastPosition == 1)
    {
      // When starting from face 1, frames 10 to the end play first; with 10 or fewer frames this
      // loop does nothing.
      for (int i = 10; i < Frames.Count; i++)
      {
        coinImage.sprite = Frames[i];
        yield return pointTwo;
      }
    }
    for (int i = 0; i < Frames.Count; i++)
    {
      coinImage.sprite = Frames[i];
      yield return pointTwo;
    }    

    for (int i = 0; i < Frames.Count; i++)
    {
      coinImage.sprite = Frames[i];
      yield return pointTwo;
    }

    // Outcome 0 snaps to frame 0, while outcome 1 steps through frames 0 to 8 and is left on frame
    // 8.
    if(_outcome == 0)
    {
      coinImage.sprite = Frames[0];
      lastPosition = 0;
    }
    else
    {
      for (int i = 0; i < 9; i++)
      {
        coinImage.sprite = Frames[i];
        yield return pointTwo;
      }

      lastPosition = 1;
    }
    LeanTween.move(coinRect,new Vector2(700,-200),0.6f).setEaseInOutExpo();
    // Waits 0.8 s, long enough for the 0.6 s slide, before the board reacts.
    yield return new WaitForSeconds(0.8f);
    boardManager.MovePlayer(lastPosition);
  }

  public void PlaceCoin()
  {
    StartCoroutine(CoinSetup_coroutine());
  }

  /// <summary>
  /// PlaceCoin must run before the next flip can be pressed; the 1 s wait matches the 1 s move back
  /// to the centre.
  /// </summary>
  public IEnumerator CoinSetup_coroutine()
  {
    blankWhitePanel.enabled = true;
    LeanTween.move(coinRect,Vector3.zero,1f).setEaseInOutExpo();
    yield return new WaitForSeconds(1f);
    coinImage.raycastTarget = true;
    transform.GetChild(0).gameObject.SetActive(true);
    transform.GetChild(1).gameObject.SetActive(true);
    transform.GetChild(2).gameObject.SetActive(true);
    LeanTween.moveX(transform.GetChild(0).gameObject.transform as RectTransform,-450,1.2f).setEaseInOutSine().setLoopPingPong(-1);
    LeanTween.moveX(transform.GetChild(1).gameObject.transform as RectTransform,510,1.2f).setEaseInOutSine().setLoopPingPong(-1);
    yield return null;
  }
}
