/*
 * Awake gives each SpriteRenderer in Images the sprite at the matching entry of the index list
 * from MyGameUtilities.GenerateRandomList, so that list must hold at least Images.Length entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomizerOfImages : MonoBehaviour
{
    public SpriteRenderer[] Images;
    public Sprite[] Sprites;
    public List<int> randomOrder;

    public void Awake()
    {
        randomOrder = MyGameUtilities.GenerateRandomList(Sprites.Length, Sprites.Length);
        for (int i = 0; i < Images.Length; i++)
        {
            Images[i].sprite = Sprites[randomOrder[i]];
        }
    }

   
}
