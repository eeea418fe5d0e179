/*
 * Runs the intro screen while scene index 1 loads additively in the background with activation
 * held back. The timed path waits for the logo animation to finish, makes the logo clickable,
 * grows the book, fades a white cover in, lets the loaded scene activate, hides the intro visuals,
 * fades the cover out and unloads scene 0. A pointer press skips ahead: it disables input, fades
 * the music over one second, cancels every tween, stops the logo animation and releases the load,
 * unloading scene 0 itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class IntroPageController : MonoBehaviour , IPointerDownHandler
{
    public TweenLogoAnimation logoAnimationScript;
    public RectTransform WhitePanel;

    IEnumerator WaitForUILoadCoroutine;
    IEnumerator FadeAudioSource;
    AsyncOperation UI_SceneLoading;

    
    public GameObject ValrirexLogo;
    public GameObject book;
    public CanvasGroup animationCanvasGroup;
    public AudioSource audioSource;
    public RectTransform whiteBackground;
    public GameObject ClickableLogo;
    public GameObject myEventSystem;
    
    public void Awake()
    {
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = targetFrame;
        
    }
    
    public void Start()
    {

        StartCoroutine(IntroSequenceManager_coroutine());

        
        // Activation is switched off at once, so the load runs only up to readiness and waits for
        // WaitForUILoad_coroutine to release it.
        UI_SceneLoading = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);
        UI_SceneLoading.allowSceneActivation = false;
    }
    public int targetFrame = 70;

  
    public IEnumerator IntroSequenceManager_coroutine()
    {
      

        logoAnimationScript.StartAnimationCoroutine();
        // The logo script's coroutine handle serves as a finished flag; this loop yields every
        // frame until it becomes null.
        while (logoAnimationScript.LogoAnimationCoroutine != null)
        {
            yield return null;
        }

        

        ClickableLogo.AddComponent<HandCursor2>();

        book.transform.localScale = Vector3.one * 0.7f;
        LeanTween.scale(book, Vector3.one , 0.8f);

        // Gives the book grow tween and the clickable logo five seconds on screen before the white
        // cover fades in.
        yield return new WaitForSeconds(3 + 2f);

        LeanTween.sequence().append(LeanTween.alpha(whiteBackground, 1f, 1f));

        yield return new WaitForSeconds(1);

            WaitForUILoadCoroutine = WaitForUILoad_coroutine(false);
            StartCoroutine(WaitForUILoadCoroutine);





        GetComponent<Image>().color = Color.clear;
        // Deactivates the first four children, so at least four must exist; the canvas group is
        // made invisible along with them.
        for (int i = 0; i < 4; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);

            animationCanvasGroup.alpha = 0;
        }
        LeanTween.alpha(whiteBackground, 0f, 0.8f);
        yield return new WaitForSeconds(0.8f);
        SceneManager.UnloadSceneAsync(0);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        myEventSystem.SetActive(false);
        FadeAudioSource = StartFade(audioSource, 1f, 0f);
        StartCoroutine(FadeAudioSource);
        
        
        LeanTween.cancelAll(true);

        if (logoAnimationScript.LogoAnimationCoroutine != null)
        {
            StopCoroutine(logoAnimationScript.LogoAnimationCoroutine);
        }

        WaitForUILoadCoroutine = WaitForUILoad_coroutine(true);
            StartCoroutine(WaitForUILoadCoroutine);

      

    }
    public IEnumerator WaitForUILoad_coroutine(bool unloadScene)
    {
        // With activation disallowed Unity halts progress at 0.9, so that threshold releases the
        // scene and the loop then waits for isDone.
        while (!UI_SceneLoading.isDone)
        {
            if (UI_SceneLoading.progress >= 0.9f)
            {
                UI_SceneLoading.allowSceneActivation = true;
            }
            yield return null;   

        }
        // The intro's listener is removed only after the loaded scene has fully activated.
        Destroy(GetComponent<AudioListener>());
        yield return null;
       

       
        // The timed sequence passes false because it unloads scene 0 itself after the white fade;
        // the skip path passes true.
        if (unloadScene)
        {
            SceneManager.UnloadSceneAsync(0);
        }

    }

    /// <summary>
    /// Fades linearly from the current volume; with duration 1 and start volume 1, volume is 0.5
    /// after half a second. Lerp clamps its factor, so the final frame lands exactly on the target.
    /// </summary>
    public static IEnumerator StartFade(AudioSource audioSource, float duration, float targetVolume)
    {
        float currentTime = 0;
        float start = audioSource.volume;
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            audioSource.volume = Mathf.Lerp(start, targetVolume, currentTime / duration);
            yield return null;
        }
    }

}
