using System.Collections.Generic;
using UnityEngine;

// a board or team game that AvatarController sets up and DiceController reports to
public interface ICreatePlayers
{
    void CreateThePlayers(List<Sprite> TeamAvatars);
    void ChangeInNumberOfPossibleAnswers(int possibleAnswers);
    void SetTimeLimit(int timeLimit);
    void ReceiveDiceOrCoinResult(int value);
}
