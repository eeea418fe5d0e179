using UnityEngine;

// the end-of-game celebration of a board game's winner
public interface ICelebration
{
    void StartCelebration(GameObject winnerCard);
}
