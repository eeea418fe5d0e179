/*
 * Holds one module's media assets, set in the Inspector, and hands them out through getters:
 * grammar reference textures in two languages, a show-more texture, a video clip, and captions as
 * both text and image. SetupModuleLinks takes the GameMaster, reads the SettingsManager on that
 * object, and copies any non-default scroll speed, volume or pitch onto this object's scroll view
 * and AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class ShowMoreGrammarReferenceVideoLinks : MonoBehaviour
{
    public List<Texture> grammarReferenceEnglish = new List<Texture>();
    public List<Texture> grammarReferenceGreek = new List<Texture>();

    public GameMaster gameMaster;
    public Texture showMore;
    public VideoClip video;
    public TextAsset captionsTXT;
    public Texture captionsImage;

    public bool disableWordList;
    public GameObject GameCanvasScrollBar;
    public GameObject DrawAreaScrolable;
    public GameObject DrawAreaStatic;

    public RectTransform ScrollAreaRect;

    public void SetupModuleLinks(GameMaster theGameMaster)
    {
        gameMaster = theGameMaster;

        SettingsManager settingsManager = gameMaster.GetComponent<SettingsManager>();

        // A scroll speed of 20 is left alone. Any other value overwrites the sensitivity of the
        // ScrollRect on ScrollAreaRect's first child. The whole step is skipped when
        // ScrollAreaRect is unassigned.
        if (ScrollAreaRect && settingsManager.scrollSpeed != 20)
        {
            ScrollAreaRect.transform.GetChild(0).GetComponent<ScrollRect>().scrollSensitivity = gameMaster.GetComponent<SettingsManager>().scrollSpeed;
        }
        if (GetComponent<AudioSource>())
        {
            // Volume and pitch are stored as percentages and scaled to 0–1, so 80 becomes 0.8. A
            // value of 100 leaves the AudioSource untouched.
            if (settingsManager.volume != 100)
            {
                GetComponent<AudioSource>().volume = settingsManager.volume / 100f;
            }
            if (settingsManager.pitch != 100)
            {
                GetComponent<AudioSource>().pitch = settingsManager.pitch / 100f;
            }
        }
    }

    public Texture ReturnCaptions_Image()
    {
        return captionsImage;
    }

    public TextAsset ReturnCaptions_TXT()
    {
        return captionsTXT;
    }

    /// <summary>
    /// Returns this component's own list rather than a copy, so callers that edit it change these
    /// fields. Passing false selects the Greek list.
    /// </summary>
    public List<Texture> ReturnGrammarReference_Image(bool isEnglish = true)
    {
        if (isEnglish)
        {
            return grammarReferenceEnglish;
        }
        else
        {
            return grammarReferenceGreek;
        }
    }
    public Texture ReturnShowMore_Image()
    {
        return showMore;
    }

    public VideoClip ReturnVideo()
    {
        return video;
    }
}
