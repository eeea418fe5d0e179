/*
 * Animates the sign's lamp children, which are ordered letter by letter. Normal mode lights one
 * letter's lamps one at a time, every 0.085 s, then turns that letter off as the next begins.
 * Power mode flashes every lamp on and off every 0.25 s and scales the sign to 1.5, against 1.4 in
 * normal mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LessonsSignController : MonoBehaviour
{
    private WaitForSeconds splitSec = new WaitForSeconds(0.085f);
    private WaitForSeconds quarterSec = new WaitForSeconds(0.25f);
    /// <summary>
    /// Lamp count for each letter in child order; the sum must not exceed the number of children.
    /// </summary>
    public List<int> LampsPerLetter = new List<int>();
    private IEnumerator LampCoroutine;
    [SerializeField]private int counter;
    [SerializeField]private int firstLampId;
    [SerializeField]private int lastLampId;

    public void Awake()
    {
        LampCoroutine = LightModeOne_coroutine();
        StartCoroutine(LampCoroutine);
    }

    private IEnumerator LightModeOne_coroutine()
    {
        while (true)
        {
            counter = 0;
            for (int i = 0; i < LampsPerLetter.Count; i++)
            {
                // Turns off the previous letter's lamps. With counts {3, 2}, letter 0 lights
                // children 0–2 and the range becomes 0–3. Letter 1 turns off 0–2 and lights 3–4.
                // The next cycle turns off 3–4 before relighting 0–2.
                for (int j = firstLampId; j < lastLampId; j++)
                {
                    transform.GetChild(j).GetComponent<SpriteRenderer>().enabled = false;
                }
                firstLampId = counter;
                for (int j = 0; j < LampsPerLetter[i]; j++)
                {                    
                    transform.GetChild(counter).GetComponent<SpriteRenderer>().enabled = true;
                    counter++;
                    yield return splitSec;
                }
                lastLampId = counter;
            }
        }
    }

    private IEnumerator LightModeTwo_coroutine()
    {
        while (true)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
            }
            yield return quarterSec;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = false;
            }
            yield return quarterSec;
        }
    }

    public void PowerMode()
    {
        StopCoroutine(LampCoroutine);
        LampCoroutine = LightModeTwo_coroutine();
        StartCoroutine(LampCoroutine);

        transform.localScale = Vector3.one * 1.5f;
    }

    public void NormalMode()
    {
        StopCoroutine(LampCoroutine);
        LampCoroutine = LightModeOne_coroutine();
        StartCoroutine(LampCoroutine);

        transform.localScale = Vector3.one * 1.4f;
    }
}
