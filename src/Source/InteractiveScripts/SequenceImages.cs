/*
 * Plays an Image as a flipbook of sprites, one frame per frameTime seconds after an initial
 * delayTime, either once or repeatedly with loopPause between cycles, and then destroys or
 * deactivates its object. It starts by itself on enable when ActivateOnEnable is set, or through
 * PlaySequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SequenceImages : MonoBehaviour
{
    public Sprite[] sprites;
    public Image myImage;

    public float frameTime;
    private WaitForSeconds frameWait;

    public bool ActivateOnEnable;
    public bool loop;
    public float loopPause;
    public float delayTime;

    public bool DestroyAtEnd = true;

    public void OnEnable()
    {
        if (ActivateOnEnable)
            PlaySequence();
    }

    public void Awake()
    {
        // Built once in Awake, so later changes to frameTime have no effect. Example: 10 sprites
        // at 0.05 give a 0.5-second run.
        frameWait = new WaitForSeconds(frameTime);
    }

    public void PlaySequence()
    {
        myImage.enabled = true;

        if (loop)
            StartCoroutine(this.PlaySequenceLooped_coroutine());
        else
            StartCoroutine(this.PlaySequence_coroutine());
    }

    IEnumerator PlaySequenceLooped_coroutine()
    {
        yield return new WaitForSeconds(delayTime);

        WaitForSeconds loopTime = new WaitForSeconds(loopPause);

        do
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                myImage.sprite = sprites[i];
                yield return frameWait;
            }

            yield return loopTime;

        } while (loop);

        if (DestroyAtEnd)
            Destroy(this.gameObject);
        else
            gameObject.SetActive(false);
    }


    IEnumerator PlaySequence_coroutine()
    {
        yield return new WaitForSeconds(delayTime);

        for (int i = 0; i < sprites.Length; i++)
        {
            myImage.sprite = sprites[i];
            yield return frameWait;
        }

        if (DestroyAtEnd)
            Destroy(this.gameObject);
        else
            gameObject.SetActive(false);
    }
}
