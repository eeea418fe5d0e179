using TMPro;
using UnityEngine;

public class RenameHeaderIfGameMode : MonoBehaviour
{
    /// <summary>
    /// This takes the header (theme and the title header that gets stamped on pages) and changes it to 
    /// the game's name if the game is one of the game modes.
    /// </summary>

    public string gameHeaderTitle;
    public LeantweenToPosition scriptThatMovesMusicButton;
    public void Awake()
    {
        if (BookNavigation.isGameMode)
        {
            transform.GetChild(0).GetComponent<TMP_Text>().text = gameHeaderTitle;
            transform.GetChild(1).GetComponent<TMP_Text>().text = gameHeaderTitle;
        }

    }
}
