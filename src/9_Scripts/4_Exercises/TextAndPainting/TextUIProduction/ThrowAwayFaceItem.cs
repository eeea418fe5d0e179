/*
 * Sends the stored item back to its position through GoBackToPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ThrowAwayFaceItem : MonoBehaviour
{

    public ItemType thelastUsedItem;

    public void ThrowAway()
    {
        thelastUsedItem.GoBackToPosition();
    }

}
