using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//this script controls the tabs on the flashcards form
public class FlashcardsTab : MonoBehaviour, IPointerDownHandler
{
    public FlashcardsController flashcardsController;
    public Image myImage;
    public void Start()
    {

        myImage = GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        flashcardsController.TabSelected(this.transform);
    }

}
