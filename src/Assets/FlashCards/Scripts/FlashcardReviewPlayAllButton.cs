/*
 * Play-all button. Hovering turns the label yellow and leaving turns it white, but only while no
 * sequence runs, so the manager's green stays. A click starts the sequence or, if one is running,
 * stops it and shows yellow.
 */
using TMPro;
using UnityEngine;

public class FlashcardReviewPlayAllButton : MonoBehaviour
{

    public FlashcardReviewManager manager;
    public TMP_Text playAllText;
    public void OnMouseEnter()
    {
        if (manager.PlayAllSoundsCoroutine == null) playAllText.color = Color.yellow;
    }

    public void OnMouseExit()
    {
        if (manager.PlayAllSoundsCoroutine == null) playAllText.color = Color.white;
    }

    public void OnMouseDown()
    {
        
        if (manager.PlayAllSoundsCoroutine == null)
        {
            manager.PlayAllSounds();
           
        }
        else
        {
            manager.StopAllSounds();
            playAllText.color = Color.yellow;
        }
    
    }
}
