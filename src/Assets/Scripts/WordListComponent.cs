using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WordListComponent : MonoBehaviour
{
    public WordListManager wordListManager;

    public TMP_Text EnglishText, GreekText;
    public GameObject pictureButton;
    public bool isEnglishVisible = true;
    public bool isGreekVisible = false;

    public int id;

    public Image PictureGlow;

    //the module will tell us if we are supposed to show english or greek
    public void ButtonClick(bool isEnglish)
    {
        if (id != wordListManager.lastPhotoUsed && wordListManager.lastPhotoUsed != -1)
        {
            wordListManager.HideImage();
        }

        if (id != wordListManager.LastPlayedSound)
        {

            wordListManager.audioSource.Stop();
            
            
        }

        if (isEnglish)
        {
            isEnglishVisible = !isEnglishVisible;
            if (isEnglishVisible)
            {
                ShowEnglishText();
            }
            else
            {
                HideEnglishText();
            }
        }

        else 
        {
            isGreekVisible = !isGreekVisible;
            if (isGreekVisible)
            {
                ShowGreekText();
            }
            else
            {
                HideGreekText();
            }
        }
    }

    public void HideGreekText()
    {
        GreekText.color = Color.clear;

    }

    public void HideEnglishText()
    {
        EnglishText.alpha = 0;
    }

    public void ShowGreekText()
    {
        GreekText.color = Color.black;
    }

    public void ShowEnglishText()
    {
        EnglishText.alpha = 1;
    }


    //module knows if we are supposed to show english / greek
    // but we need to know if the module is shut down, so we will pass the id of the line 

    public void AskTheModuleToPlaySound()
    {
        wordListManager.PlaySound(id);
    }

    public void AskTheModuleToShowPicture()
    {
        wordListManager.ShowPicture(id, pictureButton.transform);
    }
}
