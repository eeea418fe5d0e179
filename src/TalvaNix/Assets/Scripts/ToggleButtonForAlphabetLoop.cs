using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Each pointer press flips a loop flag that starts false, copies it to every LineAnimationPlayer
/// in the array, and shows the ticked or unticked sprite to match.
/// </summary>
public class ToggleButtonForAlphabetLoop : MonoBehaviour, IPointerDownHandler
{
    bool isLoopOn;

    public LineAnimationPlayer[] animationPlayers = new LineAnimationPlayer[2];
    public Sprite TickButton;
    public Sprite TickButtonTicked;
    public void OnPointerDown(PointerEventData eventData)
    {
        isLoopOn = !isLoopOn;

        for(int i = 0; i < animationPlayers.Length; i++)
        {
            animationPlayers[i].isLoopOn = isLoopOn; 
        }

        if (isLoopOn == true)
        {
            GetComponent<Image>().sprite = TickButtonTicked;
        }
        else
        {
            GetComponent<Image>().sprite = TickButton;
        }
    }
  
}
