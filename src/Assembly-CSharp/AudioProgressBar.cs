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
        ((Graphic) ((Component) ((Component) this.slider).transform.GetChild(0)).GetComponent<Image>()).raycastTarget = true;
        ((Component) ((Component) this.slider).transform.GetChild(1).transform).gameObject.SetActive(true);
        ((Component) ((Component) this.slider).transform.GetChild(2).transform).gameObject.SetActive(true);
    }

    public void DisableSlider()
    {
        ((Graphic) ((Component) ((Component) this.slider).transform.GetChild(0)).GetComponent<Image>()).raycastTarget = false;
        ((Component) ((Component) this.slider).transform.GetChild(1).transform).gameObject.SetActive(false);
        ((Component) ((Component) this.slider).transform.GetChild(2).transform).gameObject.SetActive(false);
    }

    public void TurnOnAudioBar()
    {
        this.EnableSlider();
        this.audioSliderBlocker.SetActive(false);
        ((Selectable) this.slider).interactable = true;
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
        ((Selectable) this.slider).interactable = false;
    }

    public void StopAudioBar() => this.TurnOffAudioBar();

    public void PauseAudioBar()
    {
        this.audioSliderBlocker.SetActive(true);
        ((Selectable) this.slider).interactable = false;
    }

    public IEnumerator ActivateSoundBar_coroutine()
    {
        while ((UnityEngine.Object) this.moduleAudioSource == (UnityEngine.Object) null)
            yield return null;
        while (!this.moduleAudioSource.isPlaying)
            yield return null;
        while (this.moduleAudioSource.isPlaying)
        {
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
        float num = this.slider.value * this.moduleAudioSource.clip.length;
        this.moduleAudioSource.time = num;
        this.activateSoundBarCoroutine = this.ActivateSoundBar_coroutine();
        this.StartCoroutine(this.activateSoundBarCoroutine);
    }

    public void SliderBackgroundPointerDown()
    {
        this.StopCoroutine(this.activateSoundBarCoroutine);
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(((Component) this.slider).GetComponent<RectTransform>(), (Vector2) Input.mousePosition, (Camera) null, out localPoint);
        float num1 = localPoint.x / ((Component) this.slider).GetComponent<RectTransform>().sizeDelta.x;
        this.slider.value = (int) (num1 * 1000f) / 1000f;
        float num2 = this.slider.value * this.moduleAudioSource.clip.length;
        this.moduleAudioSource.time = num2;
        this.activateSoundBarCoroutine = this.ActivateSoundBar_coroutine();
        this.StartCoroutine(this.activateSoundBarCoroutine);
        this.moduleAudioSource.Play();
        Canvas.ForceUpdateCanvases();
    }
}
