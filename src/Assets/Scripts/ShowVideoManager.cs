/*
 * Declares only Inspector-facing references and state for captioned video playback: the
 * VideoPlayer, a slider with a blocker object, caption and minute/second text fields, caption
 * timing counters, screen rects and a pop-up canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using TMPro;

public class ShowVideoManager : MonoBehaviour
{
    public GameMaster gameMaster;
    public bool CalculateSlider = true;

    public VideoPlayer videoPlayer;
    public Slider slider;
    public GameObject SliderBlocker;

    public TextAsset captionsTextAsset;
    public VideoClip videoClip;
    public TMP_Text captions;
    public TMP_Text displayMinutes;
    public TMP_Text displaySeconds;

    public int captionIndex;
    public string[] AllLines;
    private IEnumerator SliderActiveCoroutine;

    public double VideoTime;
    public int videoPlayedSeconds;
    public int captionMinutes;
    public int captionTotalInSeconds;

    public RectTransform blackScreen;
    public RectTransform videoScreen;
    public GameObject fullBlackScreen;

    /// <summary>
    /// Defaults to full volume.
    /// </summary>
    public float volume = 1;
    public Canvas PopUpCanvas;
}
