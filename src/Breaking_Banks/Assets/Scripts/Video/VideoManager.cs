/*
 * Runs one video panel: play, pause, stop, seeking with a slider, speed changes, and the animated
 * switch between a normal panel and a maximized full-screen view. Picture and sound play
 * separately: the VideoPlayer shows the frames, and the AudioSource on the same object plays a
 * separate clip, which is set back in step with the video time after a seek. Other scripts call
 * ReceiveMessage or the public methods. SliderActiveCoroutine is the shared state that play,
 * pause, stop and seek handlers start and stop. Maximizing starts a coroutine that hides the
 * cursor and control bar when the mouse rests, and MinimizeScreen stops it, so MinimizeScreen
 * expects MaximizeScreen to have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using TMPro;

public class VideoManager : MonoBehaviour
{



    /// <summary>
    /// Picks a different vertical placement of the screen in MaximizeScreen and MinimizeScreen.
    /// </summary>
    public bool MainScreenCinema;
    
    
    public VideoClip videoClip;
    public Texture2D VideoPreview;
    public VideoPlayer videoPlayer;

    public AudioSource audioSource;

    //volume controls
    public UnityEngine.Audio.AudioMixer audioMixer;
    public UnityEngine.Audio.AudioMixerGroup masterGroup;
    /// <summary>
    /// Applied to direct audio track 0 each time PlayVideo runs.
    /// </summary>
    public float volume = 1f;

    //panel that contains the video display panel + the slider underneath
    public GameObject videoPlayerPanel;
    /// <summary>
    /// Restored by MinimizeScreen; its x equals the start value of the width-based reposition tween
    /// in MaximizeScreen.
    /// </summary>
    public Vector2 normalScreenPosition = new Vector2(415.1172f, 268f);

    public Slider slider;
    public GameObject SliderBlocker;

    /// <summary>
    /// Kept so MinimizeScreen can stop the idle-mouse watcher that MaximizeScreen starts.
    /// </summary>
    IEnumerator MaximizedScreenManagingCoroutine;

    public TMP_Text displayMinutes; //the text that displays the minutes played
    public TMP_Text displaySeconds; // the text that displays the seconds played
    public Image playPauseDisplayImage; //play pause display image to indicate playing and pausing
    public Sprite playDisplaySprite; //sprites for each state
    public Sprite pauseDisplaySprite;

    /// <summary>
    /// The running playback-tracking coroutine, kept so pause, stop and seek handlers can stop it
    /// before another starts.
    /// </summary>
    IEnumerator SliderActiveCoroutine;

    //just for tracing actual time of the video
    public double VideoTime;
    public int videoPlayedSeconds;

    /// <summary>
    /// When true, audio is not started directly; instead the tracking loop starts a resync
    /// coroutine that copies the video time into the audio source. Seek handlers set it, and the
    /// resync coroutine clears it.
    /// </summary>
    public bool CalculateAudioTime;

    public RectTransform blueScreen;
    public RectTransform videoScreen;

    public RectTransform fullScreenContolPanel;

    public Image fullBlackBackground;

    public Texture2D blueScreenTexture;

    /// <summary>
    /// Decides whether EndOfVideo shows the control bar or the blue screen, and whether a size
    /// change replays the full-screen layout.
    /// </summary>
    bool isScreenMaximized;

    /// <summary>
    /// Id of the current control-bar scale tween, or -1 for none. It is cancelled before a new one
    /// starts, so the show and hide tweens never run at once.
    /// </summary>
    int LeanID;

    public PlayPauseSendVideoMessage playPauseButtonNormal; //references for the play pause buttons for both the minimized video panel and the maximized panel
    public PlayPauseSendVideoMessageSimple playPauseButtonMaximized;
    public Image maximizeImage;

    public GameObject ButtonCanvas;

    public TMP_Text displaySpeed;

    //video player on focus and when screen clicked, video is paused and opacity of black background is reduced..but only on the normal state.

    //instead of sorting layers with interface itmes, set gameobjects to active/not-active




    public void Awake()
    {
        // The AudioSource must sit on the same GameObject as the VideoPlayer.
        audioSource = videoPlayer.GetComponent<AudioSource>();

        // A zero-length crossfade hides both images at once. OnEnable repeats this so they start
        // hidden each time the panel opens again.
        fullBlackBackground.CrossFadeAlpha(0f, 0f, true);
        playPauseDisplayImage.CrossFadeAlpha(0f, 0f, true);
    }

    public void OnEnable()
    {
        fullBlackBackground.CrossFadeAlpha(0f, 0f, true);
        playPauseDisplayImage.CrossFadeAlpha(0f, 0f, true);
    }


    public void Start()
    {
        // loopPointReached fires when the clip reaches its end, and EndOfVideo then resets
        // everything to the start.
        videoPlayer.loopPointReached += EndOfVideo;
        videoPlayer.prepareCompleted += VideoPlayerISREADY;
        videoPlayer.Prepare();
    }


    public void VideoPlayerISREADY(VideoPlayer v)
    {
    }

    /// <summary>
    /// Target width of the slider tween when maximized; CheckScreenHeight rewrites it before each
    /// maximize.
    /// </summary>
    float maximizedSliderLength = 1880f;



    //release video texture.
    public void OnDisable()
    {
        // Stops both players and clears the clip and time, so a disabled panel holds no playing
        // media and shows no blue screen.
        videoPlayer.Stop();
        audioSource.Stop();
        videoPlayer.clip = null;
        videoPlayer.time = 0;
        blueScreen.gameObject.SetActive(false);
    }



    public void ReceiveMessage(VideoMessages videoMessage)
    {
        // Values other than the five listed are ignored.
        switch (videoMessage)
        {
            case VideoMessages.PLAY:
                PlayVideo();
                break;
            case VideoMessages.STOP:
                StopVideo();
                break;
            case VideoMessages.PAUSE:
                PauseVideo();
                break;
            case VideoMessages.MAXIMIZE:
                MaximizeScreen();
                break;
            case VideoMessages.MINIMIZE:
                MinimizeScreen();
                break;
        }
    }

    //coroutine that does not start with play button, only when selecting the videoDisplay btn.
    IEnumerator SliderActive_coroutine()
    {
        // Starting at 4 lifts the handle's child on the first pass. The loop ticks every 0.2 s: up
        // at 4, down at 8, then 0, 1, 2, 3 back to 4, so each 0.8 s tween fits between moves.
        int counter = 4;
        // The order matters: prepare and wait, then play and wait for isPlaying, and only then
        // start audio, so the sound never runs ahead of the picture.
        videoPlayer.Prepare();

        while (!videoPlayer.isPrepared) //cant play video directly after selecting
        {
            yield return null;
        }
        

        videoPlayer.Play();
        
        while (!videoPlayer.isPlaying) //cant play audio directly after selecting
        {
            yield return null;
        }
        
        

        // With no resync pending, audio resumes from its own position. After a seek,
        // CalculateTheAudioTime_coroutine starts it instead.
        if (!CalculateAudioTime)
        {
            audioSource.Play();
        }





        // The loop ends once the player stops, whether from a pause, a stop or the end of the
        // clip.
        while (videoPlayer.isPlaying)
        {

            if (videoPlayer.isPlaying) //display time phase
            {
                DisplayTime();
            }

            // Fraction of frames played; for example, frame 300 of 1200 gives 0.25.
            slider.value = (float)videoPlayer.frame / videoPlayer.clip.frameCount;

            if (counter == 4)
            {
                LeanTween.moveLocalY(slider.targetGraphic.transform.GetChild(0).gameObject, 3.5f, 0.8f);
                counter++;
            }
            else if (counter == 8)
            {
                LeanTween.moveLocalY(slider.targetGraphic.transform.GetChild(0).gameObject, -3.5f, 0.8f);
                counter = 0;
            }
            else
            {
                counter++;
            }

            // The resync coroutine clears the flag on its first step, so only one resync runs per
            // seek.
            if (CalculateAudioTime)
            {
                StartCoroutine(CalculateTheAudioTime_coroutine());
            }

            
            yield return new WaitForSeconds(0.2f);
        }


    }

    /// <summary>
    /// Waits one frame plus 0.2 s so the seeked video time settles, then copies it into the audio
    /// source and starts the audio.
    /// </summary>
    IEnumerator CalculateTheAudioTime_coroutine()
    {
        CalculateAudioTime = false;
        yield return null;
        yield return new WaitForSeconds(0.2f);
        audioSource.time = (float)videoPlayer.time;
        audioSource.Play();
    }


    void DisplayTime()
    {
        // Whole minutes and the two-digit remainder; for example, 125.7 s shows "2" and "05".
        displayMinutes.text = Mathf.Floor((int)(videoPlayer.time / 60)).ToString("0");
        displaySeconds.text = ((int)(videoPlayer.time % 60)).ToString("00");
    }





    /// <summary>
    /// Resets both players, the slider and the time text. Releasing the target texture clears the
    /// last frame. When maximized the control bar is shown again; otherwise the blue screen covers
    /// the panel.
    /// </summary>
    void EndOfVideo(VideoPlayer vp)
    {
        Debug.Log("EndOfVideo of video");
        
        
        audioSource.Stop();
        audioSource.time = 0;
        slider.value = 0;
        videoPlayer.Stop();
        videoPlayer.frame = 0;
        videoPlayer.targetTexture.Release();
        displayMinutes.text = "0";
        displaySeconds.text = "00";

        playPauseButtonMaximized.SetToPlay();
        playPauseButtonNormal.SetToPlay();



        if (isScreenMaximized)
        {
            PopVideoBarUp();
        }
        else
        {
            blueScreen.gameObject.SetActive(true);
        }
    }




    #region Messages
    public void PlayVideo()
    {
        // Does nothing until a clip has been assigned.
        if (videoPlayer.clip != null)
        {
            playPauseButtonNormal.SetToPause();
            playPauseButtonMaximized.SetToPause();
            maximizeImage.raycastTarget = true;
            blueScreen.gameObject.SetActive(false);
            videoPlayer.SetDirectAudioVolume(0, volume);

            slider.GetComponent<Slider>().interactable = true;
            SliderBlocker.SetActive(false);

            // Resumes from wherever the slider stands; for example, a value of 0.5 on a 2000-frame
            // clip seeks to frame 1000.
            float frameToSet = slider.value * videoPlayer.frameCount;
            videoPlayer.frame = (long)frameToSet;

            SliderActiveCoroutine = SliderActive_coroutine();
            StartCoroutine(SliderActiveCoroutine);
        }
    }

    public void PauseVideo()
    {
        // Disables the slider and shows the blocker, so the slider can't be dragged while paused.
        playPauseButtonNormal.SetToPlay();
        playPauseButtonMaximized.SetToPlay();
        slider.GetComponent<Slider>().interactable = false;
        SliderBlocker.SetActive(true);
        
        videoPlayer.Pause();
        audioSource.Pause();

        if (SliderActiveCoroutine != null)
        {
            StopCoroutine(SliderActiveCoroutine);
            SliderActiveCoroutine = null;
        }
    }

    public void StopVideo()
    {
        // Full reset to the start. It also stops the video area's click for maximizing and puts
        // the blue screen back.
        maximizeImage.raycastTarget = false;
        slider.GetComponent<Slider>().interactable = false;
        playPauseButtonNormal.SetToPlay();
        playPauseButtonMaximized.SetToPlay();
        SliderBlocker.SetActive(true);
        
        
        audioSource.Stop();
        audioSource.time = 0;
        videoPlayer.Stop();
        videoPlayer.frame = 0;
        slider.value = 0;
        videoPlayer.targetTexture.Release();

        displayMinutes.text = "0";
        displaySeconds.text = "00";

        if (SliderActiveCoroutine != null)
        {
            StopCoroutine(SliderActiveCoroutine);
        }
      

        blueScreen.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the normal panel and button canvas and shifts the panel down 330; MinimizeScreen
    /// tweens it back. It then animates the screen to full size over 1 s, using the height-based
    /// path on wide screens and the width-based path otherwise. Last, it moves the slider into the
    /// full-screen control panel and grows it.
    /// </summary>
    public void MaximizeScreen()
    {
        
        if (ButtonCanvas != null)
        {
            ButtonCanvas.SetActive(false);
        }
          
        blueScreen.transform.parent.gameObject.SetActive(false);
        videoPlayerPanel.SetActive(false); //turn this off to reduce lag when maximized + write that no sorting layers

        videoPlayerPanel.transform.GetComponent<RectTransform>().anchoredPosition += Vector2.down * 330f;
        isScreenMaximized = true;
        // CheckScreenHeight also sets maximizedSliderLength, which the slider tween below reads,
        // so it must run first.
        if (CheckScreenHeight())
        {
            const float aspectratioheight = 743.37f;

            // Height grows from 743.37 to heightTrimmed, and width follows at 1.77 times the
            // height.
            LeanTween.value(gameObject, ResizeScreenBasedOnHeight, aspectratioheight, heightTrimmed, 1f);
            LeanTween.value(gameObject, RepositionScreenBasedOnHeight, 268f, 0, 1f);        
        }
        else //default
        {
            // Width grows from 1321.53 to 1920, and height follows at 0.5625 of it, ending at
            // 1080.
            LeanTween.value(gameObject, ResizeScreenBasedOnWidth, 1321.53f, 1920f, 1f);
            LeanTween.value(gameObject, RepositionScreenBasedOnWidth, 415.1172f, 0f, 1f);
            if (MainScreenCinema)
            {
                // Places the screen at a quarter of the vertical space left over beside it.
                LeanTween.moveY(videoScreen, (((RectTransform)transform).rect.height - videoScreen.rect.height) / 4,1f).setDelay(0f);
            }
            else
            {
                // When the screen is shorter than this object, a pivot at (0, 0.5) and y at half
                // the height centre it vertically.
                if (videoScreen.rect.height < GetComponent<RectTransform>().rect.height )
                {
                    videoScreen.pivot = Vector2.up * 0.5f;
                    float val = GetComponent<RectTransform>().rect.height / 2 ;

                    LeanTween.moveY(videoScreen, val, 1f).setDelay(0f);
                }
                
                
            }
        }

        MaximizedScreenManagingCoroutine = MaximizedScreenManaging_coroutine();
        StartCoroutine(MaximizedScreenManagingCoroutine);


        slider.transform.SetParent(fullScreenContolPanel);
        slider.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 10f);
        slider.GetComponent<RectTransform>().anchoredPosition = new Vector2(20f, 64.4f);
        
        fullScreenContolPanel.gameObject.SetActive(true);
        LeanTween.value(gameObject, ResizeSlider, 1000f, maximizedSliderLength, 1f);

        CursorControllerStatic.CursorToDefault();

        // The black background fades in over 1 s and takes raycasts, so clicks behind the video
        // are caught.
        fullBlackBackground.CrossFadeAlpha(1f, 1f, true);
        fullBlackBackground.raycastTarget = true;

    }

    public float heightTrimmed;

    /// <summary>
    /// Returns true when the screen is at least as wide as 16:9, that is, when a 1920-wide layout
    /// would be at most 1080 high. For example, 2560x1080 gives a ratio of 0.421875, so
    /// heightTrimmed is 810 and the slider is 810*1920/1080-40 = 1400. 1920x1200 gives 1200 &gt;
    /// 1080, so it returns false and the slider is 1880.
    /// </summary>
    public bool CheckScreenHeight()
    {
        float phoneratio = (float)Screen.height / Screen.width;

        if (phoneratio * 1920f  <= 1080)
        {
            heightTrimmed = phoneratio * 1920f;
            maximizedSliderLength = heightTrimmed *1920f/1080f - 40;
            return true;
        }
        else
        {
            maximizedSliderLength = 1880f;
            return false;
        }
    }

    public void MinimizeScreen()
    {
        if (ButtonCanvas != null)
        {
            ButtonCanvas.SetActive(true);
        }
            
        blueScreen.transform.parent.gameObject.SetActive(true);
        videoPlayerPanel.SetActive(true);

        // Resets the pivot that MaximizeScreen may have changed before restoring the fixed normal
        // position and size.
        videoScreen.pivot = Vector2.zero;

        if (MainScreenCinema)
        {
            LeanTween.moveY(videoPlayerPanel.transform as RectTransform, 9f, 0.6f).setEaseOutCirc();
        }
        else
        {
            LeanTween.moveLocalY(videoPlayerPanel, 8f, 0.6f).setEaseOutCirc();
        }


        isScreenMaximized = false;
        StopCoroutine(MaximizedScreenManagingCoroutine);

        //NORMAL!
        videoScreen.anchoredPosition = normalScreenPosition;
        videoScreen.sizeDelta = new Vector2(1425.78f, 801.98f);
        slider.transform.SetParent(videoPlayerPanel.transform);


        slider.GetComponent<RectTransform>().sizeDelta = new Vector2(1088.7f, 60f);
        slider.GetComponent<RectTransform>().anchoredPosition = new Vector2(72f, 213.6f);
        fullScreenContolPanel.gameObject.SetActive(false);

        fullBlackBackground.CrossFadeAlpha(0f, 1f, true);
        fullBlackBackground.raycastTarget = false;

        //when video ends but the screen is not maximized, show blue screen.
        if (!videoPlayer.isPlaying)
        {
            blueScreen.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Tween callback; the height of 10 matches the maximized slider layout.
    /// </summary>
    public void ResizeSlider(float val)
    {
       
        slider.GetComponent<RectTransform>().sizeDelta = new Vector2(val, 10);
    }


    public void ResizeScreenBasedOnWidth(float val)
    {
        // 0.5625 is 9/16, which keeps 16:9 from the width.
        videoScreen.sizeDelta = new Vector2(val, val * 0.5625f);
    }
    public void ResizeScreenBasedOnHeight(float val)
    {
        // 1.77 is close to 16/9, which keeps about 16:9 from the height.
        videoScreen.sizeDelta = new Vector2(val * 1.77f, val);
    }



    /// <summary>
    /// Samples the mouse every 0.25 s. After 16 still samples (4 s) it hides the cursor and
    /// collapses the control panel once; the counter keeps rising, so the hide is not repeated. Any
    /// movement after at least one still sample resets the count and shows the bar.
    /// </summary>
    IEnumerator MaximizedScreenManaging_coroutine()
    {
        int counter = 0;
        LeanID = -1;
        Vector3 mousePos = Input.mousePosition;
        while (true)
        {
            yield return new WaitForSeconds(0.25f);
            if (mousePos == Input.mousePosition)
            {
                counter++;


                if (counter == 16)
                {
                    CursorControllerStatic.Hide();
                    LeanTween.cancel(LeanID);
                    LeanID = LeanTween.scaleY(fullScreenContolPanel.gameObject, 0, 0.2f).id;
                }



            }
            else
            {
                if (counter > 0)
                {
                    counter = 0;
                    PopVideoBarUp();
                }
            }

            mousePos = Input.mousePosition;
            
        }
    }

    void PopVideoBarUp()
    {
        CursorControllerStatic.Show();
        LeanTween.cancel(LeanID); //just in case cancel again, prevent seizures
        LeanID = LeanTween.scaleY(fullScreenContolPanel.gameObject, 1f, 0.2f).id;
    }


    public void RepositionScreenBasedOnWidth(float val)
    {
        // Screen.width and Screen.height are ints, so their quotient is a whole number; for
        // example, 1920/1080 gives 1, so y equals x.
        videoScreen.anchoredPosition = new Vector2(val, val * (Screen.width / Screen.height));
    }
    public void RepositionScreenBasedOnHeight(float val)
    {
        // Centres the screen in a 1920-wide layout; for example, a width of 1434 gives x 243.
        videoScreen.anchoredPosition = new Vector2((1920 - videoScreen.rect.width) / 2, val);
    }
    #endregion





    #region Video Screen Interaction

    /// <summary>
    /// Toggles play and pause, then flashes a sprite over the screen to show which one happened.
    /// </summary>
    public void ScreenClicked()
    {
        if (videoPlayer.clip != null)
        {
            if (videoPlayer.isPlaying)
            {
                PauseVideo();
                playPauseDisplayImage.sprite = pauseDisplaySprite;

            }
            else
            {
                PlayVideo();
                playPauseDisplayImage.sprite = playDisplaySprite;
            }
            DisplayPausePlayIndication();
        }
    }

    void DisplayPausePlayIndication()
    {
        // Scale goes back to 1 first, so repeated clicks restart the flash: instant 0.8 alpha
        // fading to 0 over 0.8 s while growing to 1.2.
        playPauseDisplayImage.gameObject.transform.localScale = Vector3.one;
        playPauseDisplayImage.CrossFadeAlpha(0.8f, 0f, true);
        playPauseDisplayImage.CrossFadeAlpha(0f, 0.8f, true);
        LeanTween.scale(playPauseDisplayImage.gameObject, Vector3.one * 1.2f, 0.8f);
    }



    #endregion







    #region Slider Interaction

    /*
     * SliderActivecoroutine is enabled when 1) video is starting to play (play_video_btn + siderclicked method))
     * 2) slider is being pointed up and dragged afterwards at any moment. 
     * 4) drag slider ends but the playback is still playing
     * 4) video screen is clicked.
     * 
     * SliderActivecoroutine is stopped when 1) you click th endscreenpause btn, or the maximized pause btn 2) slider is dragged/touched by the player
     * 3) clicked on somewhere else before video has ended
     */






    public void SliderDragged()
    {
        // Seeks the video to the frame under the slider during a drag and shows its time, with
        // minutes written with two digits here.
        float frameToSet = (float)slider.value * videoPlayer.frameCount;
        videoPlayer.frame = (long)frameToSet;
        displayMinutes.text = Mathf.Floor((int)(videoPlayer.time / 60)).ToString("00");
        displaySeconds.text = ((int)(videoPlayer.time % 60)).ToString("00");


        Canvas.ForceUpdateCanvases();
    }






    /// <summary>
    /// Stops the tracking loop and both players so the drag seeks without playback. The audio is
    /// reset and is resynced on release.
    /// </summary>
    public void PointerDownOnSlider()
    {
        if (SliderActiveCoroutine != null)
        {
            StopCoroutine(SliderActiveCoroutine);
        }
        videoPlayer.Stop();

        audioSource.Stop();
        audioSource.time = 0;
    }


    public void PointerUpOnSlider()
    {
        displayMinutes.text = Mathf.Floor((int)(videoPlayer.time / 60)).ToString("00");
        displaySeconds.text = ((int)(videoPlayer.time % 60)).ToString("00");

        // Makes the restarted loop resync the audio to where the video was dropped.
        CalculateAudioTime = true;
        
        
        SliderActiveCoroutine = SliderActive_coroutine();
        StartCoroutine(SliderActiveCoroutine);
        Canvas.ForceUpdateCanvases();

    }


    #endregion


    #region SliderBackground Interaction

    /// <summary>
    /// xValue is the press position in the slider's local space. Dividing by the slider width gives
    /// a fraction cut to three decimals; for example, 523 on a 1000-wide slider gives 0.523. That
    /// fraction is set as the slider value and the seek target.
    /// </summary>
    public void SliderBackgroundPointerDown(float xValue)
    {
        CalculateAudioTime = true;
        if (SliderActiveCoroutine != null)
        {
            StopCoroutine(SliderActiveCoroutine);
        }
        xValue /= slider.GetComponent<RectTransform>().sizeDelta.x;
        xValue = (int)(xValue * 1000) / 1000f;

        slider.value = xValue;
        float frameToSet = (float)slider.value * videoPlayer.frameCount;

        

        videoPlayer.frame = (long)frameToSet;
        SliderActiveCoroutine = SliderActive_coroutine();
        StartCoroutine(SliderActiveCoroutine);
    }
    #endregion


    /// <summary>
    /// Fits the screen to this object's width minus 60 at about 16:9. If the result is then too
    /// tall, it refits to the height minus 101. The blue screen copies the final size.
    /// </summary>
    public void ResizeVideoScreen()
    {
        Debug.Log("a");
        if (gameObject.GetComponent<RectTransform>().rect.width != 60 + videoScreen.rect.width)
        {
            float width = gameObject.GetComponent<RectTransform>().rect.width - 60;
            float height = width * 0.556f;

            videoScreen.sizeDelta = new Vector2(width, height);
            blueScreen.sizeDelta = videoScreen.sizeDelta;
        }

        if (gameObject.GetComponent<RectTransform>().rect.height < 101 + videoScreen.rect.height)
        {
            float height = gameObject.GetComponent<RectTransform>().rect.height - 101f;
            float width = height * 1.777f;
            videoScreen.sizeDelta = new Vector2(width, height);
            blueScreen.sizeDelta = videoScreen.sizeDelta;
        }


    }

    /// <summary>
    /// Speed changes both the video rate and the audio pitch. At speed 1 the audio bypasses the
    /// mixer. Other speeds route it through masterGroup with the exposed pitchBend set to the
    /// inverse; for example, speed 2 gives 0.5.
    /// </summary>
    public void ChangeInSpeed(float value)
    {
        videoPlayer.playbackSpeed = value;
        audioSource.pitch = value;

        if (value == 1f) //normal, dont play the audiomixer
        {
            displaySpeed.text = "Speed: Normal";
            audioSource.outputAudioMixerGroup = null;
        }

        else //else activate mixer
        {
            
            audioSource.outputAudioMixerGroup = masterGroup;
            audioMixer.SetFloat("pitchBend", 1 / value);
            displaySpeed.text = "Speed: " + value.ToString();
        }

        // Cancels any fade in progress, shows the speed text over 0.4 s, and schedules
        // FadeOutSpeedText by name 1.4 s later.
        LeanTween.cancel(displaySpeed.gameObject);
        displaySpeed.LeanAlphaText(1, 0.4f);
        Invoke("FadeOutSpeedText", 1.4f);
    }

    public void FadeOutSpeedText()
    {
        LeanTween.cancel(displaySpeed.gameObject);
        displaySpeed.LeanAlphaText(0, 1.8f).setEaseInOutCirc();
    }

    #region 

    /// <summary>
    /// While maximized, a size change cancels the running tweens and replays the full-screen layout
    /// for the new dimensions, recomputing the slider length through CheckScreenHeight.
    /// </summary>
    protected void OnRectTransformDimensionsChange()
    {
        //make the video full screen while having ratio (forced by Aspect ratio on video screen and canvas scaler settings.
        if (isScreenMaximized)
        {
            LeanTween.cancel(gameObject);
            LeanTween.cancel(videoScreen);
            if (CheckScreenHeight())
            {
                LeanTween.value(gameObject, ResizeScreenBasedOnHeight, 801.9799f, heightTrimmed, 1f);
                LeanTween.value(gameObject, RepositionScreenBasedOnHeight, 268f, 0, 1f);
            }
            else //default
            {
                LeanTween.value(gameObject, ResizeScreenBasedOnWidth, 1425.75f, 1920f, 1f);
                LeanTween.value(gameObject, RepositionScreenBasedOnWidth, 415.1172f, 0f, 1f);
            }

            videoScreen.pivot = Vector2.up * 0.5f;
            float val = (transform as RectTransform).rect.height / 2;

            LeanTween.moveY(videoScreen, val, 1f);
            LeanTween.value(gameObject, ResizeSlider, 1000f, maximizedSliderLength, 1f);
        }
    }

        #endregion

}
