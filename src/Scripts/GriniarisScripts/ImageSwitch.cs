/*
 * Cycles an Image through a sprite list, one step per ChangeImage call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageSwitch : MonoBehaviour
{
    public List<Sprite> mySprites = new List<Sprite>();

    public Image myImage;
    int counter;

    private void Start()
    {
        myImage = GetComponent<Image>();
    }

    public void ChangeImage()
    {
        // The counter starts at 0, so with three sprites the calls show 1, 2, 0, 1 and so on.
        counter++;

        if(counter > mySprites.Count-1)
        {
            counter = 0;
        }

        myImage.sprite = mySprites[counter];
    }
}
