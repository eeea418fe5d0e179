/*
 * Ties a slider to an audio source's playback. A coroutine moves the slider as the clip plays, and
 * pointer events on the slider or its background seek the clip. Turning the bar on shows the
 * slider's child visuals and hides a blocker object, and turning it off reverses both; pausing
 * only brings back the blocker and disables interaction. The pointer handlers stop the coroutine
 * held in activateSoundBarCoroutine, which StartAudioBar sets first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioProgressBar : MonoBehaviour
{
    public GameMaster gameMaster;
    public AudioSource moduleAudioSource;
    public Slider slider;
    public IEnumerator activateSoundBarCoroutine;
    public GameObject audioSliderBlocker;

    public void EnableSlider()
    {
        this.slider.transform.GetChild(0).GetComponent<Image>().raycastTarget = true;
        this.slider.transform.GetChild(1).gameObject.SetActive(true);
        this.slider.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void DisableSlider()
    {
        // Child 0 stays visible but ignores raycasts, while children 1 and 2 are hidden outright;
        // EnableSlider undoes these same three changes.
        this.slider.transform.GetChild(0).GetComponent<Image>().raycastTarget = false;
        this.slider.transform.GetChild(1).gameObject.SetActive(false);
        this.slider.transform.GetChild(2).gameObject.SetActive(false);
    }

    public void TurnOnAudioBar()
    {
        this.EnableSlider();
        this.audioSliderBlocker.SetActive(false);
        this.slider.interactable = true;
    }

    public void StartAudioBar()
    {
        this.TurnOnAudioBar();
        this.activateSoundBarCoroutine = this.ActivateSoundBar_coroutine();
        this.StartCoroutine(this.activateSoundBarCoroutine);
    }

    public void TurnOffAudioBar()
    {
        this.DisableSlider();
        this.audioSliderBlocker.SetActive(true);
        this.slider.interactable = false;
    }

    public void StopAudioBar() => this.TurnOffAudioBar();

    public void PauseAudioBar()
    {
        this.audioSliderBlocker.SetActive(true);
        this.slider.interactable = false;
    }

    public IEnumerator ActivateSoundBar_coroutine()
    {
        // It waits for a source to be assigned, then for it to start, so it can be launched before
        // playback. Once playback stops it ends, leaving the slider where it was.
        while (this.moduleAudioSource == null)
            yield return null;
        while (!this.moduleAudioSource.isPlaying)
            yield return null;
        while (this.moduleAudioSource.isPlaying)
        {
            // The value is the played fraction: 30 s into a 120 s clip gives 0.25.
            this.slider.value = this.moduleAudioSource.time / this.moduleAudioSource.clip.length;
            yield return null;
        }
    }

    public void SliderDragged()
    {
    }

    public void PointerDownOnSlider()
    {
        this.StopCoroutine(this.activateSoundBarCoroutine);
    }

    public void PointerUpOnSlider()
    {
        // Seeks to where the user let go, for example value 0.5 on a 120 s clip sets time to 60 s.
        // Tracking then restarts.
        this.moduleAudioSource.time = this.slider.value * this.moduleAudioSource.clip.length;
        this.activateSoundBarCoroutine = this.ActivateSoundBar_coroutine();
        this.StartCoroutine(this.activateSoundBarCoroutine);
    }

    public void SliderBackgroundPointerDown()
    {
        this.StopCoroutine(this.activateSoundBarCoroutine);
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.slider.GetComponent<RectTransform>(), Input.mousePosition, null, out localPoint);
        float pressedFraction = localPoint.x / this.slider.GetComponent<RectTransform>().sizeDelta.x;
        // Truncates to three decimals, so 0.12345 becomes 0.123.
        this.slider.value = (int) (pressedFraction * 1000f) / 1000f;
        this.moduleAudioSource.time = this.slider.value * this.moduleAudioSource.clip.length;
        this.activateSoundBarCoroutine = this.ActivateSoundBar_coroutine();
        this.StartCoroutine(this.activateSoundBarCoroutine);
        this.moduleAudioSource.Play();
        Canvas.ForceUpdateCanvases();
    }
}
