/*
 * Starts at zero scale and grows to 0.6 over 4 seconds. The growth begins after 4.2 seconds
 * outside game mode or after 0.6 seconds in game mode.
 */
using UnityEngine;


public class ButtonIntro : MonoBehaviour
{

    public void Awake()
    {
        transform.localScale = Vector3.zero;

    }

    private void Start()
    {

        if (!BookNavigation.isGameMode)
        {
            LeanTween.scale(gameObject, Vector3.one * 0.6f, 4f).setEaseOutQuint().setDelay(4.2f);
        }
        else
        {
            LeanTween.scale(gameObject, Vector3.one * 0.6f, 4f).setEaseOutQuint().setDelay(0.6f);
        }

    }



}
