using System.Collections.Generic;
using UnityEngine;

// the other sticker IDs that a StickerSlot also accepts as correct
public class AlternativeCorrectID : MonoBehaviour
{
    public List<int> AlternativeCorrectIDs = new List<int>();
}
