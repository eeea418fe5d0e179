/*
 * Each time the object is enabled, flies a bird across the scene up to three times. Before each
 * flight it waits 26–59 s, then the bird starts at the left edge at a random height and scale.
 * Disabling the object stops the loop and hides the bird.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnBird : MonoBehaviour
{
    IEnumerator BirdSpawnerCoroutine;


    void OnEnable()
    {
        BirdSpawnerCoroutine = BirdSpawner_coroutine();
        StartCoroutine(BirdSpawnerCoroutine);
    }
    void OnDisable()
    {
        StopCoroutine(BirdSpawnerCoroutine);
        bird.SetActive(false);
    }


    public GameObject bird;


    public IEnumerator BirdSpawner_coroutine()
    {
        for (int i = 3; i > 0; i--)
        {
            // wait
            yield return new WaitForSeconds(Random.Range(26, 60));

            // spawn bird from left, moving right
            float scale = Random.Range(0.2f, 0.7f);
            bird.transform.position = new Vector3(-12, Random.Range(2, 6), 0);
            bird.transform.localScale = Vector3.one * scale;
            bird.SetActive(true);
            // Flight time is 5 / scale, so a smaller bird flies slower: scale 0.5 gives 10 s.
            LeanTween.move(bird, new Vector3(12, Random.Range(3, 8), 0), 5f/scale).setOnComplete(TurnOffBird);
            yield return null;
        }
    }

    public void TurnOffBird()
    {
        bird.SetActive(false);
    }

  
}
