using System.Collections;
using UnityEngine;

public class ShowRemainingIrregularVerbs : MonoBehaviour
{
    /// <summary>
    /// For now this script assumes that it is always the last trick I use. Not triggering the first because it reveals (the remaining verbs) too soon. This is ugly, don't use it as code that means something
    /// and the improve it if you need it for something else.
    /// </summary>
    public void Start()
    {
        triggeredOnce = false;
    }

    public void ShowTheRemainingIrregularVerbs()
    {
        if (!triggeredOnce)
        {
            triggeredOnce = true;
            StartCoroutine(ActivateRemainingIV_coroutine());
        }
    }

    private IEnumerator ActivateRemainingIV_coroutine()
    {
        WaitForSeconds waitTime = new WaitForSeconds(0.1f);
        yield return waitTime;

        for (int i = 10; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            yield return waitTime;
        }
        Destroy(this);
    }
    private bool triggeredOnce = true;
}
