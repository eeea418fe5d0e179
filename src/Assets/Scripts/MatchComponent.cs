/*
 * Records the last sender dot and receiver dot clicked, routing each click by the dot's isReceiver
 * flag. The handler for that role runs before the dot is stored.
 */
using UnityEngine;


public class MatchComponent : MonoBehaviour
{
    public GameObject sender;
    public GameObject receiver;

    private MatchDot senderScript;
    private MatchDot receiverScript;

    public void DotClicked(MatchDot matchDot)
    {
        if(matchDot.isReceiver)
        {
            ReceiverPressed();
            receiverScript = matchDot;
        }
        else
        {
            senderPressed();
            senderScript = matchDot;
        }
    }

    private void senderPressed()
    {
    }

    private void ReceiverPressed()
    {
    }

}
