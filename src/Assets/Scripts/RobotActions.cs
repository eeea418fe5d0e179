/*
 * Start waits 1.2 seconds, then writes victoryText into the first child's bubble, shows the
 * bubble, plays the AudioSource and enables only the avatar images that have a sprite.
 * StoreWinningSprites fills those sprites before that happens.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RobotActions : MonoBehaviour
{
    public UnityEngine.UI.Image[] avatarImages;
    public string victoryText = "blank";

    private void Start()
    {
        Invoke("ShowBubble", 1.2f);
    }

    private void ShowBubble()
    {
        transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>().text = victoryText;
        transform.GetChild(0).gameObject.SetActive(true);
        GetComponent<AudioSource>().Play();
        for (int i = 0; i < avatarImages.Length; i++)
        {
            if (avatarImages[i].sprite != null)
            {
                avatarImages[i].enabled = true;
            }
            
        }
    }

    // Sprites are delayed, this happens before to make sure they are not loaded as null.
    public void StoreWinningSprites(Sprite[] _winningSprites)
    {
        // _winningSprites must not hold more entries than avatarImages.
        for (int i = 0; i < _winningSprites.Length; i++)
        {
            avatarImages[i].sprite = _winningSprites[i];
        }
    }
}
