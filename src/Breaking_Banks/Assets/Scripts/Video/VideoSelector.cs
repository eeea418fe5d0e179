/*
 * Loads the chosen video and its separate audio clip through Addressables and gives them to the
 * VideoPlayer and its AudioSource, then shows the title and sets the speed controls to match.
 * videoTitles, videoReferences, audioReferences and showVideoSpeedControls are all indexed by the
 * same button ID, so they must line up. Enabling the object loads entry 0. Pressing the entry
 * already selected resumes it instead of reloading it. A new selection stops any load still
 * running, so one load coroutine runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using UnityEngine.Video;
using TMPro;

public class VideoSelector : MonoBehaviour
{
    public List<string> videoTitles = new List<string>();
    public AssetReference[] videoReferences;
    public AssetReference[] audioReferences;

    public bool[] showVideoSpeedControls;

    AsyncOperationHandle videoHandle;
    AsyncOperationHandle audioHandle;

    IEnumerator SelectVideoCoroutine;

    public VideoManager videoManager;
    public VideoPlayer videoPlayer;
    AudioSource audioSource;
    public TMP_Text titleText;
    /// <summary>
    /// -1 until OnEnable selects entry 0.
    /// </summary>
    public int lastSelectedVideo = -1;


    public Image videoPlayerPanel;
    public Sprite panel;
    public Sprite panelWithShadow;
    public GameObject speedControls;
    public RectTransform volumeControls;

    public void OnEnable()
    {
        if (SelectVideoCoroutine != null)
        {
            StopCoroutine(SelectVideoCoroutine);
        }

        SelectVideoCoroutine = VideoSelected_coroutine(0);
        StartCoroutine(SelectVideoCoroutine);
        lastSelectedVideo = 0;
    }

    public void Awake()
    {
        audioSource = videoPlayer.GetComponent<AudioSource>();
    }



    public void VideobuttonPressed(int buttonID)
    {
        //Logic -> if same video is clicked, just resume video. else, start corountine that loads a new video/audio

        if (lastSelectedVideo == buttonID)
        {
            // Same entry: resume if needed and show the pause state, without reloading.
            if (!videoPlayer.isPlaying)
            {
                videoManager.PlayVideo();
            }

            videoManager.playPauseButtonNormal.SetToPause();
            videoManager.playPauseButtonMaximized.SetToPause();
        }
        else
        {
            if (SelectVideoCoroutine != null)
            {
                StopCoroutine(SelectVideoCoroutine);
            }

            SelectVideoCoroutine = VideoSelected_coroutine(buttonID);
            StartCoroutine(SelectVideoCoroutine);
            lastSelectedVideo = buttonID;


            // A newly chosen clip waits for the user to press play, so both buttons show play.
            videoManager.playPauseButtonNormal.SetToPlay();
            videoManager.playPauseButtonMaximized.SetToPlay();

            ShowOrHideSpeedControlls(buttonID);

            
        }
        

    }

    


    void ShowOrHideSpeedControlls(int buttonID)
    {
        // With speed controls shown, the volume controls sit higher (-91) and the panel uses the
        // shadowed sprite; otherwise they sit at -129.
        if (showVideoSpeedControls[buttonID])
        {
            speedControls.SetActive(true);
            volumeControls.anchoredPosition = new Vector2(412.9f, -91f);
            videoPlayerPanel.sprite = panelWithShadow;
        }
        else
        {
            speedControls.SetActive(false);
            volumeControls.anchoredPosition = new Vector2(412.9f, -129f);
            videoPlayerPanel.sprite = panel;
        }
    }



    public IEnumerator VideoSelected_coroutine(int ID)
    {
        // Stops playback, clears the frame and releases the previous handles, so only the current
        // clip pair stays loaded.
        videoManager.StopVideo();
        videoPlayer.targetTexture.Release();
        if (videoHandle.IsValid())
        {
            Addressables.Release(videoHandle);
        }
        if (audioHandle.IsValid())
        {
            Addressables.Release(audioHandle);
        }
        

        // Both loads start together; the video is assigned as soon as it is done, and the audio
        // after that.
        videoHandle = videoReferences[ID].LoadAssetAsync<VideoClip>();
        audioHandle = audioReferences[ID].LoadAssetAsync<AudioClip>();

        while (!videoHandle.IsDone)
        {
            yield return null;
        }

        videoManager.videoClip = (VideoClip)videoReferences[ID].Asset;
        videoPlayer.clip = videoManager.videoClip;
        videoPlayer.time = 0;
        Debug.Log("loaded video");
        


        while (!audioHandle.IsDone)
        {
            yield return null;
        }


        audioSource.clip = (AudioClip)audioReferences[ID].Asset;
        Debug.Log("loaded audio good to go");


        titleText.text = videoTitles[ID];
        titleText.gameObject.SetActive(true);


        // Clearing the field marks that no load is pending.
        SelectVideoCoroutine = null;

    }



    void ShowNoVideoSelectedMessage()
    {
        Debug.Log("delete me");
    }
}
