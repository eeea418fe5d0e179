/*
 * Reads saved user settings from PlayerPrefs at start, writes each change back as it happens and
 * applies it to the UI controls and the objects it affects. Awake calls a control's SetUp only
 * when the stored value differs from the default, so controls show their defaults on their own
 * otherwise. ChangeInIWBSettings takes every change coming from the settings controls, and
 * RestoreDefaultValues rewrites every key and control to the defaults. Volume is stored as a
 * percentage and applied to every AudioSource found in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class SettingsManager : MonoBehaviour
{

    //Settings
    public bool isTapTap = true;
    public int scrollSpeed = 20;
    public int volume = 100;
    public int pitch = 1;
    public int cursorSize = 40;

    public GameObject SettingsPanel;
    public RectTransform BlockPanel;
    public GameMaster gameMaster;
    public CursorControllerUI cursorControllerUI;
    public MultipleButtonController tapTapUIController;
    public ToggleOnOff WhiteboardToolbarToggleOnOff;
    public SliderController scrollSpeedController;
    public SliderController volumeController;
    public SliderController pitchController;
    public SliderController cursorSizeController;


    public void Awake()
    {
        // Check if we have saved ui settings and if we do apply them, if not proceed as normal
        // TapTap
        if (PlayerPrefs.GetInt("TapTap", 0) == 0)
        {
            // A stored 0, which is also the result when no key is saved, means tap-tap is on.
            isTapTap = true;
        }
        else
        {
            // Only a stored non-zero value switches tap-tap off and moves its control from the
            // default option.
            isTapTap = false;
            tapTapUIController.SetUp(1);
        }

        // Whiteboard Toolbar
        if (PlayerPrefs.GetInt("WhiteboardToolBarMinimized", 1) == 0)
        {
            // A stored 0 means the toolbar is not minimized, so the panel is toggled; with no key
            // saved, the default 1 leaves it alone.
            gameMaster.ToggleWhiteBoardPanelFromSettings();
            WhiteboardToolbarToggleOnOff.SetUp(0);
        }

        // Scroll Speed
        scrollSpeed = PlayerPrefs.GetInt("ScrollSpeed", 20);
        // At the default of 20 the slider is left as it is.
        if (scrollSpeed != 20)
        {
            scrollSpeedController.SetUp(scrollSpeed);
        }

        // Volume
        volume = PlayerPrefs.GetInt("Volume", 100);
        if (volume != 100)
        {
            volumeController.SetUp(volume);

            // Converts the percentage to the 0 to 1 range of AudioSource.volume, so 75 becomes
            // 0.75; only sources that exist during this Awake are changed.
            AudioSource[] allAudio = FindObjectsOfType<AudioSource>();
            for (int i = 0; i < allAudio.Length; i++)
            {
                if (allAudio[i].name == "VideoScreen-Player")
                {
                    allAudio[i].volume = (float)((float)volume / 100);
                }
                else
                {
                    allAudio[i].volume = (float)((float)volume / 100);
                }
            }
        }

        // Pitch
        pitch = PlayerPrefs.GetInt("Pitch", 100);
        // Pitch is read with a default of 100 and only passed to its slider here.
        if (pitch != 100)
        {
            pitchController.SetUp(pitch);
        }

        // Cursor Size
        cursorSize = PlayerPrefs.GetInt("CursorSize", 40);
        if (cursorSize != 40)
        {
            cursorSizeController.SetUp(cursorSize);
        }




    }



    public void TurnOnSettings()
    {
        // The parent canvas is enabled first so that the 0.6 s slide-in and the fade of the
        // blocking panel to 0.9 alpha can be seen.
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = true;

        LeanTween.alpha(BlockPanel, .90f, .6f);
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), -70, .6f);


    }

    public void TurnOffSettings()
    {
        StartCoroutine(TurningOffSettings_coroutine());
    }

    private IEnumerator TurningOffSettings_coroutine()
    {
        LeanTween.moveX(SettingsPanel.GetComponent<RectTransform>(), 1790, .6f);
        LeanTween.alpha(BlockPanel, 0f, .6f);

        // Waits the same 0.6 s as the tweens so they finish on screen before the canvas is
        // disabled.
        yield return new WaitForSeconds(.6f);
        SettingsPanel.transform.parent.GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// Applies and saves one setting change. The value arrives as a float and is truncated before
    /// storing, so 42.9 is saved as 42.
    /// </summary>
    public void ChangeInIWBSettings(IWBSettings IWBSetting, float value)
    {
        switch (IWBSetting)
        {
            case IWBSettings.DragAndDropisTapTap:
                // 0 turns tap-tap on, and any other value turns it off.
                if (value == 0)
                {
                    isTapTap = true;
                }
                else
                {
                    isTapTap = false;

                }
                PlayerPrefs.SetInt("TapTap", (int)value);
                break;
            case IWBSettings.WhiteboardMenuMinimized:

                PlayerPrefs.SetInt("WhiteboardToolBarMinimized", (int)value);
                // A value of 1 hides the panel only if it is currently set to be visible, and 0
                // only saves the value.
                if (value == 1 && gameMaster.isWhiteboardPanelSelectedToBeVisible)
                { gameMaster.ToggleWhiteboardPanel(); }
                break;

            case IWBSettings.ScrollSpeed:
                scrollSpeed = (int)value;
                PlayerPrefs.SetInt("ScrollSpeed", (int)value);
                break;
            case IWBSettings.Volume:

                volume = (int)value;
                PlayerPrefs.SetInt("Volume", (int)value);

                AudioSource[] allAudio = FindObjectsOfType<AudioSource>();
                for (int i = 0; i < allAudio.Length; i++)
                {
                    if (allAudio[i].name == "VideoScreen-Player")
                    {
                        allAudio[i].volume = (float)((float)volume / 100);
                    }
                    else
                    {
                        allAudio[i].volume = (float)((float)volume / 100);
                    }
                }

                // In the video module the VideoPlayer also gets the level on its direct audio
                // track 0, for example 80 gives 0.8.
                if ( gameMaster.moduleLogic != null && gameMaster.moduleLogic.ReturnModuleType() == Modules.Videos)
                {
                    FindObjectOfType<VideoPlayer>().SetDirectAudioVolume(0, (float)volume / 100);
                }

                break;
            case IWBSettings.Pitch:
                pitch = (int)value;
                PlayerPrefs.SetInt("Pitch", (int)value);
                break;
            case IWBSettings.CursorSize:
                cursorSize = (int)value;
                PlayerPrefs.SetInt("CursorSize", (int)value);
                // Resizes the cursor immediately, while scroll speed and pitch are only stored.
                cursorControllerUI.ResizeCursor(cursorSize);
                break;
           
        }
    }

    /// <summary>
    /// Resets every setting key and control to its default and applies the effects right away.
    /// </summary>
    public void RestoreDefaultValues()
    {
        //TapTap
        PlayerPrefs.SetInt("TapTap", 0);
        isTapTap = true;
        tapTapUIController.SetUp(0);

        //WhiteTapTool
        PlayerPrefs.SetInt("WhiteboardToolBarMinimized", 0);
        // The default shows the toolbar, so the panel is toggled only when it is currently hidden.
        if (gameMaster.isWhiteboardPanelSelectedToBeVisible == false)
        {
            gameMaster.ToggleWhiteboardPanel();
        }
        WhiteboardToolbarToggleOnOff.SetUp(0);

        // Scroll Speed
        PlayerPrefs.SetInt("ScrollSpeed", 20);
        scrollSpeed = 20;
        scrollSpeedController.SetUp(scrollSpeed);

        // Volume
        PlayerPrefs.SetInt("Volume", 100);
        volume = 100;
        volumeController.SetUp(volume);

        // Pitch
        PlayerPrefs.SetInt("Pitch", 100);
        pitch = 100;
        pitchController.SetUp(pitch);

        // Cursor Size
        PlayerPrefs.SetInt("CursorSize", 40);
        cursorSize = 40;
        cursorSizeController.SetUp(cursorSize);


        // An open drag-and-drop task holds its own isTapTap flag, so the default is set there as
        // well.
        if (gameMaster.moduleLogic != null && gameMaster.moduleLogic.ReturnModuleType() == Modules.DragAndDrop)
        {
            gameMaster.pageManager.ModuleOfTask.GetComponent<DragAndDropLogic>().isTapTap = true;
        }

        // Volume 100 corresponds to 1 on every AudioSource in the scene.
        AudioSource[] allAudio = FindObjectsOfType<AudioSource>();
        for (int i = 0; i < allAudio.Length; i++)
        {

            allAudio[i].volume = 1;
        }
    }


}
