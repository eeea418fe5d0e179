/*
 * Declares an integer-keyed action interface and an implementation whose action does nothing.
 */
using UnityEngine;

public interface IFinnExplainsActions
{
    void ExecuteAction(int actionID);
}
public class FinnExplainsBoardGames : MonoBehaviour, IFinnExplainsActions
{
    public void ExecuteAction(int actionID)
    {
    }
}
