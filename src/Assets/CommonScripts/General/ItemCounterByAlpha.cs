/*
 * Shows in its text box how many listed CircleSlots are still unselected; ImageClicked recounts
 * them from scratch on each call.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ItemCounterByAlpha : MonoBehaviour
{
   
    TMP_Text TextBox;

    public List<CircleSlot> imagesToCount = new List<CircleSlot>();

    public TaskCelebrationManager taskCelebrationManager;
    public void Awake()
    {
        TextBox = GetComponent<TMP_Text>();
    }
    public void ImageClicked()
    {
        // Counts down from the total; for example 5 slots with 2 selected displays 3.
        int counter = imagesToCount.Count;


        for (int i = 0; i < imagesToCount.Count; i++)
        {
            if (imagesToCount[i].isSelected)
            {
                counter--;
            }
        }
        TextBox.text = counter.ToString();

       
    }

    void Celebrate() {
        taskCelebrationManager.StartCelebration();

    }
}
