/*
 * While enabled, tweens this object's z rotation to a random angle over a random duration, waits
 * for it to finish and repeats. OnDisable stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateBeams : MonoBehaviour
{
    private float randomDuration;
    private float randomAngle;
    private IEnumerator RotateBeamCoroutine;

    public void OnEnable()
    {
        RotateBeamCoroutine = RotateBeam_coroutine();
        StartCoroutine(RotateBeamCoroutine);
    }

    public void OnDisable()
    {
        StopCoroutine(RotateBeamCoroutine);
    }

    IEnumerator RotateBeam_coroutine()
    {
        while (true)
        {
            // The integer form of Random.Range excludes its maximum, so durations are 1 or 2
            // seconds and angles are whole degrees from -30 to 29.
            randomDuration = Random.Range(1, 3);
            randomAngle = Random.Range(-30, 30);
            LeanTween.rotateZ(gameObject, randomAngle, randomDuration).setEaseInOutSine();
            yield return new WaitForSeconds(randomDuration);
        }
    }
}
