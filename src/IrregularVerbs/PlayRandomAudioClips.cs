using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayRandomAudioClips : MonoBehaviour, IPointerDownHandler
{
    public AudioClip[] audioClips;

    //Each tile has two children, the upper the clicking boundary and the second the image
    //the second child is animated changing color red for incorrect and green for correct answer
    public GameObject[] tiles;
    public Color limeColor;
    public List<int> numberOrder = new List<int>();
    public AudioSource audioSource;

    public AudioClip correct;
    public AudioClip wrong;

    /// <summary>
    /// -1 means no clip has been played yet, so tile presses are ignored until the speaker is first
    /// pressed.
    /// </summary>
    public int counter = -1;
    Image lastpressedTile;
    DancingSpeakerController dancingSpeakerController;
    bool foundCorrect;

    // Start is called before the first frame update
    public void Start()
    {
        CreateRandomList();
        dancingSpeakerController = GetComponent<DancingSpeakerController>();
    }

    void CreateRandomList()
    {
        numberOrder.Clear();
        //get all indexes but shuffled
        numberOrder = MyGameUtilities.GenerateRandomList(audioClips.Length, audioClips.Length);
    }

    public void SpeakerPressed()
    {
        // Steps through the shuffled order one clip per press; with 4 clips the fifth press
        // reshuffles and restarts at index 0.
        if (counter < audioClips.Length - 1)
        {
            counter += 1;
            //Animate speaker 
            dancingSpeakerController.SetAudioClip(audioClips[numberOrder[counter]]);
            //Play audio
            audioSource.clip = audioClips[numberOrder[counter]];
            audioSource.Play();
            // Reset so the tiles accept an answer for the new clip.
            foundCorrect = false;

        }
        else
        {
            //Create new order list and start from the start of the array again
            CreateRandomList();
            counter = 0;
            dancingSpeakerController.SetAudioClip(audioClips[numberOrder[counter]]);
            audioSource.clip = audioClips[numberOrder[counter]];
            audioSource.Play();
            foundCorrect = false;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SpeakerPressed();
    }

    //tileIndex is the index of the image that was pressed
    //numberOrder[counter] contains the value of the image that should be correct
    //tiles[x] indexes have their gameObject name equal to their index value
    public void TilePressed(int tileIndex)
    {
        //only if the answer is still incorrect
        if (!foundCorrect && counter >= 0)
        {
            //save the reference of the last pressed tile
            lastpressedTile = tiles[tileIndex].transform.GetChild(1).GetComponent<Image>();
            // Captured locally so each tween keeps coloring the tile it started on, even after
            // another tile is pressed.
            Image pressedImage = lastpressedTile;

            //Is it correct?
            if (tileIndex == numberOrder[counter])
            {
                // Blocks further tile presses until the speaker plays the next clip.
                foundCorrect = true;

                audioSource.PlayOneShot(correct);
                //Animate green
                LeanTween.value(tiles[tileIndex].transform.GetChild(1).gameObject, (Color c) => SetColorCallback(pressedImage, c), Color.green, Color.white, 0.55f);
            }
            else
            {
                audioSource.PlayOneShot(wrong);
                //Animate red
                LeanTween.value(tiles[tileIndex].transform.GetChild(1).gameObject, (Color c) => SetColorCallback(pressedImage, c), Color.red, Color.white, 0.55f);
            }
        }
    }

    /// <summary>
    /// Called on every tween update; alpha is forced to 1 so the image never fades.
    /// </summary>
    private void SetColorCallback(Image tile, Color c)
    {
        //No transparency please
        c.a = 1;
        //Set the color on the image
        tile.color = c;
    }
}
