/*
 * Swaps this object's Image sprite between a blank sprite and a tick sprite, depending on which
 * method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotesIndicator : MonoBehaviour
{

    public Sprite BlankNotes;
    public Sprite NotesTick;

 

   public void NoNotes()
    {
        GetComponent<Image>().sprite = BlankNotes;
       
    }


    public void NotesAvailable()
    {
        GetComponent<Image>().sprite = NotesTick;
       
    }
}
